using UnityEngine;

/// <summary>
/// Fades the footstep loop in and out and sets its pitch from the player's movement state.
/// </summary>
public class footsteps : MonoBehaviour
{
    public AudioSource footstepsSFX;
    public float footstepsVol;
    // Start is called before the first frame update
    void Start()
    {
        footstepsVol = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Volume is applied before this frame's change, so the audio lags the value by one frame.
        footstepsSFX.volume = footstepsVol;

        if(PlayerMovement.moving == true) //jestli hrac se pohybuje, zvuk kroku se zapne
        {
            
            if (PlayerMovement.onGround == true) //jestli se pohybuje, a je na zemi, zvuk se defaultne zapne
            {
                // Sprint is checked before crouch, so sprint's pitch wins if both are set.
                if(PlayerMovement.sprint == true) //sprit zmeni pitch zvuku, aby to vypadalo autenticky.
                {
                    footstepsSFX.pitch = 1.1f;
                }
                else
                {
                    if (PlayerMovement.crouch == true) //couch taky.
                    {
                        footstepsSFX.pitch = 0.7f;
                    }
                    else
                    {
                        footstepsSFX.pitch = 0.9f; //normalni chuze ma svuj vlastni pitch kroku.
                    }
                }

                // The limit is checked before adding, so volume can go a little past 0.2 in one
                // frame. It reaches 0.2 in about 0.2 seconds.
                if(footstepsVol < 0.2f) //hlasitost kroku se behem pohybu zvysuje az na 0.2
                {
                    footstepsVol += 1 * Time.deltaTime;
                }
            }
            else //pokud se hrac pohybuje, neni na zemi, zvuk se zmensuje.
            {
                if (footstepsVol > 0)
                {
                    // In the air the volume falls at 4 per second, twice as fast as when standing
                    // still.
                    footstepsVol -= 4 * Time.deltaTime;
                }
            }
        }
        else
        {
            // A decrement can take the volume slightly below 0. AudioSource volume is clamped at
            // 0, so it stays silent.
            if (footstepsVol > 0)
            {
                footstepsVol -= 2 * Time.deltaTime; //kdyz stojis, zvuk se zrusi, aby to vypadalo ze hrac opravdu zastavil.
            }
        }

        // Checked last, so a movement pause overrides every other volume change this frame.
        if(PlayerMovement.pauseMovement == true) //pokud je pohyb hrace pozastaveny, zvuk se vypne
        {
            footstepsVol = 0;
        }
    }
}
