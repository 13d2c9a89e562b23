/*
 * A toggling light switch. While the camera-tagged collider is inside the trigger and the game is
 * not paused, each E press turns lights on or off and plays the switch sound. isOn tracks the
 * state but is never read from lights, so the scene's starting setup must agree with it. The
 * trigger also adjusts the shared interactIcon.showIcon counter.
 */
using UnityEngine;

public class lightswitch : MonoBehaviour
{
    public bool interactable;
    public AudioSource switchSound;
    public GameObject lights;
    public bool isOn;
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
