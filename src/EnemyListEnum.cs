/// <summary>
/// The kinds of enemy, in the order of EnemyGenerator's enemyObject and of GameKeeper's counts.
/// </summary>
public enum EnemyListEnum
{
    Enemy_A,
    Enemy_B,
    Enemy_C,
    Enemy_D,
    Enemy_E
}
