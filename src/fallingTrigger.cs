/*
 * Runs a falling cutscene. When the Player enters, the player object is swapped for a cutscene
 * camera and the pause menu is blocked. After 0.25 s the shared blackscreen fade is set, and 11 s
 * later the next scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class fallingTrigger : MonoBehaviour
{
    public GameObject player;
    public GameObject cutsceneCam;
    public GameObject pauseBlocker;

    public GameObject lighter;
    public GameObject pipe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The saved slot strings are read every frame, so the lighter and pipe models follow the
        // stored slots as soon as those change.
        if (PlayerPrefs.GetString("slotID1") == "lighter") { lighter.SetActive(true); } else { lighter.SetActive(false); }
        if (PlayerPrefs.GetString("slotID2") == "pipe") { pipe.SetActive(true); } else { pipe.SetActive(false); }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            pauseBlocker.SetActive(true);
            player.SetActive(false);
            cutsceneCam.SetActive(true);
            StartCoroutine(cutscene());
        }

    }

    IEnumerator cutscene()
    {
        yield return new WaitForSeconds(0.25f);
        blackscreen.fading = "instantIn";
        yield return new WaitForSeconds(11);
        SceneManager.LoadScene("CH2P7");
    }
}
