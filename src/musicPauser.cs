/*
 * One-shot trigger that stops (mode 1), plays (2), pauses (3) or resumes (4) an audio source when
 * the player enters.
 */
using UnityEngine;

public class musicPauser : MonoBehaviour
{
    public AudioSource music;
    public int mode;
    public bool continuous;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (mode == 1)
            {
                music.Stop();
            }

            if (mode == 2)
            {
                music.Play();
            }

            if (mode == 3)
            {
                music.Pause();
            }

            if (mode == 4)
            {
                music.UnPause();
            }

            // Any other mode leaves the music alone, but the object is still disabled unless
            // continuous is set.
            if (continuous == false)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
