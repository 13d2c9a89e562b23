/*
 * Opens a letter overlay when the player presses E near it, freezing movement, and closes it on
 * Escape. pauseBlocker stays on while the letter is open and for half a second after it closes.
 * pause acts on Escape only while the blocker is inactive, so the press that closes the letter
 * does not also send the player to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class paperNote : MonoBehaviour
{
    public bool interactable;
    public GameObject letterUI;
    public GameObject pauseBlocker;

    private void Update()
    {
        //if player presses the interact key
        if (interactable == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && letterUI.active == false)
        {
            letterUI.SetActive(true);
            pauseBlocker.SetActive(true);
            PlayerMovement.pauseMovement = true;
        }

        if (letterUI.active == true && Input.GetKeyDown(KeyCode.Escape))
        {
            letterUI.SetActive(false);
            PlayerMovement.pauseMovement = false;
            StartCoroutine(unblockPause());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = true;
            // The shared icon counter goes up on enter and down on exit, one step each.
            interactIcon.showIcon = interactIcon.showIcon + 1;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon = interactIcon.showIcon - 1;
        }
    }

    IEnumerator unblockPause()
    {
        // Half a second outlasts the frame in which the closing Escape press is read by pause.
        yield return new WaitForSeconds(.5f);
        pauseBlocker.SetActive(false);
        StopCoroutine(unblockPause());
    }
}
