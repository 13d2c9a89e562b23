/*
 * Once the player enters, the music pitch falls by 0.02 per second until it reaches 0.65; from 1.0
 * that takes 17.5 s.
 */
using UnityEngine;

public class musicPitcher : MonoBehaviour
{
    public AudioSource music;
    public float mPitch;
    public bool triggered;
    private void Start()
    {
        triggered = false;
    }
    private void Update()
    {
        // Written every frame, so mPitch overrides any pitch set elsewhere.
        music.pitch = mPitch;
        if(triggered == true && mPitch > 0.65f)
        {
            mPitch -= 0.02f * Time.deltaTime;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            triggered = true;
        }
    }
}
