/*
 * When the player enters, it stores saveID in PlayerPrefs under "saveID", plays the autosave
 * animation, and moves itself far away so it fires once.
 */
using UnityEngine;

public class saveTrigger : MonoBehaviour
{
    public string saveID;
    public Transform player;
    public Animator autosave;

    private void Awake()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.transform.position = new Vector3(9999, 9999, 9999);
            autosave.SetTrigger("saving");
            PlayerPrefs.SetString("saveID", saveID);
        }
    }
}
