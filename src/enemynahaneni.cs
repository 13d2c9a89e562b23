using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Each frame re-aims the agent at the player and turns the look target to face the player on the
/// horizontal plane only.
/// </summary>
public class enemynahaneni : MonoBehaviour
{
    public NavMeshAgent ai; //jaky je AI (miri na player)
    public GameObject playerObj; //player
    public Transform player; //umisteni objektu
    public Transform enemyLoc; //prazdny objekt, kam se nepriatel diva. podle neho se otaci hlava.

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Reset every frame, so the agent follows the player's current position.
        ai.destination = player.transform.position; //hledej pozici ted
        // Keeping enemyLoc's own height means it turns only about the vertical axis and never
        // tilts.
        enemyLoc.LookAt(new Vector3(player.position.x, enemyLoc.position.y, player.position.z));
    }
}
