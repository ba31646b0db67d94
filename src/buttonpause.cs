/*
 * Pause shows pausePanel and sets Time.timeScale to 0; resume hides it and sets the scale back to
 * 1.
 */
using UnityEngine;

public class buttonpause : MonoBehaviour
{
    public GameObject pausePanel;
        public void button_pause()
    {
        pausePanel.SetActive(true);
        Time.timeScale =0;
    }
     public void button_resume()
    {
         pausePanel.SetActive(false);
        Time.timeScale = 1;
    }
}
