/*
 * A door barred by three planks. While any plank is still active, E shows a two-second locked
 * message. Once all three are inactive the door unlocks, and E, or the end of a message still
 * showing, enables doorTrigger and disables this object. The camera entering and leaving the
 * trigger moves the shared interactIcon counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class plankDoor : MonoBehaviour
{
    public bool interactable;
    public bool isLocked;
    public TMP_Text sub;
    public TMP_Text line1;
    public GameObject doorTrigger;
    public GameObject plank1;
    public GameObject plank2;
    public GameObject plank3;
    

    void Start()
    {
        sub.text = "";
        isLocked = true;
    }

    void Update()
    {
        //if player presses the interact key
        if (interactable == true && pause.isPaused == false && Input.GetKeyDown(KeyCode.E))
        {
            if (isLocked == false)
            {
                doorTrigger.SetActive(true);
                // Disabling this object means OnTriggerExit never runs, so the icon counter is
                // decremented here.
                interactIcon.showIcon = interactIcon.showIcon - 1;
                gameObject.SetActive(false);
            }

            if (isLocked == true && sub.text == "")
            {
                StartCoroutine(changeText());
                sub.text = line1.text;
            }
        }

        // This runs every frame, so once the planks are gone the subtitle is cleared on each
        // frame.
        if(plank1.active == false && plank2.active == false && plank3.active == false)
        {
            sub.text = "";
            isLocked = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = true;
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

    IEnumerator changeText()
    {
        yield return new WaitForSeconds(2f);
        sub.text = "";
        // If the planks were cleared while the message showed, the door opens here without another
        // press, with the same icon decrement as the E path.
        if (isLocked == false)
        {
            doorTrigger.SetActive(true);
            interactIcon.showIcon = interactIcon.showIcon - 1;
            gameObject.SetActive(false);
        }
        StopCoroutine(changeText());
    }
}
