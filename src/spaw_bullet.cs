/*
 * Spawns copies of bullet at this object's position and rotation on a repeating timer started in
 * Start.
 */
using UnityEngine;

public class spaw_bullet : MonoBehaviour
{
    public GameObject bullet;
    public float begin;
    public float dislay;
    void Start()
    {
        // Integer Range excludes the maximum: first shot after 1 to 5 whole seconds, then every 1
        // to 3.
        begin = Random.Range(1,6);
        dislay =Random.Range(1,4);
        InvokeRepeating("copyEnemy", begin, dislay);
         
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void copyEnemy()
    {
        Instantiate(bullet,transform.position , transform.rotation);
    }
}
