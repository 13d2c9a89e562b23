using UnityEngine;

/// <summary>
/// While the player is in the trigger, movement is paused and x is forced to -151.79 each frame,
/// keeping y and z. Leaving the trigger releases movement.
/// </summary>
public class portbackHallway : MonoBehaviour
{
    public GameObject player;
    public bool portPlayer;

    private void Start()
    {
        portPlayer = false;
    }

    private void Update()
    {
        if (portPlayer == true)
        {
            // transform.position returns a copy of the Vector3, so the copy is changed and written
            // back.
            Vector3 pos = player.transform.position;
            pos.x = -151.79f;
            PlayerMovement.pauseMovement = true;
            player.transform.position = pos;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            portPlayer = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            portPlayer = false;
            PlayerMovement.pauseMovement = false;
        }
    }
}
