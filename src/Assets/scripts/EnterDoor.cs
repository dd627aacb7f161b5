/*
 * Handles door triggers between scenes. Each door's own tag picks a spawn slot, stored in the
 * static spawnPointIndex. Pressing F while the player is inside the trigger loads sceneName, and
 * after the load OnLevelWasLoaded moves the player to the spawnPoint at that slot. The static
 * townIndex records which town scene was last started, so ShopMenu can send the player back. Slot
 * 3, the main spawn, never offers entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnterDoor : MonoBehaviour
{

    public string sceneName;
    public GameObject player;

    /// <summary>
    /// The field is static so the chosen slot survives the scene load; it starts at 3.
    /// </summary>
    public static int spawnPointIndex = 3;
    public Transform[] spawnPoint;

    public static int townIndex = 0;

    public Text doorText;

    /// <summary>
    /// Runs after a scene load; spawnPoint needs at least spawnPointIndex + 1 entries, so index 8
    /// needs nine.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        player.transform.position = spawnPoint[spawnPointIndex].position;
    }

    // Use this for initialization
    void Start()
    {
        // Any other scene leaves the previous townIndex in place, because the field is static.
        if(SceneManager.GetActiveScene().name == "Town01")
        {
            townIndex = 1;
        }
        else if(SceneManager.GetActiveScene().name == "Town02")
        {
            townIndex = 2;
        }

        Debug.Log("Town index: " + townIndex);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // CompareTag here tests this door's own tag, not the collider's.
        if (CompareTag("Church"))
        {
            spawnPointIndex = 0;
            Debug.Log("The index is:" + spawnPointIndex);

        }
        else if (CompareTag("Blacksmith"))
        {
            spawnPointIndex = 1;
            Debug.Log("The index is:" + spawnPointIndex);

        }
        else if (CompareTag("Arena"))
        {
            spawnPointIndex = 2;
            Debug.Log("The index is:" + spawnPointIndex);

        }
        else if (CompareTag("MainSpawn"))
        {
            spawnPointIndex = 3;
            Debug.Log("The index is:" + spawnPointIndex);

        }
        else if (CompareTag("NextTown"))
        {
            spawnPointIndex = 4;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (CompareTag("Armoury"))
        {
            spawnPointIndex = 5;
            Debug.Log("The index is:" + spawnPointIndex);
        }else if (CompareTag("DesertChurch"))
        {
            spawnPointIndex = 6;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (CompareTag("DesertBlacksmith"))
        {
            spawnPointIndex = 7;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (CompareTag("DesertArena"))
        {
            spawnPointIndex = 8;
            Debug.Log("The index is:" + spawnPointIndex);
        }

        if (collider.CompareTag("Player") && spawnPointIndex != 3)
        {
            doorText.text = "Press [F] to Enter";
            // GetKeyDown is true only on the frame the key goes down, so this fires only if F is
            // pressed on the frame of entry; OnTriggerStay2D covers the frames after that.
            if (Input.GetKeyDown("f"))
            {
                SceneManager.LoadScene(sceneName);
            }
        }

        // For the leave-town door both checks pass, so this text replaces the enter prompt.
        if (collider.CompareTag("Player") && spawnPointIndex == 4)
        {
            doorText.text = "PRESS [F] TO LEAVE TOWN";
            if (Input.GetKeyDown("f"))
            {
                SceneManager.LoadScene(sceneName);
            }
        }

    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && spawnPointIndex != 3)
        {
            if (Input.GetKeyDown("f"))
            {
                SceneManager.LoadScene(sceneName);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            doorText.text = string.Empty;
        }
    }

    private int GetTownIndex()
    {
        return townIndex;
    }
}
