/*
 * Moves the object down at speed_enemy units per second and removes it below y = -6.2. A Bullet or
 * Player trigger spawns explode at the other object, destroys both, and only a bullet adds one to
 * scoreBoss.
 */
using UnityEngine;

public class boss_enemy : MonoBehaviour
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
                scoreBoss.AddScore(1);
            }
          
        }
    }
}
