/*
 * A weaving enemy that sinks along its negative forward axis at a constant rate while drifting
 * sideways, picking left or right at random in Start. Update bounces the drift between x −31 and
 * 31. On withdrawal it turns around and leaves at five times its down speed. Kill and delete
 * report to GameKeeper like the other enemy types, with a raw score of 300.
 */
using UnityEngine;

public class Enemy_C : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject explosionPrefab;
    public GameObject explosionPrefab2;
    public GameObject scoreTextPrefab;
    public GameObject comboTextPrefab;
    public float moveDownSpeed;
    public float moveSideSpeed;
    public int moveType;
    public bool destroyFlag;
    public bool withdrawalFlag;
    [Header("倒した時の素点")]
    [SerializeField] private int rawSocre = 300;

    // Start is called before the first frame update
    void Start()
    {
        this.explosionPrefab.isStatic = true;
        this.explosionPrefab2.isStatic = true;
        this.scoreTextPrefab.isStatic = true;
        this.withdrawalFlag = false;
        this.destroyFlag = true;
        gameKeeper = GameObject.Find("GameKeeper");
        gameKeeper.SendMessage("EnemyC_Spawn");
        // The int upper bound is excluded, so moveType starts as 1 (toward −right) or 2 (toward
        // +right).
        this.moveType = Random.Range(1, 3);
    }

    // Update is called once per frame
    void Update()
    {
        if (!this.withdrawalFlag)
        {
            this.transform.position -= this.transform.forward * moveDownSpeed * Time.deltaTime;
            if (this.moveType == 1)
            {
                this.transform.position -= this.transform.right * moveSideSpeed * Time.deltaTime;
            }
            else if (this.moveType == 2)
            {
                this.transform.position += this.transform.right * moveSideSpeed * Time.deltaTime;
            }

            // The edge checks run after the move, so the switch happens on the first frame at or
            // past ±31 and the enemy may overshoot by one frame's step; at −31 it switches to 2,
            // at 31 to 1.
            if (this.transform.position.x <= -31)
            {
                this.moveType = 2;
            }
            else if (this.transform.position.x >= 31)
            {
                this.moveType = 1;
            }
        }
        else if (this.withdrawalFlag)
        {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            // Withdrawal here uses 5× the down speed rather than the 10× used by Enemy_A, B and D.
            this.transform.position -= this.transform.forward * moveDownSpeed * 5 * Time.deltaTime;
        }
    }

    void EnemyDamage()
    {
        if (this.destroyFlag == true)
        {
            this.destroyFlag = false;
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Instantiate(explosionPrefab2, transform.position, transform.rotation);
            gameKeeper.SendMessage("EnemyC_Destroy");
            FindObjectOfType<ScoreKeeper>().SendEnemyDeath(gameObject, EnemyListEnum.Enemy_C, rawSocre);
            Destroy(gameObject);
        }
    }

    public void ScoreDisply(int score)
    {
        Instantiate(scoreTextPrefab, transform.position, transform.rotation).GetComponent<EnemyScoreView>().Show(score);
        FindObjectOfType<ScoreController>().OnScored(score);
    }

    public void ComboDisply(int combo)
    {
        Instantiate(comboTextPrefab, transform.position + new Vector3(0, 0, -0.7f), transform.rotation).GetComponent<EnemyScoreView>().Show(combo);
    }

    void EnemyWithdrawal()
    {
        this.withdrawalFlag = true;
    }

    void EnemyDelete()
    {
        gameKeeper.SendMessage("EnemyC_Delete");
        Destroy(gameObject);
    }
}
