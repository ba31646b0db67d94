/*
 * Holds a second static counter, diemboss, with the same rules: Start zeroes it, and Update clamps
 * negatives to 0 and writes it into the Text on this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scoreBoss : MonoBehaviour
{
    public static int diemboss;
    private Text text;
    void Start()
    {
        text = GetComponent<Text>();
        diemboss = 0;
    }

    void Update()
    {
        if(diemboss <0)
        {
            diemboss =0;
        }
        text.text =""+diemboss;
    }
    public static void AddScore(int s)
    {
        diemboss += s;
    }
    public static void Reset()
    {
        diemboss = 0;
    }

}
