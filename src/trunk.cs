/*
 * Opens a trunk screen with E while the camera is in range. Opening freezes movement, activates
 * pauseBlocker and raises Settings.mouseVisible so the cursor is freed. Escape closes the screen
 * and restores movement; through unblockPause it lowers the cursor counter at once but turns
 * pauseBlocker off only after half a second. The public takeGun records the gun pickup, and the
 * first close after that shows the gun tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class trunk : MonoBehaviour
{
    public bool interactable;

    public bool triggered;
    public bool gunTaken;

    public GameObject trunkUI;
    public GameObject pauseBlocker;

    public GameObject gunItem;
    public GameObject gunIcon;

    public GameObject magCounter;

    public AudioSource trunkOpen;
    public AudioSource trunkClose;

    public AudioSource gunGrab;

    public Animator gunTuto;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        gunTaken = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) {
            if (Input.GetKeyDown(KeyCode.E) == true) {
                // Opening is refused while paused or while the screen is already open, so each
                // opening raises mouseVisible exactly once.
                if (pause.isPaused == false) {
                    if (trunkUI.active == false) {
                        trunkOpen.Play();

                        trunkUI.SetActive(true);
                        pauseBlocker.SetActive(true);

                        PlayerMovement.pauseMovement = true;

                        Settings.mouseVisible += 1;
                    }

                }

            }
        }

        if (trunkUI.active == true) {
            // Escape is read whether or not the camera is still in range, since closing only
            // depends on the screen being open.
            if (Input.GetKeyDown(KeyCode.Escape)) {
                trunkUI.SetActive(false);
                PlayerMovement.pauseMovement = false;

                trunkClose.Play();

                StartCoroutine(unblockPause());

                // Shows the tutorial only once, and only if the gun was taken before this close.
                if (triggered == false && gunTaken == true) {
                    gunTuto.SetTrigger("show");

                    triggered = true;
                }
            }
        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = true;
            interactIcon.showIcon++;
        }
    }

    void OnTriggerExit (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = false;
            interactIcon.showIcon--;
        }
    }

    IEnumerator unblockPause()
    {
        Settings.mouseVisible -= 1;

        // mouseVisible drops before the wait, so the cursor locks on the next Settings Update.
        // pauseBlocker stays on for 0.5 s of scaled time.
        yield return new WaitForSeconds(0.5f);

        pauseBlocker.SetActive(false);
        
        StopCoroutine(unblockPause());
    }

    public void takeGun()
    {
        gunTaken = true;

        gunGrab.Play();

        gunItem.SetActive(false);

        gunIcon.SetActive (true);

        magCounter.SetActive(true);
    }
}
