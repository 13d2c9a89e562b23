/*
 * While the player stays in this trigger, it pins them each frame to one fixed point with movement
 * paused, and turns scene fog off. Leaving the trigger releases movement; fog stays off.
 */
using UnityEngine;

public class portToMapCH4 : MonoBehaviour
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
            PlayerMovement.pauseMovement = true;
            player.transform.position = new Vector3(-247.76f, 4.02f, -710.02f);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            portPlayer = true;
            RenderSettings.fog = false;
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
