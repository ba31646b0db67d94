/*
 * Moves this bullet up at speed_bullet units per second and destroys it once it rises above y =
 * 5.2.
 */
using UnityEngine;

public class bullet_sc : MonoBehaviour
{
    public float speed_bullet = 5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up *speed_bullet*Time.deltaTime);

        if (transform.position.y > 5.2f) 
        {
            Destroy(gameObject);
        }
    }
}
