/*
 * Moves the object through the Point waypoints in order at Speed units per second, looping to the
 * first after the last; Start snaps it to Point[0], so Point needs at least one entry.
 */
using UnityEngine;

public class thepart : MonoBehaviour
{
    public Transform[] Point;
    public float Speed;
    private int Index;
    
    void Start()
    {
        transform.position = Point[Index].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(Index <= Point.Length-1) 
        {
            transform.position = Vector2.MoveTowards(transform.position, Point[Index].transform.position, Speed * Time.deltaTime);
            // Within 0.01 units counts as arrived; with three points Index runs 0, 1, 2, 0 and
            // repeats.
            if(Vector2.Distance(transform.position, Point[Index].transform.position) < 0.01f)
            {
                Index ++;
                if (Index == Point.Length)
                {
                    Index =0;  
                }
            }
        }
    }
}
