/*
 * Generates a random four-digit code and shows it inside a mailbox panel that the player opens
 * with E and closes with Escape. The code is republished every frame through the static code, so
 * other objects can read it. While the panel is open, player movement is paused and pauseBlocker
 * is active. The blocker stays active for half a second after closing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class mailbox : MonoBehaviour
{
    public bool interactable;
    public GameObject mailboxUI;
    public GameObject pauseBlocker;
    public TMP_Text back;
    public TMP_Text codeText;
    public static string code;
    public AudioSource mailboxOpen;
    public AudioSource mailboxClose;
    public int n1 = 0;
    public int n2 = 0;
    public int n3 = 0;
    public int n4 = 0;

    void Awake()
    {
        // Random.Range with int arguments excludes the upper bound, so each digit is 0 to 9.
        n1 = Random.Range(0, 10);
        n2 = Random.Range(0, 10);
        n3 = Random.Range(0, 10);
        n4 = Random.Range(0, 10);
    }

    // Update is called once per frame
    void Update()
    {
        // The leading empty string forces string concatenation. Digits 3, 0, 7, 1 give 3071
        // instead of the sum 11, and leading zeros are kept.
        codeText.text = "" + n1 + n2 + n3 + n4;

        code = codeText.text;

        if (Settings.language == "eng")
        {
            back.text = "ESC - Back";
        }

        if (Settings.language == "cze")
        {
            back.text = "ESC - Zpět";
        }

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
                    }
                }
            }
        }

        if (mailboxUI.active == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                mailboxUI.SetActive(false);
                PlayerMovement.pauseMovement = false;

                mailboxClose.Play();

                // Delaying the blocker's removal keeps it active through the frame in which Escape
                // was pressed.
                StartCoroutine(unblockPause());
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
        yield return new WaitForSeconds(0.5f);

        pauseBlocker.SetActive(false);

        StopCoroutine(unblockPause());
    }
}
