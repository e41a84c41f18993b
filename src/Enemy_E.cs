/*
 * A roaming enemy that drops at double speed to a random depth between z 15 and 25. After that its
 * coroutine repeats a cycle: turn a random number of degrees left or right one degree at a time,
 * wait, then move forward for a random time. Update only moves it forward while moveFlag is set
 * and the step stays within the field bounds. The cycle runs until it is killed; withdrawal turns
 * it around at twenty times its speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_E : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject explosionPrefab;
    public GameObject explosionPrefab2;
    public GameObject scoreTextPrefab;
    public GameObject comboTextPrefab;
    public float moveSpeed;
    public float angle;
    public float rotateAngleMin;
    public float rotateAngleMax;
    public float moveTime;
    public float moveTimeMin;
    public float moveTimeMax;
    public float waitTime;
    public float waitTimeMin;
    public float waitTimeMax;
    public float firstMove;
    public int moveType;
    public bool moveFlag;
    public bool downFlag;
    public bool destroyFlag;
    public bool withdrawalFlag;
    [Header("倒した時の素点")]
    [SerializeField] private int rawSocre = 3000;

    // Start is called before the first frame update
    void Start()
    {
        this.explosionPrefab.isStatic = true;
        this.explosionPrefab2.isStatic = true;
        this.scoreTextPrefab.isStatic = true;
        this.withdrawalFlag = false;
        this.destroyFlag = true;
        this.firstMove = Random.Range(15f, 25f);
        gameKeeper = GameObject.Find("GameKeeper");
        gameKeeper.SendMessage("EnemyE_Spawn");
        this.downFlag = false;
        StartCoroutine(Delay());

    }

    // Update is called once per frame
    void Update()
    {
        if (!this.withdrawalFlag)
        {
            if (this.transform.position.z > this.firstMove)
            {
                this.transform.position -= this.transform.forward * moveSpeed * Time.deltaTime * 2;
                // moveType also chooses the turn direction in the coroutine, so forcing it to 0
                // during the entry descent makes any turn steps in that time do nothing.
                this.moveType = 0;
            }
            // Forward moves happen only where they end inside x -29 to 29 and z -6 to 26, or bring an
            // enemy that descended outside x -29 to 29 back toward it; else it stays still until a
            // turn points it back.
            Vector3 next = this.transform.position - this.transform.forward * moveSpeed * Time.deltaTime;
            if (this.moveFlag == true && (next.x >= -29 || next.x > this.transform.position.x) && (next.x <= 29 || next.x < this.transform.position.x) && next.z <= 26 && next.z >= -6)
            {
                this.transform.position = next;
            }
        }
        else if (this.withdrawalFlag)
        {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            this.transform.position -= this.transform.forward * moveSpeed * 20 * Time.deltaTime;
        }
    }
    void EnemyDamage()
    {
        if (this.destroyFlag == true)
        {
            this.destroyFlag = false;
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Instantiate(explosionPrefab2, transform.position, transform.rotation);
            // downFlag is the coroutine's loop condition; the Destroy right after it stops the
            // object as well.
            this.downFlag = true;
            gameKeeper.SendMessage("EnemyE_Destroy");
            FindObjectOfType<ScoreKeeper>().SendEnemyDeath(gameObject, EnemyListEnum.Enemy_E, rawSocre);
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

    void EnemyDelete()
    {
        gameKeeper.SendMessage("EnemyE_Delete");
        Destroy(gameObject);
    }

    void EnemyWithdrawal()
    {
        this.withdrawalFlag = true;
    }

    IEnumerator Delay()
    {
        while(this.downFlag == false)
        {
            // Movement is halted at the start of each cycle so the enemy turns and waits in place.
            this.moveFlag = false;
            this.moveType = Random.Range(1, 3);
            this.angle = Random.Range(this.rotateAngleMin, this.rotateAngleMax);

            // The float angle gives ceil(angle) − 1 one-degree steps: 45.3 gives 45 steps and an
            // exact 45.0 gives 44; at 0.05 s a step, 45 steps take about 2.25 s.
            for (int i = 1; i < this.angle; i++)
            {
                if (this.moveType == 1)
                {
                    this.transform.Rotate(0, -1, 0);
                }
                else if (this.moveType == 2)
                {
                    this.transform.Rotate(0, 1, 0);
                }

                yield return new WaitForSeconds(0.05f);
            }

            this.waitTime = Random.Range(this.waitTimeMin, this.waitTimeMax);

            // After the turn it rests for a random waitTime, then moveFlag lets Update move it for
            // moveTime seconds; the next cycle clears the flag again.
            yield return new WaitForSeconds(this.waitTime);

            this.moveTime = Random.Range(this.moveTimeMin, this.moveTimeMax);
            this.moveFlag = true;

            yield return new WaitForSeconds(this.moveTime);
        }
    }
}
