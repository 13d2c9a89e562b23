/*
 * When the player enters, shows a subtitle and plays voiceENG or voiceCZE, depending on whether
 * Settings.voice is "eng" or "cze". The subtitle is cleared after lenght seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class singleVoiceLineTrigger : MonoBehaviour
{
    public AudioSource voiceENG;
    public AudioSource voiceCZE;

    public TMP_Text sub;

    public TMP_Text line1;

    public float lenght;

    // Start is called before the first frame update
    void Start()
    {
        sub.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player")) {

            StartCoroutine(hideText());

            // Moving the object far away instead of deactivating it keeps the hideText coroutine
            // running, while the player can no longer re-enter the trigger.
            gameObject.transform.position = new Vector3(9999, 9999, 9999);

            sub.text = line1.text;

            if (Settings.voice == "eng") {
                voiceENG.Play();
            }

            if (Settings.voice == "cze") {
                voiceCZE.Play();
            }
        }
    }

    IEnumerator hideText()
    {
        yield return new WaitForSeconds(lenght);
        sub.text = "";
        StopCoroutine(hideText());
    }
}
