/*
 * One-shot trigger: the first time an object tagged Player enters, lights turn off and barriers
 * appear, and triggered blocks any repeat until the component restarts.
 */
using UnityEngine;

public class lightsOff : MonoBehaviour
{
    public GameObject lights;
    public GameObject barriers;
    public bool triggered;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (triggered == false)
            {
                lights.SetActive(false);
                barriers.SetActive(true);
                triggered = true;
            }
        }
    }
}
