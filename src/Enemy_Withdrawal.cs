using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes its GameObject waitTime seconds after it receives the EnemyWithdrawal message.
/// </summary>
public class Enemy_Withdrawal : MonoBehaviour
{
    public float waitTime;
    // Start is called before the first frame update
    void Start()
    {  
    }

    // Update is called once per frame
    void Update()
    {
    }

    void EnemyWithdrawal()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(this.waitTime);
        Destroy(gameObject);
    }
}
