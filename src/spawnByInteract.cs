/*
 * Shows or hides theObject, with despawn choosing which, when E is pressed while the camera is
 * inside the trigger. This happens either at once or, with spawnTimeAllowed set, after spawnTime
 * counts down. With onlyOnce set, the first press locks out all later presses.
 */
using UnityEngine;

public class spawnByInteract : MonoBehaviour
{
    public GameObject theObject;

    public bool interactable;

    public bool despawn;

    public bool spawnTimeActivate;
    public bool spawnTimeAllowed;

    public bool onlyOnce;
    public bool triggered;

    public float spawnTime;
    // Start is called before the first frame update
    void Start()
    {
        interactable = false;
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (spawnTimeActivate == true) {
            // The countdown keeps going below zero, so once it reaches zero the object's state is
            // set again every frame.
            spawnTime -= 1 * Time.deltaTime;
        }

        if (interactable == true) {
            if (Input.GetKeyDown(KeyCode.E) && triggered == false) {
                if (onlyOnce == true) {
                    triggered = true;
                }

                if (spawnTimeAllowed == false) {
                    if (despawn == false) {
                        theObject.SetActive(true);
                    } else {
                        theObject.SetActive(false);
                    }
                } else {
                    spawnTimeActivate = true;
                }
            }
        }

        // This check does not wait for a press. If spawnTime starts at 0 or less with
        // spawnTimeAllowed on, the object is set on the very first frame.
        if (spawnTime <= 0 && spawnTimeAllowed == true) {
            if (despawn == false) {
                theObject.SetActive(true);
            } else {
                theObject.SetActive(false);
            }
        }
    }

    void OnTriggerStay (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = true;
        }
    }

    void OnTriggerExit (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = false;
        }
    }
}
