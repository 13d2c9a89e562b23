/*
 * A door that can't be opened. While the camera is inside its trigger and the game isn't paused,
 * pressing E reacts according to doorType. Type 1 plays the locked sound, type 2 plays it and
 * shows a subtitle, type 3 only shows the subtitle, and any other value does nothing.
 * soundCooldown limits the sound to once per second, and the subtitle copies subInfo1's text into
 * sub and is cleared after length seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class doorBlocked : MonoBehaviour
{
    public bool interactable;
    public AudioSource locked;
    float soundCooldown;
    public int doorType;
    public TMP_Text sub;
    public TMP_Text subInfo1;
    public int length;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        sub.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if(interactable && !pause.isPaused)
        {
            if(Input.GetKeyDown(KeyCode.E))
            {
                if(doorType == 1 && soundCooldown <= 0)
                {
                    locked.Play();
                    soundCooldown = 1;
                }
                if(doorType == 2)
                {
                    if(soundCooldown <= 0)
                    {
                        locked.Play();
                        soundCooldown = 1;
                    }
                    // An empty sub means no subtitle is showing, so pressing E while one is up
                    // doesn't start a second clearing timer.
                    if(sub.text == "")
                    {
                        StartCoroutine(changeText());
                        sub.text = subInfo1.text; 
                    }
                }
                if(doorType == 3 && sub.text == "")
                {
                    StartCoroutine(changeText());
                    sub.text = subInfo1.text;
                }

            }
        }
        if(soundCooldown > 0)
        {
            soundCooldown -= 1f * Time.deltaTime;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            interactable = true;
            // showIcon is a shared count rather than a flag, so overlapping interactables each add
            // one on entry and remove one on exit.
            interactIcon.showIcon += 1;
        }
    }
        
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon -= 1;
        }
    }
    IEnumerator changeText()
    {
        yield return new WaitForSeconds(length);
        sub.text = "";
            
        StopCoroutine(changeText());
    }
}
