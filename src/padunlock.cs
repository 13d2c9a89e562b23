/*
 * Lets the player break a padlock with the pipe. While the camera is inside the trigger, a left
 * click with the weapon held swings it, plays the break sounds, enables the door object and sends
 * the pad far away. Pressing E instead shows a hint line for three seconds. Entering and leaving
 * the trigger move the shared interactIcon.showIcon counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class padunlock : MonoBehaviour
{
    public Animator pipeAnim;
    public Animator camBob;
    public AudioSource swing;
    public AudioSource breaklock;
    public GameObject pad;
    public GameObject doorspawn;
    public bool interactable;
    public TMP_Text sub;
    public TMP_Text line1;

    private void Start()
    {
        
    }

    private void Update()
    {
        if(interactable == true)
        {
            //if player presses the interact key
            if (Input.GetMouseButtonDown(0) && grabweapon.grabbed == true && pause.isPaused == false)
            {
                pipeAnim.SetTrigger("attack");
                swing.Play();
                breaklock.Play();
                doorspawn.SetActive(true);
                camBob.SetTrigger("pipeSwing");
                interactable = false;
                sub.text = "";
                // The pad is moved far off instead of being disabled, and interactable is cleared
                // so this branch fires once.
                pad.transform.position = new Vector3(9999, 9999, 9999);
            }

            // Requiring an empty sub.text stops a second hint and coroutine from starting while
            // one is still shown.
            if (Input.GetKeyDown(KeyCode.E) && sub.text == "")
            {
                StartCoroutine(changeText());
                sub.text = line1.text;
            }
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
            // showIcon is a shared counter, so each enter here must be matched by exactly one
            // exit.
            interactIcon.showIcon = interactIcon.showIcon + 1;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon = interactIcon.showIcon - 1;
        }
    }

    IEnumerator changeText()
    {
        yield return new WaitForSeconds(3f);
        sub.text = "";
        StopCoroutine(changeText());
    }
}
