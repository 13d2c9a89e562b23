using UnityEngine;

/// <summary>
/// Key pickup. Pressing E marks grabbed and moves the key far out of the scene instead of switching
/// it off.
/// </summary>
public class key : MonoBehaviour
{
    public bool interactable;
    public static bool grabbed;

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
        if (interactable == true && Input.GetKeyDown(KeyCode.E))
        {
            grabbed = true;
            grab.Play();
            interactable = false;
            // Lowered here; the exit that moving the key away fires then leaves the count alone.
            interactIcon.showIcon--;
            // The object stays active after being moved away.
            this.gameObject.transform.position = new Vector3(9999, 9999, 9999);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactIcon.showIcon++;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera") && interactable)
        {
            interactable = false;
            interactIcon.showIcon--;
        }
    }
}
