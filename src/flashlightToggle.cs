/*
 * Flashlight switch whose state lives in the saved key flashlightToggle, so it carries between
 * scenes. Each frame both lights follow that key. Right mouse or F flips it unless the game or
 * player movement is paused.
 */
using UnityEngine;

public class flashlightToggle : MonoBehaviour
{
    public bool isOn;
    public static bool isFlOn;
    public float cooldown;

    public AudioSource click1;
    public AudioSource click2;

    public GameObject light;
    public GameObject light2;

    // Start is called before the first frame update
    void Start()
    {
        isOn = false;
        cooldown = 0;
        if (!PlayerPrefs.HasKey("flashlightToggle"))
        {
            PlayerPrefs.SetInt("flashlightToggle", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A cooldown of 0.5 drains at 3 per second, so toggles are at least about 0.17 s apart.
        if (cooldown > 0) { cooldown -= 3 * Time.deltaTime; } //cooldown

        if (PlayerPrefs.GetInt("flashlightToggle") == 1) { light.SetActive(true); light2.SetActive(true); } else { light.SetActive(false); light2.SetActive(false); }

        if ((Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.F)) && pause.isPaused == false && PlayerMovement.pauseMovement == false)
        {

            if(PlayerPrefs.GetInt("flashlightToggle") == 1 && cooldown <= 0)
            {
                PlayerPrefs.SetInt("flashlightToggle", 0);
                isFlOn = false;
                cooldown = 0.5f;
                click2.Play();
            }
            // This runs right after the off branch in the same frame; the cooldown just set there
            // keeps it from switching the light straight back on.
            if (PlayerPrefs.GetInt("flashlightToggle") == 0 && cooldown <= 0)
            {
                PlayerPrefs.SetInt("flashlightToggle", 1);
                isFlOn = true;
                cooldown = 0.5f;
                click1.Play();
            }
        }

    }
}
