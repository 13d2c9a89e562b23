/*
 * Hold-to-refuel interaction. While the main camera is inside the trigger and the game is not
 * paused, holding E plays the pouring sound and raises fuelProgress by one per second on a slider.
 * At 10 it sets the static isFueled, shows the objective and swaps the car door objects. Entering
 * or leaving adjusts the shared interactIcon.showIcon count and the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class fuelTrigger : MonoBehaviour
{
    public bool interactable;
    public bool triggered;
    public AudioSource pouring;
    public static bool isFueled;

    public float fuelProgress;
    public Slider progress;
    public GameObject bar;

    public GameObject objective;
    public GameObject carDoor1;
    public GameObject carDoor2;

    public TMP_Text sub;
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        isFueled = false;
        pouring.Pause();
    }

    // Update is called once per frame
    void Update()
    {
        progress.value = fuelProgress;
        if (interactable == true && pause.isPaused == false)
        {
            if (Input.GetKey(KeyCode.E))
            {
                // A full fill takes about 10 seconds of held E; the 10.5 bound lets the last frame
                // cross 10 before the clamp below.
                if (fuelProgress < 10.5f) { pouring.UnPause(); fuelProgress += 1 * Time.deltaTime; }

                if (fuelProgress >= 10)
                {
                    fuelProgress = 10;

                    isFueled = true;
                    objective.SetActive(true);
                    carDoor1.SetActive(false); carDoor2.SetActive(true);
                    pouring.Stop();
                    
                }
            }
            else { pouring.Pause(); }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera") && !triggered)
        {
            interactIcon.showIcon++;
            interactable = true;
            bar.SetActive(true);
            sub.text = "";
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactable = false;
            interactIcon.showIcon--;
            bar.SetActive(false);
            pouring.Pause();
        }
    }
}
