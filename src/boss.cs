using UnityEngine;
using UnityEngine.SceneManagement;

public class boss : MonoBehaviour
{
    public GameObject explodedieboss;
    public int scoreVictory;
    public GameObject victoryPanel;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Strictly greater than the target; destroying this object triggers OnDestroy, which shows
        // the victory panel.
        if (scoreBoss.diemboss > scoreVictory)
        {
            Destroy(gameObject);  
            // Destroy is deferred to the end of the frame, so transform is still valid here.
            GameObject go = Instantiate(explodedieboss, transform.position , Quaternion.identity);
            Destroy(go, 1);
        }
    }
    /// <summary>
    /// Also runs on scene unload, when the victory panel is left alone.
    /// </summary>
    void OnDestroy()
    {
        if (gameObject.scene.isLoaded)
            victoryPanel.SetActive(true);
         
    }

}
