using UnityEngine;

/// <summary>
/// One-shot zone that plays a tutorial animation and hides the previous tutorial.
/// </summary>
public class tutorial : MonoBehaviour
{
    public bool triggered;
    public Animator tuto;
    public GameObject tutoPrev; 
    // Start is called before the first frame update
    void Start()
    {
        triggered = false;    
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter (Collider other) {
        if (other.CompareTag("Player")) {
            if (triggered == false) {
                tuto.SetTrigger("show");

                // Hiding the earlier tutorial keeps only one on screen.
                tutoPrev.SetActive(false);

                triggered = true;
            }
        }
    }
}
