/*
 * Marks the player as pressed against the left or right road edge, for driving to read. Each
 * barrier sets its static flag while the Player stays in its trigger and clears it on exit; side 0
 * drives blockLeft and side 1 blockRight, and Start resets both.
 */
using UnityEngine;

public class carSideBarriers : MonoBehaviour
{
    public int side;
    public static bool blockLeft;
    public static bool blockRight;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        blockLeft = false;
        blockRight = false;
    }

    private void OnTriggerStay(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            if(side == 0)
            {
                blockLeft = true;
            }
            if(side == 1)
            {
                blockRight = true;
            }
        }
    }

    private void OnTriggerExit(Collider other) 
    {
        if(other.CompareTag("Player"))
        {
            if(side == 0)
            {
                blockLeft = false;
            }
            if(side == 1)
            {
                blockRight = false;
            }
        }
    }
}
