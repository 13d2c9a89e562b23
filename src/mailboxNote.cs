/*
 * A mailbox holding a letter. E opens the panel, unfold shows the letter, and read opens a reading
 * view. Escape first closes the reading view, and only a further Escape closes the panel. Each
 * opening step adds one to Settings.mouseVisible and each closing step takes one off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mailboxNote : MonoBehaviour
{
    public bool interactable;
    public GameObject mailboxUI;
    public GameObject pauseBlocker;
    public GameObject letter;
    public GameObject reading;
    public AudioSource mailboxOpen;
    public AudioSource mailboxClose;
    // Update is called once per frame
    void Update()
    {
        if (interactable)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (!pause.isPaused)
                {
                    if (mailboxUI.active == false)
                    {
                        mailboxOpen.Play();
                        mailboxUI.SetActive(true);
                        pauseBlocker.SetActive(true);
                        PlayerMovement.pauseMovement = true;

                        Settings.mouseVisible = Settings.mouseVisible + 1;
                    }
                }
            }
        }

        if (mailboxUI.active == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape closes only the innermost layer: while reading is active, it closes that
                // view and the panel stays open.
                if (reading.active == false)
                {
                    mailboxUI.SetActive(false);
                    PlayerMovement.pauseMovement = false;

                    mailboxClose.Play();

                    StartCoroutine(unblockPause());
                }
                else
                {
                    Settings.mouseVisible = Settings.mouseVisible - 1;

                    reading.SetActive(false);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = true;

            interactIcon.showIcon = interactIcon.showIcon + 1;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = false;

            interactIcon.showIcon = interactIcon.showIcon - 1;
        }
    }

    IEnumerator unblockPause()
    {
        // The decrement comes before the wait, so the cursor count drops in the same frame the
        // panel closes while pauseBlocker stays for half a second.
        Settings.mouseVisible = Settings.mouseVisible - 1;

        yield return new WaitForSeconds(0.5f);

        pauseBlocker.SetActive(false);

        StopCoroutine(unblockPause());
    }

    public void unfold()
    {
        letter.SetActive(true);
    }

    public void read()
    {
        reading.SetActive(true);
        // Paired with the decrement in the Escape branch that closes reading.
        Settings.mouseVisible = Settings.mouseVisible + 1;
    }
}
