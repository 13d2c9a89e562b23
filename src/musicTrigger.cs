/*
 * Starts the music the first time the player is inside the trigger. With type 1 the volume also
 * fades in from 0 at 0.05 per second up to reqVol, so reqVol 0.5 takes 10 s.
 */
using UnityEngine;

public class musicTrigger : MonoBehaviour
{
    public AudioSource music;
    public bool triggered;
    public int type;
    public float mVol;
    public float reqVol;
    private void Start()
    {
        triggered = false;
        if (type == 1)
        {
            mVol = 0;
        }
    }
    private void Update()
    {
        if(type == 1)
        {
            music.volume = mVol;
            if(triggered == true && mVol < reqVol)
            {
                mVol += 0.05f * Time.deltaTime;
            }
        }
    }
    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step, and triggered limits Play to the first one.
        if (other.CompareTag("Player") && triggered == false)
        {
            music.Play();
            triggered = true;
        }
    }
}
