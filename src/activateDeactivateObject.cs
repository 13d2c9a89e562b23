using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns one object on or off when the player walks into this trigger, either once or on every
/// entry.
/// </summary>
public class activateDeactivateObject : MonoBehaviour
{
    public GameObject obj;
    public bool activate;
    public bool triggered;
    public bool continuous;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.CompareTag("Player") && !triggered)
        {
            // With continuous set, triggered stays false, so every later entry repeats the toggle.
            if(continuous == false)
            {
                triggered = true;
            }
            if(activate)
            {
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
        }
    }
}
