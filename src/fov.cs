/*
 * Widens the camera field of view from 65 to 75 while sprinting with W held, and eases it back to
 * 65 otherwise, at 80 degrees per second.
 */
using UnityEngine;

public class fov : MonoBehaviour
{

    public Camera cam;

    float fovVal;
    public bool sprintFov;
    // Start is called before the first frame update
    void Start()
    {
        fovVal = 65;
        sprintFov = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerMovement.sprint == true && Input.GetKey(KeyCode.W))
        {
            sprintFov = true;
        }
        else
        {
            sprintFov = false;
        }

        cam.fieldOfView = fovVal;

        if (sprintFov == false)
        {
            if(fovVal < 65)
            {
                fovVal += 80 * Time.deltaTime;
            }

            // Steps of 80 * deltaTime can pass 65, so the value may flicker slightly around it
            // rather than settle exactly.
            if(fovVal > 65)
            {
                fovVal -= 80 * Time.deltaTime;
            }
            
        }
        else
        {
            if (fovVal < 75)
            {
                fovVal += 80 * Time.deltaTime;
            }
        }
    }
}
