/*
 * Each public method loads one scene by name: the main menu, level one, or level two, which both
 * lv2 and playagainlv2 load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class button_gameover : MonoBehaviour
{
    public void home()
    {
        SceneManager.LoadScene("SceneMainMenu");
    }
    public void playagain()
    {
        SceneManager.LoadScene("SceneLevel1");
    }
    public void lv2()
    {
        SceneManager.LoadScene("SceneLevel2");
    }
    public void playagainlv2()
    {
        SceneManager.LoadScene("SceneLevel2");
    }
}
