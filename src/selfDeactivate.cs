using UnityEngine;

public class selfDeactivate : MonoBehaviour
{
    /// <summary>
    /// Seconds left before this object hides itself; counts down in scaled time, so it freezes when
    /// Time.timeScale is 0.
    /// </summary>
    public float countdown;
    public float setCount;

    // Start is called before the first frame update
    void Start()
    {
        countdown = setCount;
    }

    // Update is called once per frame
    void Update()
    {
        countdown -= 1 * Time.deltaTime;

        if (countdown <= 0) {
            // Reset before deactivating so the next activation starts a full countdown again.
            countdown = setCount;
            gameObject.SetActive(false);
        }
    }
}
