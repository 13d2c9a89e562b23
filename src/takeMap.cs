/*
 * Picks up the map with E while the camera is in range. It plays the instruction animation,
 * enables mapUse and then deactivates its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class takeMap : MonoBehaviour
{
    public bool interactable;
    public GameObject instruction;
    public GameObject mapUse;

    public Animator showInstruction;
    // Start is called before the first frame update
    void Start()
    {
        interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true) {
            if (Input.GetKeyDown(KeyCode.E)) {
                instruction.SetActive (true);

                showInstruction.SetTrigger("show");

                mapUse.SetActive (true);

                // The pickup lowers the counter itself, because the object is deactivated straight
                // after.
                interactIcon.showIcon--;
                interactable = false;

                gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerStay (Collider other)
    {
        if (other.CompareTag("MainCamera")) {
            interactable = true;
        }
    }

    /// <summary>
    /// Enter and Exit raise and lower interactIcon.showIcon in pairs.
    /// </summary>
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
