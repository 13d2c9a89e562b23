/*
 * A locked door that the player uses with E while the camera is in range. Pressing E while locked
 * plays the locked sound and shows line1 for 4 s if no subtitle is showing. Once keyIcon is
 * active, the door unlocks in the next frame in range: it plays the unlock sound, shows line2 and
 * runs unlocking, which swaps this object for doorTrigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class unlockableDoor : MonoBehaviour
{
    public bool interactable;
    public bool isLocked;
    public AudioSource locked;
    public AudioSource unlocked;
    float soundCooldown;

    public TMP_Text sub;

    public TMP_Text line1;
    public TMP_Text line2;

    public string keyType;

    public GameObject keyIcon;
    public GameObject doorTrigger;
    // Start is called before the first frame update

    public int unlockableType;
    void Start()
    {
        sub.text = "";

        isLocked = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) {
            if (pause.isPaused == false) {
                if (Input.GetKeyDown(KeyCode.E) && isLocked == true) {
                    // One-second cooldown: presses at 0 s and 0.5 s play the sound once, and a
                    // press at 1.1 s plays it again.
                    if (soundCooldown <= 0){
                        locked.Play();

                        soundCooldown = 1;
                    }

                    if (sub.text == "") {
                        StartCoroutine(changeText());
                        
                        sub.text = line1.text;
                    }
                }

                // The key is checked every frame in range, without waiting for a press, so walking
                // up while holding it unlocks the door at once.
                if (keyIcon.active == true && isLocked == true) {
                    isLocked = false;

                    // Only keyType "1" hides the key icon; any other value leaves it shown.
                    if (keyType == "1") {
                        keyIcon.SetActive (false);
                    }

                    unlocked.Play();
                    
                    StartCoroutine(unlocking());

                    sub.text = line2.text;
                }
            }
        }

         // The cooldown keeps counting down even when the camera is out of range.
         if (soundCooldown > 0){
         soundCooldown -= 1 * Time.deltaTime;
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
        if (other.CompareTag("MainCamera") && interactable) {
            interactable = false;
            interactIcon.showIcon--;
        }
    }

    IEnumerator changeText()
    {
        yield return new WaitForSeconds(4);
        sub.text = "";

        // If the door was unlocked during the 4 s line, this coroutine also swaps in doorTrigger
        // and hides the door.
        if (isLocked == false) {
            doorTrigger.SetActive(true);
            gameObject.SetActive(false);
        }
        StopCoroutine(changeText());
    }

    IEnumerator unlocking()
    {
        // Mirrors OnTriggerExit, which then leaves the count alone.
        interactIcon.showIcon--;
        interactable = false;

        // Type 1 swaps to doorTrigger at once, but like type 0 hides itself only once the unlock
        // line is cleared.
        if (unlockableType == 1) {
            doorTrigger.SetActive(true);
        }

        yield return new WaitForSeconds(1);
        sub.text = "";

        // Any other unlockableType value leaves the door object active after the line clears.
        if (unlockableType == 0 || unlockableType == 1) {
            doorTrigger.SetActive(true);
            gameObject.SetActive (false); 
        }
    }
}
