/*
 * The first time the player enters, it plays a sound, copies objText into the objective label and
 * fires the "show" animation; triggered keeps this from repeating.
 */
using UnityEngine;
using TMPro;
public class newObjective : MonoBehaviour
{
    public bool triggered;
    public Animator newObj;
    public TMP_Text objective;
    public TMP_Text objText;
    public AudioSource sound;

    private void Start()
    {
        triggered = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && triggered == false)
        {
            sound.Play();
            objective.text = objText.text;
            newObj.SetTrigger("show");
            triggered = true;
        }
    }
}
