/*
 * Runs a timed intro when the scene starts. After 15 s it moves blackscreen.fading through slowIn,
 * out, in and out, hiding the story object along the way. At the end it enables the player,
 * disables the cutscene camera and turns off the pause blocker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class umyvadloscene : MonoBehaviour
{
    public GameObject player;
    public GameObject cutscenecam;
    public GameObject pauseBlocker;

    public GameObject story;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(cutscene());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator cutscene()
    {
        // All waits use scaled time, so the cutscene stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(15f);

        blackscreen.fading = "slowIn";

        yield return new WaitForSeconds(4f);

        blackscreen.fading = "out";

        story.SetActive(false);

        yield return new WaitForSeconds(3f);

        blackscreen.fading = "in";

        yield return new WaitForSeconds(0.8f);

        blackscreen.fading = "out";

        player.SetActive(true);
        cutscenecam.SetActive(false);

        pauseBlocker.SetActive(false);

    }
}
