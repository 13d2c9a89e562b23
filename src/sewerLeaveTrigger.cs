using UnityEngine;

/// <summary>
/// One-shot zone that stops the sewer water loop on the player's first entry.
/// </summary>
public class sewerLeaveTrigger : MonoBehaviour
{
    public bool triggered;

    public AudioSource sewerWater;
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
                // Only the water stops; other sewer audio started by sewerEnterTrigger keeps
                // playing.
                sewerWater.Stop();
                triggered = true;
            }
        }
    }
}
