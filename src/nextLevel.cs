using UnityEngine;
using UnityEngine.SceneManagement;

public class nextLevel : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; the score must equal exactly 5, so overshooting it never loads the
        // level.
        if(score.diem==5){
            SceneManager.LoadScene("SceneLevel2");
        }
    }
}
