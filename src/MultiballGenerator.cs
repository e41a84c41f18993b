using UnityEngine;

/// <summary>
/// Puts a ball into the scene at its own position when EnemyGenerator draws a multiball.
/// </summary>
public class MultiballGenerator : MonoBehaviour
{
    public GameObject ballPrefab;

    void BallGenerate()
    {
        Instantiate(this.ballPrefab, transform.position, transform.rotation);
    }
}
