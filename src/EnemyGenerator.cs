/*
 * Drives one timed wave of random spawns: Start tells the object named GameKeeper that the wave
 * began, draws the first spawn delay and starts a coroutine that keeps spawning enabled for
 * waveTime seconds. While spawning is enabled, Update counts the delay down. EnemyGenerate then
 * picks a random type number and moves this generator to a random point. There it either
 * instantiates one of five enemy prefabs or asks the multiball generator to make a ball. When the
 * wave time ends, spawning stops and GameKeeper is sent WaveDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class EnemyGenerator : MonoBehaviour
{
    public GameObject gameKeeper;
    public GameObject multiballGenerator;

    public GameObject[] enemyObject;

    public float spawnTimer;
    public float spawnTimerMin;
    public float spawnTimerMax;
    public float spawnTimerCache;
    public float waveTime;
    public float posX;
    public float posZ;

    #region Spawn type ranges
    public int targetObjectType;
    public int targetObjectTypeMin;
    public int targetObjectTypeMax;

    public int enemyATypeMin;
    public int enemyATypeMax;

    public int enemyBTypeMin;
    public int enemyBTypeMax;

    public int enemyCTypeMin;
    public int enemyCTypeMax;

    public int enemyDTypeMin;
    public int enemyDTypeMax;

    public int enemyETypeMin;
    public int enemyETypeMax;

    public int multiballTypeMin;
    public int multiballTypeMax;
    #endregion

    public bool randomSpawnFlag;

    // Start is called before the first frame update
    void Start()
    {
        gameKeeper = GameObject.Find("GameKeeper");
        gameKeeper.SendMessage("WaveStart");
        this.multiballGenerator = GameObject.Find("MultiballGenerator");
        // Float Random.Range includes both ends, so the delay lies in [spawnTimerMin,
        // spawnTimerMax]; spawnTimerCache is the copy that counts down.
        this.spawnTimer = Random.Range(this.spawnTimerMin, this.spawnTimerMax);
        this.spawnTimerCache = this.spawnTimer;
        StartCoroutine(Delay());

        foreach (var enemy in enemyObject) enemy.isStatic = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(this.randomSpawnFlag == true)
        {
            this.spawnTimerCache -= Time.deltaTime;

            if(spawnTimerCache < 0)
            {
                EnemyGenerate();
            }
        }
    }

    void EnemyGenerate()
    {
         // The int overload excludes its upper bound, so targetObjectTypeMax itself is never
         // drawn; with min 0 and max 100 the value is 0 to 99.
         this.targetObjectType = Random.Range(this.targetObjectTypeMin, this.targetObjectTypeMax);

         this.posX = Random.Range(-30f, 30f);
         this.posZ = Random.Range(30f, 45f);
         transform.localPosition = new Vector3(this.posX, 0, this.posZ);

        // Ranges are tested in order and are inclusive at both ends, so where two overlap the
        // earlier type wins, and a number outside all of them spawns nothing but still resets the
        // timer below.
        if (this.targetObjectType >= enemyATypeMin && this.targetObjectType <= enemyATypeMax)
        {
            Instantiate(enemyObject[0], transform.position, transform.rotation); 
        }
        else if (this.targetObjectType >= enemyBTypeMin && this.targetObjectType <= enemyBTypeMax)
        {
            Instantiate(enemyObject[1], transform.position, transform.rotation);
        }
        else if (this.targetObjectType >= enemyCTypeMin && this.targetObjectType <= enemyCTypeMax)
        {  
            Instantiate(enemyObject[2], transform.position, transform.rotation);
        }
        else if (this.targetObjectType >= enemyDTypeMin && this.targetObjectType <= enemyDTypeMax)
        {
            Instantiate(enemyObject[3], transform.position, transform.rotation);
        }
        else if (this.targetObjectType >= enemyETypeMin && this.targetObjectType <= enemyETypeMax)
        {     
            Instantiate(enemyObject[4], transform.position, transform.rotation);
        }
        else if (this.targetObjectType >= multiballTypeMin && this.targetObjectType <= multiballTypeMax)
        {
            multiballGenerator.SendMessage("BallGenerate");
        }

        this.spawnTimer = Random.Range(this.spawnTimerMin, this.spawnTimerMax);
        this.spawnTimerCache = this.spawnTimer;
    }

    IEnumerator Delay()
    {
        this.randomSpawnFlag = true;
        yield return new WaitForSeconds(this.waveTime);
        this.randomSpawnFlag = false;
        gameKeeper.SendMessage("WaveDone");
    }
}
