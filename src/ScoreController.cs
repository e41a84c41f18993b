using UnityEngine;

/// <summary>
/// Adds up the scores of the kills.
/// </summary>
public class ScoreController : MonoBehaviour
{
    public int score;

    public void OnScored(int score)
    {
        this.score += score;
    }
}
