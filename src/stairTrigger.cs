using UnityEngine;

/// <summary>
/// Sets a static flag while the player is inside the stair volume.
/// </summary>
public class stairTrigger : MonoBehaviour
{
    /// <summary>
    /// Shared by every stairTrigger; leaving one volume clears it even if inside another.
    /// </summary>
    public static bool onStairs;
    // Start is called before the first frame update
    void Start()
    {
        onStairs = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay (Collider other) {
        if (other.CompareTag("Player")) {
            onStairs = true;
        }
    }

    void OnTriggerExit (Collider other) {
        if (other.CompareTag("Player")) {
            onStairs = false;
        }
    }
}
