/*
 * Keeps game state that arrives as messages. Each EnemyX_Spawn, _Destroy and _Delete handler
 * passes its kind to Spawn, Destroyed or Deleted, and these change the per-kind arrays at the
 * index of the EnemyListEnum value. WaveStart raises the level and shows it on the scene's
 * WaveLevelView, so a WaveLevelView must be in the scene; WaveDone only clears the flag. The
 * handlers are private and are reached by name through SendMessage, so renaming one silently cuts
 * off its senders.
 */
using UnityEngine;

/// <summary>
/// Keeps the state of the game that the enemies and the wave report to it by message: the wave
/// level, the enemies on the field and killed by kind, and the shots fired.
/// </summary>
public class GameKeeper : MonoBehaviour
{
    public int waveLevel;
    public bool waveFlag;
    /// <summary>
    /// There are five slots, one for each EnemyListEnum value, so a new kind needs a larger array.
    /// </summary>
    public int[] enemyCount = new int[5];
    public int[] destroyCount = new int[5];
    public int bulletCount;

    void WaveStart()
    {
        this.waveLevel++;
        this.waveFlag = true;
        FindObjectOfType<WaveLevelView>().Show(this.waveLevel);
    }

    void WaveDone()
    {
        this.waveFlag = false;
    }

    public void Bullet_Shot()
    {
        this.bulletCount++;
    }

    void Spawn(EnemyListEnum type)
    {
        this.enemyCount[(int)type]++;
    }

    /// <summary>
    /// A kill lowers the count on the field and adds one to the kills of that kind.
    /// </summary>
    void Destroyed(EnemyListEnum type)
    {
        this.enemyCount[(int)type]--;
        this.destroyCount[(int)type]++;
    }

    /// <summary>
    /// An enemy that leaves without being killed only lowers the count on the field, so enemyCount
    /// goes back to 0 when every enemy is gone either way.
    /// </summary>
    void Deleted(EnemyListEnum type)
    {
        this.enemyCount[(int)type]--;
    }

    void EnemyA_Spawn()
    {
        Spawn(EnemyListEnum.Enemy_A);
    }

    void EnemyB_Spawn()
    {
        Spawn(EnemyListEnum.Enemy_B);
    }

    void EnemyC_Spawn()
    {
        Spawn(EnemyListEnum.Enemy_C);
    }

    void EnemyD_Spawn()
    {
        Spawn(EnemyListEnum.Enemy_D);
    }

    void EnemyE_Spawn()
    {
        Spawn(EnemyListEnum.Enemy_E);
    }

    void EnemyA_Destroy()
    {
        Destroyed(EnemyListEnum.Enemy_A);
    }

    void EnemyB_Destroy()
    {
        Destroyed(EnemyListEnum.Enemy_B);
    }

    void EnemyC_Destroy()
    {
        Destroyed(EnemyListEnum.Enemy_C);
    }

    void EnemyD_Destroy()
    {
        Destroyed(EnemyListEnum.Enemy_D);
    }

    void EnemyE_Destroy()
    {
        Destroyed(EnemyListEnum.Enemy_E);
    }

    void EnemyA_Delete()
    {
        Deleted(EnemyListEnum.Enemy_A);
    }

    void EnemyB_Delete()
    {
        Deleted(EnemyListEnum.Enemy_B);
    }

    void EnemyC_Delete()
    {
        Deleted(EnemyListEnum.Enemy_C);
    }

    void EnemyD_Delete()
    {
        Deleted(EnemyListEnum.Enemy_D);
    }

    void EnemyE_Delete()
    {
        Deleted(EnemyListEnum.Enemy_E);
    }
}
