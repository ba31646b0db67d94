/*
 * Moves the object down at speed_enemy units per second and removes it below y = -6.2. Touching a
 * Bullet- or Player-tagged trigger spawns explode at the other object, destroys both, and deletes
 * the explosion after one second; only bullets add one to score.
 */
using UnityEngine;


public class enemy_scripst : MonoBehaviour
{
    public float speed_enemy;
      public GameObject explode;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down *speed_enemy*Time.deltaTime);
        if(transform.position.y < -6.2f)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Bullet")|| other.CompareTag("Player"))
        {
            GameObject  go = Instantiate(explode , other.transform.position , Quaternion.identity);
            Destroy(gameObject);
            Destroy(other.gameObject);
            Destroy(go,1f);
            if(other.CompareTag("Bullet"))
            {
                score.AddScore(1);
            }


        }
    }

}
