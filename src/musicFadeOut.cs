/*
 * Fades music out after the first Player entry. musicVol starts at musicSet, drops by
 * musicFadeSpeed each second once triggered, and is copied to the source every frame. Example: 0.8
 * falling 0.4 per second reaches 0 in 2 seconds.
 */
using UnityEngine;

public class musicFadeOut : MonoBehaviour
{
    public AudioSource music;
    public float musicVol;
    public float musicSet;
    public float musicFadeSpeed;
    public bool triggered;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        musicVol = musicSet;
    }

    // Update is called once per frame
    void Update()
    {
        music.volume = musicVol;

        if (triggered == true)
        {
            musicVol = musicVol - musicFadeSpeed * Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (triggered == false)
            {
                triggered = true;
            }
        }
    }
}
