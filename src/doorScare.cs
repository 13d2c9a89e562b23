/*
 * One-shot scare door. The first E press while the camera is in range plays the door animation and
 * sound, switches on hitbox and gang, and then disables this trigger object. triggered stops it
 * from firing twice and keeps the trigger callbacks from making it interactable again.
 */
using UnityEngine;

public class doorScare : MonoBehaviour
{
    public bool interactable;
    public bool triggered;
    public Animator doorAnim;
    public AudioSource open;
    public GameObject hitbox;
    public GameObject gang;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(interactable)
        {
            if(Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && triggered == false)
            {
                triggered = true;
                interactable = false;
                interactIcon.showIcon -= 1;
                doorAnim.SetTrigger("open");
                open.Play();
                hitbox.SetActive(true);
                gang.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Stay restores interactable without touching the icon count; only Enter adds to the count.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            if(triggered == false)
            {
                interactable = true;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            if(triggered == false)
            {
                interactable = true;
                interactIcon.showIcon += 1;
            }
        }
    }
        
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon -= 1;
        }
    }
}
