/*
 * Pause shows bntPanel and zeroes Time.timeScale, halting deltaTime-based motion; resume hides it
 * and restores 1.
 */
using UnityEngine;

public class button : MonoBehaviour
{
      public GameObject bntPanel;
    public void button_pause()
    {
        bntPanel.SetActive(true);
        Time.timeScale =0;
    }
     public void button_resume()
    {
         bntPanel.SetActive(false);
        Time.timeScale = 1;
    }
}
