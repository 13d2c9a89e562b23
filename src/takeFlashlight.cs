/*
 * Lets the player pick up the flashlight with E while the camera is in range. Pickup shows the
 * instruction and item-added animations, shows the icon and opens blocker2. It then either enables
 * toScene or swaps the keyboard hint, depending on blocker1. The shared interactIcon.showIcon
 * counter goes up on entry and is lowered by either the pickup or the exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class takeFlashlight : MonoBehaviour
{
    public bool interactable;
    public GameObject instruction;
    public GameObject flashlightIcon;
    public GameObject blocker1;
    public GameObject blocker2;
    public GameObject toScene;
    public GameObject keyboard;
    public GameObject keyboardAlt;

    public Animator showInstruction;
    public Animator itemAdded;

    void Start()
    {
        interactable = false;

        // Resets the flashlight toggle key to 0 every time the scene starts.
        PlayerPrefs.SetInt ("flashlightToggle", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) {
            if (Input.GetKeyDown(KeyCode.E)) {
                instruction.SetActive (true);

                showInstruction.SetTrigger("show");

                flashlightIcon.SetActive (true);

                interactIcon.showIcon--;
                interactable = false;

                itemAdded.SetTrigger ("itemAdd");

                blocker2.SetActive(false);

                // If blocker1 is already inactive, toScene is enabled right away. If blocker1 is
                // still active and toScene is off, the alternate keyboard hint replaces the normal
                // one.
                if (blocker1.active == false) {
                    toScene.SetActive(true);
                }

                if (blocker1.active == true && toScene.active == false) {
                    keyboard.SetActive (false);
                    keyboardAlt.SetActive (true);
                }

                // Moved away instead of deactivated; OnTriggerExit then fires but leaves showIcon
                // alone.
                gameObject.transform.position = new Vector3(9999, 9999, 9999);
            }
        }
    }

    void OnTriggerStay (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = true;
        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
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
}
