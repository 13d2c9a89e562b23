/*
 * Mouse look for a seated view that pitches this object and turns playerBody, with each angle kept
 * as a running total, clamped, and skipped while PlayerMovement.pauseMovement is set. Sensitivity
 * works as in MouseLook, sharing the SensValue key and the static mouseSensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseLookCar : MonoBehaviour
{
    public float Sensitivity;
    public static float mouseSensitivity;
    public Transform playerBody;
    /// <summary>
    /// Yaw limits in degrees, applied in Update. The range is uneven: 75 degrees one way and 55 the
    /// other.
    /// </summary>
    private float maxY = 55.0f;
    private float minY = -75.0f;

    float xRotation = 0;
    float yRotation = 0;

    public Slider SensSlider;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        Cursor.visible = false;
    }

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
            mouseSensitivity = SensSlider.value * Sensitivity;

            //Get mouse input only if not paused
            float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
            float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

            xRotation -= mouseY;
            yRotation += mouseX;

            //Clamp rotations to angle boundaries
            xRotation = Mathf.Clamp(xRotation, -15, 25);
            // Unlike MouseLook, yaw is stored as a total and set as an absolute local rotation,
            // which is what lets it be clamped. Example: yRotation 50 plus a mouseX of 10 clamps
            // to 55.
            yRotation = Mathf.Clamp(yRotation, minY, maxY);

            transform.localRotation = Quaternion.Euler(xRotation, 0, 0);
            playerBody.localRotation = Quaternion.Euler(0, yRotation, 0);
        }
    }
}
