/*
 * Moves and fires the player ship from keyboard or touch, and toggles a pause with the P key
 * through isPaused and Time.timeScale. Keyboard movement stops at x of -2.3 and 2.3 and y of -4.8
 * and 3.9, while touch pulls the ship toward the first finger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player_scripts : MonoBehaviour
{
    public float speed_player =5f;
    private bool isPaused;
    public GameObject panal; 
    public GameObject bullet_player;
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // Only one branch runs per frame, so left beats right, then up, then down; each key is
        // refused once the ship is beyond that edge, so it can step past by one frame's move.
        if (Input.GetKey("a") && transform.position.x > -2.3f || Input.GetKey(KeyCode.LeftArrow) && transform.position.x > -2.3f)
        {
            transform.Translate(Vector3.left * speed_player * Time.deltaTime);
        }
        else if (Input.GetKey("d") && transform.position.x < 2.3f || Input.GetKey(KeyCode.RightArrow) && transform.position.x < 2.3f)
        {
            transform.Translate(Vector3.right * speed_player * Time.deltaTime);
        }
        else if (Input.GetKey("w") && transform.position.y < 3.9f || Input.GetKey(KeyCode.UpArrow) && transform.position.y < 3.9f)
        {
            transform.Translate(Vector3.up * speed_player * Time.deltaTime);
        }
        else if (Input.GetKey("s") && transform.position.y > -4.8f || Input.GetKey(KeyCode.DownArrow) && transform.position.y > -4.8f)
        {
            transform.Translate(Vector3.down * speed_player * Time.deltaTime);
        }
         if(Input.touchCount >0)
        {
            Touch input = Input.GetTouch(0);
            Vector3 input_position = Camera.main.ScreenToWorldPoint(input.position);
             // Lerp with t = deltaTime * speed_player: at 60 fps and speed 5, t is about 0.083, so
             // the ship closes about 8% of the gap each frame.
             transform.position = Vector2.Lerp(transform.position, input_position, Time.deltaTime * speed_player);
             // A bullet spawns on every frame a touch is held, with no cooldown.
             Instantiate(bullet_player , transform.position , Quaternion.identity);

        }
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(bullet_player, transform.position, Quaternion.identity);
        }
          // Update keeps running at timeScale 0, so P can still unpause, while anything moved by
          // deltaTime stays frozen until then.
          if (Input.GetKeyDown("p"))
        {
            if (isPaused)
            {
                Time.timeScale = 1;
                isPaused = false;
            }
            else
            {
                Time.timeScale = 0;
                isPaused = true;
            }
        }
    }
    /// <summary>
    /// Shows the game over panel on any destroy but a scene unload.
    /// </summary>
    void OnDestroy()
    {
        if (gameObject.scene.isLoaded)
            panal.SetActive(true);
         
    }
}
