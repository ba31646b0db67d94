/*
 * Moves this bullet down at speed_bullet units per second and destroys it once it passes below y =
 * -6.2.
 */
using UnityEngine;

public class bullet_boss : MonoBehaviour
{
    public float speed_bullet = 5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down *speed_bullet*Time.deltaTime);

        if (transform.position.y < -6.2f) 
        {
            Destroy(gameObject);
        }
    }
}
