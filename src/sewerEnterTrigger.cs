/*
 * The first time the player enters the trigger, this starts the sewer section. It shows the
 * lighter, plays the lighter, ambience and water sounds, and swaps the lighter icon from pocket to
 * hand. The triggered flag makes every later entry do nothing.
 */
using UnityEngine;

public class sewerEnterTrigger : MonoBehaviour
{
    public bool triggered;

    public GameObject lighter;

    public GameObject lighterPocketIcon;
    public GameObject lighterHandIcon;

    public AudioSource sewerWater;
    public AudioSource sewerAmb;
    public AudioSource lighterSound;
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
                lighter.SetActive(true);
                lighterSound.Play();
                sewerAmb.Play();
                sewerWater.Play();

                lighterPocketIcon.SetActive(false);
                lighterHandIcon.SetActive(true);

                triggered = true;
            }
        }
    }
}
