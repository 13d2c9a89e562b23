/*
 * Toggles a map overlay with the right mouse button, freezing player movement while the map is
 * open. The map is forced shut when the game pauses.
 */
using UnityEngine;

public class showmap : MonoBehaviour
{
    public float cooldown;
    public bool showing;

    public GameObject map;
    // Start is called before the first frame update
    void Start()
    {
        cooldown = 0;
        showing = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (cooldown > 0) {
            cooldown -= 1 * Time.deltaTime;
        }

        if (Input.GetMouseButtonDown(1) && PlayerMovement.onGround == true && pause.isPaused == false) {
            // Opening needs the player on the ground, the game unpaused and movement not already
            // frozen by another script.
            if (cooldown <= 0 && showing == false && PlayerMovement.pauseMovement == false) {
                showing = true;
                map.SetActive(true);
                
                PlayerMovement.pauseMovement = true;

                cooldown = 0.2f;
            }

            // Opening sets cooldown to 0.2, so this close branch, checked in the same frame,
            // cannot undo the open.
            if (cooldown <= 0 && showing == true ) {
                showing = false;
                map.SetActive(false);
                
                PlayerMovement.pauseMovement = false;

                cooldown = 0.2f;
            }
        }

        // Pausing closes the map and sets a longer 0.5 s cooldown before it can reopen.
        if (pause.isPaused == true && showing == true) {
            showing = false;
            map.SetActive(false);
                
            PlayerMovement.pauseMovement = false;

            cooldown = 0.5f;
        }
    }
}
