/*
 * Door that loads another scene. Pressing E in range plays the open sound, fades to black, freezes
 * movement and saves stamina.staminaValue to PlayerPrefs under "staminaValue". It then loads
 * sceneID after customTime seconds. interactable is cleared on the press, so the door can't be
 * triggered twice during one approach.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class doorToScene : MonoBehaviour
{
    public bool interactable;
    public AudioSource open;
    public string sceneID;
    public GameObject pauseBlocker;
    public float customTime;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(interactable)
        {
            if(Input.GetKeyDown(KeyCode.E) && pause.isPaused == false)
            {
                open.Play();
                StartCoroutine(getToScene());
                blackscreen.fading = "in";
                PlayerMovement.pauseMovement = true;
                pauseBlocker.SetActive(true);
                interactable = false;
                interactIcon.showIcon -= 1;
                PlayerPrefs.SetFloat("staminaValue", stamina.staminaValue);
            }
        }
        // A customTime of 0 is treated as unset and becomes 1 s. The coroutine reads customTime
        // when it starts, so this default only applies to presses made after the first Update.
        if(customTime == 0)
        {
            customTime = 1;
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
        if(other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon -= 1;
        }
    }
    IEnumerator getToScene()
    {
        yield return new WaitForSeconds(customTime);
        SceneManager.LoadScene(sceneID);
    }
}
