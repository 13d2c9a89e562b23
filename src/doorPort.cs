/*
 * Door that teleports the player. Pressing E in range fades the screen to black, freezes movement
 * and runs port. After one second, port pins the player to posX, posY, posZ facing rotY and fades
 * back out. It then restores movement, activates triggerActivate and switches this door off.
 * opening blocks a second press while a port is running, and the static traveling counts ports in
 * progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class doorPort : MonoBehaviour
{
    public bool interactable;
    public bool changingPos;
    public bool opening;
    public AudioSource open;
    public AudioSource close;
    public GameObject player;
    public GameObject pauseBlocker;
    public GameObject triggerActivate;
    public float posX;
    public float posY;
    public float posZ;
    public float rotY;
    public static int traveling;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        interactable = false;
        changingPos = false;
        traveling = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(interactable)
        {
            if(Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && opening == false)
            {
                opening = true;
                blackscreen.fading = "in";
                interactable = false;
                PlayerMovement.pauseMovement = true;
                pauseBlocker.SetActive(true);
                // The icon count drops here; the exit that follows the port then leaves it alone.
                interactIcon.showIcon -= 1;
                StartCoroutine(port());
            }
        }
        // The transform is rewritten every frame while changingPos is set, from port's second step
        // until its last.
        if(changingPos)
        {
            player.transform.position = new Vector3(posX, posY, posZ);
            player.transform.rotation = Quaternion.Euler(0, rotY, 0);
        }
    }
        private void OnTriggerEnter(Collider other)
        {
            if(other.CompareTag("MainCamera"))
            {
                interactable = true;
                interactIcon.showIcon += 1;
            }
        }
        
        private void OnTriggerExit(Collider other)
        {
            if(other.CompareTag("MainCamera") && interactable)
            {
                interactable = false;
                interactIcon.showIcon -= 1;
            }
        }

        IEnumerator port()
        {
            interactable = false;
            open.Play();
            traveling += 1;

            // The fade-in, at 2.5 per second, is fully black after 0.4 s, so the jump at one
            // second happens behind a black screen.
            yield return new WaitForSeconds(1f);

            changingPos = true; // change
            blackscreen.fading = "out";

            yield return new WaitForSeconds(0.05f);

            traveling -= 1;
            changingPos = false; // stop
            triggerActivate.SetActive(true);
            close.Play();
            PlayerMovement.pauseMovement = false;
            pauseBlocker.SetActive(false);
            opening = false;
            // Disabling the object also stops its Update, so the door can't be used again until
            // something re-enables it.
            gameObject.SetActive(false);
        }
}
