using UnityEngine;

public class explode : MonoBehaviour
{
    public GameObject ene;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Removes itself when an Enemy enters its trigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Enemy"))
        {
            Destroy(gameObject);
        }
    }
}
