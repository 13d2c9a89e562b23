/*
 * Plays a sound when the player enters. With moreThanOnce off it plays only on the first entry;
 * otherwise it plays on every entry and restarts the clip if it is still playing.
 */
using UnityEngine;
using TMPro;

public class soundTrigger : MonoBehaviour
{
    public bool triggered;
    public bool moreThanOnce;

    public AudioSource sound;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player")) {
            if (moreThanOnce == false) {
                if (triggered == false) {
                sound.Play();
                triggered = true;
                }
            } else {
                sound.Play();
            }
        }
        
    }
}
