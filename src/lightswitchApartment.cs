/*
 * Same toggle as lightswitch with one addition: turning the lights on clears subinfo. Presses
 * count only while the camera-tagged collider is in range and the game is not paused, and the
 * trigger adjusts interactIcon.showIcon.
 */
using UnityEngine;
using TMPro;

public class lightswitchApartment : MonoBehaviour
{
    public bool interactable;
    public AudioSource switchSound;
    public GameObject lights;
    public bool isOn;
    public TMP_Text subinfo;
    // Start is called before the first frame update
    void Start()
    {
        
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
                    if (isOn == false)
                    {
                        lights.SetActive(true);
                        switchSound.Play();
                        isOn = true;
                        // Cleared only on the switch-on branch. Nothing here sets the text again,
                        // so it stays blank after the first switch-on.
                        subinfo.text = "";
                    }
                    else
                    {
                        lights.SetActive(false);
                        switchSound.Play();
                        isOn = false;
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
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
}
