/*
 * An enemy that enters from the left or right edge and travels along its forward axis. It then
 * pauses for a random time, turns 90 degrees back and heads on, dropping a block the first time it
 * touches an object tagged EnemySeed after the turn. Start sets the side and facing. The coroutine
 * handles the pause and the turn, then arms the block drop and the off-field delete. Update moves
 * it whenever it is not turning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_D : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject explosionPrefab;
    public GameObject explosionPrefab2;
    public GameObject blockPrefab;
    public GameObject scoreTextPrefab;
    public GameObject comboTextPrefab;
    public float moveSpeed;
    public float rotationWaitMin;
    public float rotationWaitMax;
    public int moveType;
    public bool rotationFlag;
    public bool collisionFlag;
    public bool enemyDeleteFlag;
    public bool destroyFlag;
    public bool withdrawalFlag;
    [Header("倒した時の素点")]
    [SerializeField] private int rawSocre = 1000;

    // Start is called before the first frame update
    void Start()
    {
        this.explosionPrefab.isStatic = true;
        this.explosionPrefab2.isStatic = true;
        this.blockPrefab.isStatic = true;
        this.scoreTextPrefab.isStatic = true;
        this.withdrawalFlag = false;
        this.destroyFlag = true;
        gameKeeper = GameObject.Find("GameKeeper");
        gameKeeper.SendMessage("EnemyD_Spawn");
        this.rotationFlag = false;
        this.collisionFlag = false;
        this.enemyDeleteFlag = false;
        this.moveType = Random.Range(1, 3);

 

        // Type 1 starts at x −33 turned +90 degrees, type 2 at x 33 turned −90; Rotate adds to the
        // current rotation, so the turn is relative to the rotation it spawned with.
        if (this.moveType == 1)
        {
            transform.position = new Vector3(-33,0,-4);
            transform.Rotate(0, 90, 0);
        }
        else if (this.moveType == 2)
        {
            transform.position = new Vector3(33, 0, -4);
            transform.Rotate(0, -90, 0);
        }

        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
        if (!this.withdrawalFlag)
        {
            if (this.rotationFlag == false)
            {
                this.transform.position += this.transform.forward * moveSpeed * Time.deltaTime;
            }

            // enemyDeleteFlag is only set after the turn, so crossing z 30 removes the enemy
            // quietly, without explosion or score, only on the way out.
            if (this.transform.position.z > 30 && enemyDeleteFlag == true)
            {
                EnemyDelete();
            }
        }
        else if (this.withdrawalFlag)
        {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            this.transform.position -= this.transform.forward * moveSpeed * 10 * Time.deltaTime;
        }
    }

    void BlockGenerate()
    {
        Instantiate(blockPrefab, transform.position, transform.rotation);
        // collisionFlag is set true only once, at the end of the coroutine, so clearing it here
        // limits each enemy to a single block.
        this.collisionFlag = false;
    }

    void EnemyDamage()
    {
        if (this.destroyFlag == true)
        {
            this.destroyFlag = false;
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Instantiate(explosionPrefab2, transform.position, transform.rotation);
            gameKeeper.SendMessage("EnemyD_Destroy");
            FindObjectOfType<ScoreKeeper>().SendEnemyDeath(gameObject, EnemyListEnum.Enemy_D, rawSocre);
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
        gameKeeper.SendMessage("EnemyD_Delete");
        Destroy(gameObject);
    }

    void EnemyWithdrawal()
    {
        this.withdrawalFlag = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "EnemySeed" && collisionFlag == true)
        {
            BlockGenerate();
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(Random.Range(this.rotationWaitMin,this.rotationWaitMax));
        this.rotationFlag = true;

        // i runs 1 to 18, giving 18 steps of 5 degrees, 90 in all, opposite to Start's turn, so
        // the enemy ends facing as it did when spawned. Each 0.001 s wait resumes on a later
        // frame, so the turn takes about 18 frames.
        for (int i = 1; i < 19; i++)
        {
            if(moveType == 1)
            {
                this.transform.Rotate(0, -5, 0);
            }
            else if(moveType == 2)
            {
                this.transform.Rotate(0, 5, 0);
            }
                
            yield return new WaitForSeconds(0.001f);
        }
        this.rotationFlag = false;
        this.collisionFlag = true;
        this.enemyDeleteFlag = true;
    }
}
