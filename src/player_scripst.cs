/*
 * Moves the player ship from keyboard or touch, fires bullet_player copies, and watches the static
 * score.diem for victory. Keyboard movement stops at x of -2.3 and 2.3 and y of -4.8 and 3.9,
 * while touch pulls the ship toward the finger. Once score.diem exceeds scoreVictory, the victory
 * panel is shown and enemyDie destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player_scripst : MonoBehaviour
{
    public float speed_player =3f;
    public GameObject bullet_player;
    public GameObject gameoverPanel;
    public GameObject victoryPanel; 
    public GameObject enemyDie;
    public int scoreVictory;

    void Update()
    {
        // The else-if chain moves along one axis per frame, left first, then right, up, down; a
        // key is ignored once the ship is past its edge.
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
         // Only the first touch is read; each frame with a touch also spawns a bullet, with no
         // cooldown.
         if(Input.touchCount >0)
        {
            Touch input = Input.GetTouch(0);
            Vector2 input_position = Camera.main.ScreenToWorldPoint(input.position);
             transform.position = Vector2.Lerp(transform.position, input_position, Time.deltaTime * speed_player);
             Instantiate(bullet_player , transform.position , Quaternion.identity);

        }
        // Space fires one bullet per press, since GetKeyDown is true only on the frame the key
        // goes down.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(bullet_player, transform.position, Quaternion.identity);
        }
       // khi achieev score player victory
          if (score.diem > scoreVictory)
        {
            victoryPanel.SetActive(true);
            Destroy(enemyDie);
        }
    }
    /// <summary>
    /// Fires on any destroy, including scene unload, when the game-over panel is left alone.
    /// </summary>
    void OnDestroy()
    {
        if (gameObject.scene.isLoaded)
            gameoverPanel.SetActive(true);
         
    }
}
