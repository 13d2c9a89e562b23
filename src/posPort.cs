/*
 * A ladder-style transition. Pressing E inside the trigger fades to black, freezes movement,
 * blocks the pause key and runs port. port plays the climbing sound and moves and turns the player
 * to a target chosen by doorID. It then fades back and releases everything. The object moves
 * itself away on use, so each one fires once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class posPort : MonoBehaviour
{
    public bool interactable;
    public string doorID;
    public AudioSource sound;
    public AudioSource dropHit;
    public GameObject player;
    public GameObject pauseBlocker;

    private void Start()
    {
        interactable = false;
    }

    private void Update()
    {
        if (interactable == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false)
        {
            // Moved away to stop reuse; the OnTriggerExit that follows leaves the icon counter alone.
            gameObject.transform.position = new Vector3(9999, 9999, 9999);
            blackscreen.fading = "in";
            interactable = false;
            PlayerMovement.pauseMovement = true;
            // pauseBlocker keeps pause's Escape handling from loading the menu during the
            // transition.
            pauseBlocker.SetActive(true);
            interactIcon.showIcon = interactIcon.showIcon - 1;
            StartCoroutine(port());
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
            interactIcon.showIcon = interactIcon.showIcon + 1;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera") && interactable)
        {
            interactable = false;
            interactIcon.showIcon = interactIcon.showIcon - 1;
        }
    }

    IEnumerator port()
    {
        // One second passes after the fade starts before any sound or move.
        yield return new WaitForSeconds(1f);

        // From key press to fade-out takes about 5.4 s for ladderIntoSewer, 4.4 s for
        // ladderOuttaSewer and 6.1 s for ladderToVents. Any other doorID matches no branch, and
        // the fade, pauseMovement and pauseBlocker stay as Update set them.
        if (doorID == "ladderIntoSewer")
        {
            sound.Play();
            yield return new WaitForSeconds(2.3f);
            sound.Stop();
            yield return new WaitForSeconds(1f);
            // Only the way into the sewer plays the landing sound, one second after the climbing
            // sound stops.
            dropHit.Play();
            yield return new WaitForSeconds(1f);
            player.transform.position = new Vector3(-311.48f, -31.744f, -489.57f);
            // Only yaw is set; pitch and roll are zero.
            player.transform.rotation = Quaternion.Euler(0, 90.445854f, 0);
            yield return new WaitForSeconds(.1f);
            // The second write after 0.1 s leaves the player at the target even if anything moved
            // them in between.
            player.transform.position = new Vector3(-311.48f, -31.744f, -489.57f);
            player.transform.rotation = Quaternion.Euler(0, 90.445854f, 0);
            // The fade-out, unpausing and unblocking happen only after the player is in place.
            blackscreen.fading = "out";
            PlayerMovement.pauseMovement = false;
            pauseBlocker.SetActive(false);
        }

        if (doorID == "ladderOuttaSewer")
        {
            sound.Play();
            yield return new WaitForSeconds(2.3f);
            sound.Stop();
            yield return new WaitForSeconds(1f);
            player.transform.position = new Vector3(-313.02f, -17.53f, -489.629f);
            player.transform.rotation = Quaternion.Euler(0, 268.73627f, 0);
            yield return new WaitForSeconds(.1f);
            player.transform.position = new Vector3(-313.02f, -17.53f, -489.629f);
            player.transform.rotation = Quaternion.Euler(0, 268.73627f, 0);
            blackscreen.fading = "out";
            PlayerMovement.pauseMovement = false;
            pauseBlocker.SetActive(false);
        }

        if (doorID == "ladderToVents")
        {
            sound.Play();
            yield return new WaitForSeconds(4f);
            sound.Stop();
            yield return new WaitForSeconds(1f);
            player.transform.position = new Vector3(-194.14f, 4.47f, -293.16f);
            player.transform.rotation = Quaternion.Euler(0, 180, 0);
            yield return new WaitForSeconds(.1f);
            player.transform.position = new Vector3(-194.14f, 4.47f, -293.16f);
            player.transform.rotation = Quaternion.Euler(0, 180, 0);
            blackscreen.fading = "out";
            PlayerMovement.pauseMovement = false;
            pauseBlocker.SetActive(false);
        }
    }
}
