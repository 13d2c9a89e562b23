using UnityEngine;

/// <summary>
/// Turns enemylocation each frame toward a point built from target's position.
/// </summary>
public class LookAtPlayer : MonoBehaviour
{
    public GameObject player;
    public Transform enemylocation;
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies target's position, then overwrites only its x component before aiming.
        Vector3 someVector = target.position;
        someVector.x = enemylocation.position.y;

        enemylocation.LookAt(someVector);
    }
}
