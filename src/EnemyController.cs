/*
 * Copies tuning values entered on this component into whichever enemy behaviours sit on the same
 * GameObject, once, when Start runs. Each of the five enemy types that is present gets its own
 * initializer, and an absent type is skipped, so one controller can configure one or several of
 * them. Several values are shared between types: MoveSpeed feeds Enemy_A, Enemy_D and Enemy_E,
 * MoveDownSpeed and MoveSideSpeed feed Enemy_B and Enemy_C, MoveType feeds Enemy_C, Enemy_D and
 * Enemy_E, and WaitTime feeds Enemy_B and Enemy_E.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    //インスペクター
    private Enemy_A _enemyA;  
    private Enemy_B _enemyB;
    private Enemy_C _enemyC;
    private Enemy_D _enemyD;
    private Enemy_E _enemyE;

    public float MoveSpeed;

    public float MoveDownSpeed;
    public float MoveSideSpeed;
    public float WaitTime;
    public float WaitTimeCache;
    public int MoveType;

    public float RotationWaitMin;
    public float RotationWaitMax;
    
    public float Angle;
    public float RotateAngleMax;
    public float RotateAngleMin;
    public float MoveTime;
    public float MoveTimeMax;
    public float MoveTimeMin;
    public float WaitTimeMax;
    public float WaitTimeMin;

    public float BulletWaitTime;
    public float BulletTimerMin;
    public float BulletTimerMax;
    public float BulletTimer;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponent yields a value that compares equal to null when that enemy type is not
        // attached, and the checks below rely on that.
        this._enemyA = GetComponent<Enemy_A>();
        this._enemyB = GetComponent<Enemy_B>();
        this._enemyC = GetComponent<Enemy_C>();
        this._enemyD = GetComponent<Enemy_D>();
        this._enemyE = GetComponent<Enemy_E>();

        if(this._enemyA != null)
        {
            EnemyA_Init();
        }

        if(this._enemyB != null)
        {
            EnemyB_Init();
        }

        if(this._enemyC != null)
        {
            EnemyC_Init();
        }

        if(this._enemyD != null)
        {
            EnemyD_Init();
        }

        if(this._enemyE != null)
        {
            EnemyE_Init();
        }



    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void EnemyA_Init()
    {
        // Only movement speed and the bullet timing fields are pushed; Enemy_A's bullet count,
        // special-bullet odds and prefabs keep whatever they already hold.
        this._enemyA.moveSpeed = MoveSpeed;
        this._enemyA.bulletWaitTime = BulletWaitTime;
        this._enemyA.bulletTimerMin = BulletTimerMin;
        this._enemyA.bulletTimerMax = BulletTimerMax;
        this._enemyA.bulletTimer = BulletTimer;
    }

    void EnemyB_Init()
    {
        this._enemyB.moveDownSpeed = MoveDownSpeed;
        this._enemyB.moveSideSpeed = MoveSideSpeed;
        this._enemyB.waitTime = WaitTime;
        this._enemyB.waitTimeCache = WaitTimeCache;
    }

    void EnemyC_Init()
    {
        this._enemyC.moveDownSpeed = MoveDownSpeed;
        this._enemyC.moveSideSpeed = MoveSideSpeed;
        this._enemyC.moveType = MoveType;
    }

    void EnemyD_Init()
    {
        this._enemyD.moveSpeed = MoveSpeed;
        this._enemyD.rotationWaitMin = RotationWaitMin;
        this._enemyD.rotationWaitMax = RotationWaitMax;
        this._enemyD.moveType = MoveType;
    }

    void EnemyE_Init()
    {
        // Enemy_E receives both the current angle, move time and wait time and their min and max
        // bounds; its turn-and-move cycle draws from those bounds.
        this._enemyE.moveSpeed = MoveSpeed;
        this._enemyE.angle = Angle;
        this._enemyE.rotateAngleMin = RotateAngleMin;
        this._enemyE.rotateAngleMax = RotateAngleMax;
        this._enemyE.moveTime = MoveTime;
        this._enemyE.moveTimeMin = MoveTimeMin;
        this._enemyE.moveTimeMax = MoveTimeMax;
        this._enemyE.waitTime = WaitTime;
        this._enemyE.waitTimeMax = WaitTimeMax;
        this._enemyE.waitTimeMin = WaitTimeMin;
        this._enemyE.moveType = MoveType;
    }

    void EnemyBrain_A()
    {

    }

    void EnemyBrain_B()
    {

    }

    void EnemyBrain_C()
    {

    }

    void EnemyBrain_D()
    {

    }

    void EnemyBrain_E()
    {
       
    }

}
