using UnityEngine;

/// <summary>
/// Enemy bullet that travels straight along its negative forward axis until BallHit removes it.
/// </summary>
public class Enemy_Bullet : MonoBehaviour
{
    public GameObject explosionPrefab;
    public float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position -= this.transform.forward * moveSpeed * Time.deltaTime;
    }

    /// <summary>
    /// Received by message when a ball hits; it leaves an explosion and removes the bullet.
    /// </summary>
    void BallHit()
    {
        Instantiate(explosionPrefab, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
