/*
 * Switches the player's footstep sound by enabling one of four step objects. Floor zones write
 * their thisFloor label into the static floorID while the Player stands in them, and write "none"
 * on exit. Every instance's Update then maps grass, metal or water to its object and any other
 * value to basic steps.
 */
using UnityEngine;

public class changeFootsteps : MonoBehaviour
{
    public static string floorID;
    public string thisFloor;
    public GameObject grassSteps;
    public GameObject basicSteps;
    public GameObject metalSteps;
    public GameObject waterSteps;
    public bool startDisable;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // When startDisable is set, basic steps are shown from the start, before the first Update
        // picks the floor.
        if(startDisable)
        {
            basicSteps.SetActive(true);
            grassSteps.SetActive(false);
            metalSteps.SetActive(false);
            waterSteps.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(floorID == "grass")
        {
            basicSteps.SetActive(false);
            grassSteps.SetActive(true);
            metalSteps.SetActive(false);
            waterSteps.SetActive(false);
        }
        else if(floorID == "metal")
        {
            basicSteps.SetActive(false);
            grassSteps.SetActive(false);
            metalSteps.SetActive(true);
            waterSteps.SetActive(false);
        }
        else if(floorID == "water")
        {
            basicSteps.SetActive(false);
            grassSteps.SetActive(false);
            metalSteps.SetActive(false);
            waterSteps.SetActive(true);
        }
        else
        {
            basicSteps.SetActive(true);
            grassSteps.SetActive(false);
            metalSteps.SetActive(false);
            waterSteps.SetActive(false);
        }
    }
     private void OnTriggerStay(Collider other) 
     {
        if(other.CompareTag("Player"))
        {
            floorID = thisFloor;
        }
        
     }

     /// <summary>
     /// Leaving any zone resets the label to "none", so moving between overlapping zones relies on
     /// the next OnTriggerStay to restore the right label.
     /// </summary>
     private void OnTriggerExit(Collider other) 
     {
        if(other.CompareTag("Player"))
        {
            floorID = "none";
        }
     }
     
}
