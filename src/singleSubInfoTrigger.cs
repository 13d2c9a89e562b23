/*
 * Shows a subtitle line when the player enters the trigger and clears it after lenght seconds. A
 * line is written only while the subtitle text is empty, so it never replaces a line already
 * showing. With onlyOnce set, the line shows at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class singleSubInfoTrigger : MonoBehaviour
{
    public TMP_Text sub;

    public TMP_Text line1;

    public float lenght;

    public bool triggered;

    public bool onlyOnce;

    // Start is called before the first frame update
    void Start()
    {
        sub.text = "";
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player")) {


            if (onlyOnce == false) {
                if (sub.text == "") {
                    StartCoroutine(hideText());

                    sub.text = line1.text;
                }

            } else {
                if (triggered == false && sub.text == "") {
                    StartCoroutine(hideText());

                    sub.text = line1.text;
                    triggered = true;
                }
            }
        }
        
    }

    IEnumerator hideText()
    {
        // Clears the text without checking it, even if another script wrote a new line during the
        // wait.
        yield return new WaitForSeconds(lenght);
        sub.text = "";
        StopCoroutine(hideText());
    }
}
