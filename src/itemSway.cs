/*
 * Sways the held item against mouse motion. Raw mouse deltas, scaled by 0.01 and MouseLook
 * sensitivity, become small pitch and yaw angles. The local rotation slerps toward them each frame
 * and eases back when the mouse stops.
 */
using UnityEngine;

public class itemSway : MonoBehaviour
{
    [SerializeField] float smooth;
    [SerializeField] float swayMultiplier;

    void Awake()
    {
        swayMultiplier = 0.01f;
    }

    void Update()
    {
        float mouseX = Input.GetAxisRaw("Mouse X") * swayMultiplier * MouseLook.mouseSensitivity;
        float mouseY = Input.GetAxisRaw("Mouse Y") * swayMultiplier * MouseLook.mouseSensitivity;

        Quaternion rotationX = Quaternion.AngleAxis(-mouseY, Vector3.left);
        Quaternion rotationY = Quaternion.AngleAxis(mouseX, Vector3.down);

        Quaternion targetRotation = rotationX * rotationY;

        transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, smooth * Time.deltaTime);
    }
}
