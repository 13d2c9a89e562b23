/*
 * The first time the player enters, this plays the scream, stops the ambience and starts the music
 * one second later through a coroutine. The triggered flag blocks repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sewerScreamTrigger : MonoBehaviour
{
    public bool triggered;

    public AudioSource scream;
    public AudioSource amb;
    public AudioSource music;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (triggered == false)
            {
                scream.Play();
                amb.Stop();

                StartCoroutine(musicStart());

                triggered = true;
            }
        }
    }

    IEnumerator musicStart()
    {
        // The gap is one second of scaled time, so a lower Time.timeScale makes it longer.
        yield return new WaitForSeconds(1f);
        music.Play();
        StopCoroutine(musicStart());
    }
}
