/*
 * Start loads the level-one scene by name; quit calls Application.Quit to close the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainMenu : MonoBehaviour
{
    public void button_start()
    {
        SceneManager.LoadScene("SceneLevel1");
    }
     public void button_quit()
    {
        Application.Quit();
    }
}
