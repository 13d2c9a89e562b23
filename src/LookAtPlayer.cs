using UnityEngine;

/// <summary>
/// Turns enemylocation each frame toward target, level.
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
        // Copies target's position at the enemy's own height, so it turns only about the vertical axis.
        Vector3 targetPosition = target.position;
        targetPosition.y = enemylocation.position.y;

        enemylocation.LookAt(targetPosition);
    }
}
