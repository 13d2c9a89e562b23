using UnityEngine;

/// <summary>
/// Keeps group active only while the Player is inside this trigger.
/// </summary>
public class lightRaycast : MonoBehaviour
{
    public GameObject group;
    // Start is called before the first frame update
    void Start()
    {
        // group starts hidden even if it is enabled in the scene.
        group.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // OnTriggerStay runs every physics step, so the check skips setting the state again on
            // each step.
            if (!group.active)
            {
                group.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            group.SetActive(false);
        }
    }
}
