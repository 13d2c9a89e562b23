using UnityEngine;

/// <summary>
/// A road obstacle that damages the car once when it reaches the player, then hides itself.
/// </summary>
public class carObstacle : MonoBehaviour
{
    public static bool roadObst;
    public GameObject rb;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        roadObst = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            // driving reads this flag, takes the damage and clears it, so each hit counts only
            // once.
            roadObst = true;
            rb.SetActive(true);
            gameObject.SetActive(false);
        }
        // Reaching the Finish tag reveals rb the same way but deals no damage.
        if(other.CompareTag("Finish"))
        {
            rb.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
