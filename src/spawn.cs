using UnityEngine;

public class spawn : MonoBehaviour
{
    public float speed_enemy = 3f;
    public GameObject spawn_ene;
    public float begin;
    public float dislay;
    // Start is called before the first frame update
    void Start()
    {
        // The integer overload of Random.Range excludes the max: the first spawn comes after 1 to
        // 5 seconds, then every 1 to 3.
        begin = Random.Range(1,6);
        dislay =Random.Range(1,4);
        // The method name is passed as a string, so renaming copyEnemy breaks spawning silently.
        InvokeRepeating("copyEnemy", begin, dislay);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void copyEnemy()
    {
        Instantiate(spawn_ene,transform.position , transform.rotation);
    }
}
