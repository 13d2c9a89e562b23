/*
 * Slows the game once the player has entered the trigger. Type 0 eases Time.timeScale down toward
 * 0.35 while fading the ambience volume. Type 1 sets the scale to 0.35 at once.
 */
using UnityEngine;
using TMPro;

public class slowingTimeScale : MonoBehaviour
{
    public float timescale = 1;
    public float savedValue;

    public float ambVol;

    public bool triggered;

    public AudioSource amb;

    public int type;
    // Start is called before the first frame update
    void Start()
    {
        timescale = 1;
        triggered = false;
        ambVol = 0.177f;
    }

    // Update is called once per frame
    void Update()
    {
        amb.volume = ambVol;

        // Written every frame, so this value replaces any other script's timeScale; pausing forces
        // it to 0.
        Time.timeScale = timescale;
        if (pause.isPaused == true) {
            Time.timeScale = 0;
        }

        if (triggered == true) {
            if (type == 0) {
                if (timescale > 0.35f) {
                    // Drops by 0.2 per scaled second. Because deltaTime shrinks along with the
                    // scale, the descent slows down, and the last step can land slightly below
                    // 0.35.
                    timescale -= 0.2f * Time.deltaTime;
                }

                ambVol -= 0.02f * Time.deltaTime;
            }

            if (type == 1) {
                timescale = 0.35f;
            }

        }
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.CompareTag("Player")) {
            triggered = true;
        }
    }
}
