using UnityEngine;

/// <summary>
/// Puts a number, a kill's score or combo, into the TextMesh beside it.
/// </summary>
public class EnemyScoreView : MonoBehaviour
{
    public void Show(int value)
    {
        GetComponent<TextMesh>().text = value.ToString();
    }
}
