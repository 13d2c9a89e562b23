/*
 * Rotates a first-person view from mouse movement, pitching this object and turning playerBody,
 * and skips all of it while PlayerMovement.pauseMovement is set. The slider value is saved under
 * the SensValue key, which MouseLookCar also reads and writes, and both classes write the static
 * mouseSensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseLook : MonoBehaviour
{
    public float Sensitivity;
    public static float mouseSensitivity;
    public Transform playerBody;

    float xRotation = 0;

    public Slider SensSlider;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        Cursor.visible = false;
    }

    /// <summary>
    /// Awake runs before Start. On first launch it seeds 1.5, so the slider starts there rather
    /// than at the PlayerPrefs default of 0.
    /// </summary>
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("SensValue"))
        {
            PlayerPrefs.SetFloat("SensValue", 1.5f);
        }

        LoadSens();
    }

    public void SaveSens()
    {
        float value = SensSlider.value;
        PlayerPrefs.SetFloat("SensValue", value);

        LoadSens();
    }

    private void LoadSens()
    {
        float value = PlayerPrefs.GetFloat("SensValue");
        SensSlider.value = value;
        mouseSensitivity = value;
    }

    // Update is called once per frame
    void Update()
    {
        if (!PlayerMovement.pauseMovement)
        {

            // Example: slider 1.5 and Sensitivity 100 give 150, so a Mouse Y of 0.2 over a 0.016 s
            // frame pitches 0.48 degrees.
            mouseSensitivity = SensSlider.value * Sensitivity;

            //get mouse input
            float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
            float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

            xRotation -= mouseY;
            // Clamped to plus or minus 90 so the view stops at straight up or straight down
            // instead of flipping over.
            xRotation = Mathf.Clamp(xRotation, -90f, 90f);

            transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
            playerBody.Rotate(Vector3.up * mouseX);
        }
    }
}
