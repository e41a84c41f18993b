/*
 * A straight-moving shooter: each frame it slides along its negative forward axis and counts down
 * a random bullet timer, firing a volley when the timer runs out. A volley is a coroutine that
 * blocks new volleys until it finishes and then redraws the timer. Killing it reports to
 * GameKeeper and ScoreKeeper once; withdrawal turns it around and sends it off at ten times its
 * speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_A : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject explosionPrefab;
    public GameObject explosionPrefab2;
    public GameObject bulletPrefab;
    public GameObject scoreTextPrefab;
    public GameObject comboTextPrefab;
    public float moveSpeed;
    public float bulletWaitTime;
    public float bulletTimerMin;
    public float bulletTimerMax;
    public float bulletTimer;
    public int bulletType;
    public int specialBulletPercent;
    public int bulletNumber;
    public int bulletNumberMin;
    public int bulletNumberMax;
    public bool bulletFlag;
    public bool destroyFlag;
    public bool withdrawalFlag;
    [Header("倒した時の素点")]
    [SerializeField] private int rawSocre = 50;

    // Start is called before the first frame update
    void Start()
    {
        this.explosionPrefab.isStatic = true;
        this.explosionPrefab2.isStatic = true;
        this.bulletPrefab.isStatic = true;
        this.scoreTextPrefab.isStatic = true;
        this.withdrawalFlag = false;
        this.destroyFlag = true;
        gameKeeper = GameObject.Find("GameKeeper");

        gameKeeper.SendMessage("EnemyA_Spawn");
        this.bulletFlag = true;
        this.bulletTimer = Random.Range(this.bulletTimerMin, this.bulletTimerMax);
    }

    // Update is called once per frame
    void Update()
    {
        if (!this.withdrawalFlag)
        {
            this.bulletTimer -= Time.deltaTime;
            // bulletFlag is cleared at the start of the volley, so the still-negative timer does
            // not start another coroutine on each following frame.
            if (this.bulletTimer < 0 && this.bulletFlag == true)
            {
                BulletOn();
            }
            this.transform.position -= this.transform.forward * moveSpeed * Time.deltaTime;
        }
        else if (this.withdrawalFlag)
        {
            // Yaw 180 makes forward point toward negative z, so subtracting it moves the enemy
            // toward positive z.
            this.transform.rotation = Quaternion.Euler(0, 180, 0);
            this.transform.position -= this.transform.forward * moveSpeed * 10 * Time.deltaTime;
        }
    }

    void BulletOn()
    {
        StartCoroutine(Delay());
    }

    void EnemyDamage()
    {
        // Destroy only takes effect at the end of the frame, so the flag keeps a second hit in the
        // same frame from exploding and scoring twice.
        if(this.destroyFlag == true)
        {
            this.destroyFlag = false;
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Instantiate(explosionPrefab2, transform.position, transform.rotation);
            gameKeeper.SendMessage("EnemyA_Destroy");
            FindObjectOfType<ScoreKeeper>().SendEnemyDeath(gameObject, EnemyListEnum.Enemy_A, rawSocre);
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
        gameKeeper.SendMessage("EnemyA_Delete");
        Destroy(gameObject);
    }

    void EnemyWithdrawal()
    {
        this.withdrawalFlag = true;
    }

    IEnumerator Delay()
    {
        // The int range excludes its upper end, so 0, and with it the larger volley, comes up once
        // in specialBulletPercent draws; at 4 that is a one in four chance, and at 1 it is every
        // volley.
        this.bulletType = Random.Range(0, this.specialBulletPercent);
        
        if(this.bulletType == 0)
        {
            this.bulletNumber = this.bulletNumberMax;
        }
        else
        {
            this.bulletNumber = this.bulletNumberMin;
        }

        this.bulletFlag = false;
        
        for (int i = 0; i < this.bulletNumber; i++)
        {
            // The wait comes before each shot, so even the first bullet leaves bulletWaitTime
            // after the volley starts; GameKeeper is told of every bullet.
            yield return new WaitForSeconds(this.bulletWaitTime);
            Instantiate(bulletPrefab, transform.position, transform.rotation);
            gameKeeper.GetComponent<GameKeeper>().Bullet_Shot();
        }
        this.bulletTimer = Random.Range(this.bulletTimerMin, this.bulletTimerMax);
        this.bulletFlag = true;
    }
}
