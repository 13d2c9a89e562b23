/*
 * Picks up the gasoline with E while the camera is in range. It sets the static grabbed flag,
 * plays the grab sound, shows the icon and item-added animation, then deactivates its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class takeGasoline : MonoBehaviour
{
    public bool interactable;

    public static bool grabbed;

    public GameObject gasIcon;

    public Animator itemAdded;
    public AudioSource grab;
    // Start is called before the first frame update
    void Start()
    {
        interactable = false;

        grabbed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) {
            if (Input.GetKeyDown(KeyCode.E)) {
                grabbed = true;

                grab.Play();

                interactable = false;

                gasIcon.SetActive (true);

                itemAdded.SetTrigger ("itemAdd");

                // Lowers the counter that OnTriggerEnter raised, before the object is deactivated.
                interactIcon.showIcon--;

                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// interactable is set in Stay rather than Enter, so it is set again on every physics step
    /// while the camera stays inside.
    /// </summary>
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
        if (other.CompareTag("MainCamera")) {
            interactable = false;
            interactIcon.showIcon--;
        }
    }
}
