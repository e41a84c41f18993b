using UnityEngine;

/// <summary>
/// Scores each kill as its raw score times the combo, and has the enemy show the score and, from
/// the second kill of a chain, the combo.
/// </summary>
public class ScoreKeeper : MonoBehaviour
{
    public float comboTime;
    public int combo;
    private float _lastKillTime;

    public void SendEnemyDeath(GameObject enemy, EnemyListEnum type, int rawScore)
    {
        // A kill within comboTime of the last one continues the chain; any other starts it again.
        if (this.combo > 0 && Time.time - this._lastKillTime <= this.comboTime)
        {
            this.combo++;
        }
        else
        {
            this.combo = 1;
        }
        this._lastKillTime = Time.time;

        enemy.SendMessage("ScoreDisply", rawScore * this.combo);
        if (this.combo >= 2)
        {
            enemy.SendMessage("ComboDisply", this.combo);
        }
    }
}
