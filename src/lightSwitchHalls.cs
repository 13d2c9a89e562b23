/*
 * A one-time wall switch that the player uses with E while the camera is inside its trigger and
 * the game is not paused. The first press turns on lights, removes the barrier and clears the
 * subtitle. Later presses show subInfo1's text for two seconds. Entering and leaving add and
 * subtract one on the shared interactIcon.showIcon counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class lightSwitchHalls : MonoBehaviour
{
    public bool interactable;
    public bool pressed;
    public AudioSource switchSound;
    public GameObject lights;
    public GameObject barrier;
    public TMP_Text sub;
    public TMP_Text subInfo1;
    // Start is called before the first frame update
    void Start()
    {
        lights.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable)
        {
            if (!pause.isPaused)
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (pressed == false)
                    {
                        lights.SetActive(true);
                        barrier.SetActive(false);
                        switchSound.Play();
                        pressed = true;
                        sub.text = "";
                    }
                    else
                    {
                        // The empty check stops a second press from starting another timer while
                        // the message is still showing.
                        if (sub.text == "")
                        {
                            StartCoroutine(changeText());
                            sub.text = subInfo1.text;
                        }
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            // A counter rather than a flag, so overlapping triggers keep the icon requested until
            // the camera has left all of them.
            interactIcon.showIcon = interactIcon.showIcon + 1;
            interactable = true;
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

    IEnumerator changeText()
    {
        yield return new WaitForSeconds(2);

        sub.text = "";

        StopCoroutine(changeText());
    }
}
