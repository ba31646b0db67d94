using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the score in static diem, reachable from any script; Start zeroes it, and Update clamps
/// negatives to 0 and shows it in the attached Text.
/// </summary>
public class score : MonoBehaviour
{
    public static int diem;
    private Text text;
    void Start()
    {
        text = GetComponent<Text>();
        diem = 0;
    }

    void Update()
    {
        if(diem <0)
        {
            diem =0;
        }
        text.text =""+diem;
    }
    public static void AddScore(int s)
    {
        diem += s;
    }
    public static void Reset()
    {
        diem = 0;
    }

    
    

}
