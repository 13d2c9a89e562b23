using UnityEngine;

/// <summary>
/// Publishes which fence a Finish-tagged object is touching through the static fence, which
/// moveEnemyCar reads.
/// </summary>
public class moveEnemyCarFence : MonoBehaviour
{
    public int side;
    /// <summary>
    /// Static, so all instances share one value and the last writer wins.
    /// </summary>
    public static string fence;
    // Start is called before the first frame update
    void Start()
    {
        // Every instance clears it on Start. It is never cleared on exit, so the last value stays.
        fence = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Finish"))
        {
            if (side == 0)
            {
                fence = "left";
            }
            else
            {
                // Any side value other than 0 or 1 clears the flag.
                if (side == 1)
                {
                    fence = "right";
                }
                else
                {
                    fence = "";
                }
            }
        }
    }
}
