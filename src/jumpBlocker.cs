using UnityEngine;

/// <summary>
/// Static flag that is true while the player stands in this trigger.
/// </summary>
public class jumpBlocker : MonoBehaviour
{
    public static bool block;
    // Start is called before the first frame update
    void Start()
    {
        // Static, so several blockers share one flag. Leaving any one of them clears it.
        block = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            block = true;
            
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            block = false;
            
        }
    }
}
