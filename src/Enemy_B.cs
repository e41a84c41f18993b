/*
 * A descending turret that acts in random steps. It first drops at double speed until it reaches a
 * random depth between z 15 and 25. From then on, Update carries out whichever action its
 * coroutine last picked: hold and fire, descend, or strafe left or right within x −29 to 29. The
 * coroutine picks a new action and a matching wait, repeating for as long as the object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_B : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject explosionPrefab;
    public GameObject explosionPrefab2;
    public GameObject bulletPrefab;
    public GameObject scoreTextPrefab;
    public GameObject comboTextPrefab;
    public float moveDownSpeed;
    public float moveSideSpeed;
    public float waitTime;
    public float waitTimeCache;
    public float firstMove;
    public int moveType;
    public bool destroyFlag;
    public bool withdrawalFlag;
    [Header("倒した時の素点")]
    [SerializeField] private int rawSocre = 150;

    // Start is called before the first frame update
    void Start()
    {
        this.explosionPrefab.isStatic = true;
        this.explosionPrefab2.isStatic = true;
        this.bulletPrefab.isStatic = true;
        this.scoreTextPrefab.isStatic = true;
        this.withdrawalFlag = false;
        this.destroyFlag = true;
        this.firstMove = Random.Range(15f, 25f);
        gameKeeper = GameObject.Find("GameKeeper");
     

        gameKeeper.SendMessage("EnemyB_Spawn");
        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
        if (!this.withdrawalFlag)
        {
            // While above firstMove the enemy forces moveType to 0, which no branch below handles,
            // so picked actions only take effect after the entry descent; once it arrives it idles
            // until the coroutine's next pick.
            if (this.transform.position.z > this.firstMove)
            {
                this.transform.position -= this.transform.forward * moveDownSpeed * Time.deltaTime * 2;
                this.moveType = 0;
            }

            // Type 1 leaves the enemy still; its shot is fired by the coroutine at the moment the
            // type is picked.
            if (this.moveType == 1)
            {

            }
            else if (this.moveType == 2)
            {
                this.transform.position -= this.transform.forward * moveDownSpeed * Time.deltaTime;
            }
            else if (this.moveType == 3 && this.transform.position.x >= -29)
            {
                this.transform.position -= this.transform.right * moveSideSpeed * Time.deltaTime;
            }
            else if (this.moveType == 4 && this.transform.position.x <= 29)
            {
                this.transform.position += this.transform.right * moveSideSpeed * Time.deltaTime;
            }
        }
        else if (this.withdrawalFlag)
        {
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            this.transform.position -= this.transform.forward * moveDownSpeed * 10 * Time.deltaTime;
        }
    }

    void EnemyDamage()
    {
        if (this.destroyFlag == true)
        {
            this.destroyFlag = false;
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Instantiate(explosionPrefab2, transform.position, transform.rotation);
            gameKeeper.SendMessage("EnemyB_Destroy");
            FindObjectOfType<ScoreKeeper>().SendEnemyDeath(gameObject, EnemyListEnum.Enemy_B, rawSocre);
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
        gameKeeper.SendMessage("EnemyB_Delete");
        Destroy(gameObject);
    }

    void EnemyWithdrawal()
    {
        this.withdrawalFlag = true;
    }

    IEnumerator Delay()
    {
        // moveType only ever holds 0 to 4, so this condition stays true and the loop ends only
        // when the coroutine stops along with the object.
        while(this.moveType >= 0)
        {
            // Picks 1 to 4, since the int upper bound is excluded. The wait is scaled per action:
            // with waitTime 1, firing holds 2 s, descending lasts 0.5 s and either strafe lasts 3
            // s. A type-1 pick still fires during the entry descent, because the shot happens here
            // before Update resets moveType.
            this.moveType = Random.Range(1, 5);
            
            if(this.moveType == 1 && !this.withdrawalFlag)
            {
                Instantiate(bulletPrefab, transform.position, transform.rotation);
                this.BroadcastMessage("PlayBulletSound");
                this.waitTimeCache = this.waitTime * 2;
            }
            else if(this.moveType == 2)
            {
                this.waitTimeCache = this.waitTime / 2;
            }
            else if (this.moveType == 3)
            {
                this.waitTimeCache = this.waitTime * 3;
            }
            else if (this.moveType == 4)
            {
                this.waitTimeCache = this.waitTime * 3;
            }
            
            yield return new WaitForSeconds(this.waitTimeCache);
        }
    }
}
