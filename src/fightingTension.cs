using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Tension music and a post-processing volume that build up while tensionPlay is true and fade out
/// once it turns false.
/// </summary>
public class fightingTension : MonoBehaviour
{
    public AudioSource music;
    public AudioSource startSound;
    public float mPitch;
    public float mVol;
    public float volW;
    public Volume volumeFX;

    public static bool tensionPlay;
    public bool triggered;
    // Start is called before the first frame update
    void Start()
    {
        mPitch = 1;
        mVol = 0;
        volW = 0;
        tensionPlay = false;
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The values are applied before they change, so what is heard and seen lags one frame
        // behind.
        music.pitch = mPitch;
        music.volume = mVol;
        volumeFX.weight = volW;

        if (tensionPlay == true) //pokud je kolize se spouste
        {
            mPitch += 0.06f * Time.deltaTime;
            volW += 0.1f * Time.deltaTime;
        }
        else
        {
            // Clearing triggered lets the start sound and music restart the next time tension
            // begins.
            triggered = false;
            // Volume and weight are not clamped here. They keep falling below 0 while tension is
            // off.
            mVol -= 0.5f * Time.deltaTime;
            volW -= 0.8f * Time.deltaTime;
            
        }

        // Runs once per tension episode. It resets pitch and weight and starts the music at full
        // volume.
        if(tensionPlay == true && triggered == false) //po prvnim tpunuti nastav zvuk a startni ho
        {
            startSound.Play();
            mPitch = 1;
            volW = 0;
            music.Play();
            mVol = 1;
            triggered = true;
        }

    }

}
