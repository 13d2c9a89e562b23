/*
 * Loads sceneID seven seconds after this object starts and sets mute after the first four. Every
 * frame, the sound's volume is written from soundVol, which Start sets to 0.483.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class restartScene : MonoBehaviour
{
    public string sceneID;
    public AudioSource sound;
    public float soundVol;
    public bool mute;
    void Start()
    {
        StartCoroutine(nextScene());
        soundVol = .483f;
        mute = false;
    }

    private void Update()
    {
        sound.volume = soundVol;
    }

    IEnumerator nextScene()
    {
        yield return new WaitForSeconds(4f);
        mute = true;
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(sceneID);
    }
}
