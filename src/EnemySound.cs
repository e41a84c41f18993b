using UnityEngine;

/// <summary>
/// Plays the enemy's shot sound from the AudioSource beside it.
/// </summary>
public class EnemySound : MonoBehaviour
{
    void PlayBulletSound()
    {
        GetComponent<AudioSource>().Play();
    }
}
