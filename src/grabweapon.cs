/*
 * Weapon pickup: while the main camera is inside the trigger, E sets the static grabbed flag,
 * shows the held weapon and a tutorial prompt, and disables this pickup object.
 */
using UnityEngine;
using TMPro;

public class grabweapon : MonoBehaviour
{
    public bool interactable;
    public GameObject weapon;
    public GameObject tutor;
    public static bool grabbed;
    public Animator tuto;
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
            weapon.SetActive(true);
            interactable = false;
            tutor.SetActive(true);
            tuto.SetTrigger("show");
            // This pairs with the increment from OnTriggerEnter, so the shared icon count drops
            // back when the weapon is taken.
            interactIcon.showIcon--;
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            // Stay re-asserts interactable each physics step while the camera is inside;
            // OnTriggerExit clears it.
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
        if (other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon--;
        }
    }
}
