/*
 * One-shot damage trigger: when the Player enters it, the shared health statics drop by damage,
 * the heal countdown restarts at 10, the camera shakes, and a hurt sound plus one of three random
 * variants play. It then disables its own object, so each trigger hits only once.
 */
using UnityEngine;

public class fallDamage : MonoBehaviour
{
    public Animator screenShake;
    public float damage;
    public float cooldown;

    public AudioSource hurt;
    public AudioSource h2;
    public AudioSource h3;
    public AudioSource h4;
    public int hurtRNG;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the upper bound, so hurtRNG is 2, 3 or 4, choosing h2, h3
        // or h4 for the next hit.
        hurtRNG = Random.Range(2, 5);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            DealDamage();
            hurt.Play();
            if (hurtRNG == 2)
            {
                h2.Play();
                hurtRNG = Random.Range(2, 5);
            }
            else
            {
                if (hurtRNG == 3)
                {
                    h3.Play();
                    hurtRNG = Random.Range(2, 5);
                }
                else
                {
                    h4.Play();
                    hurtRNG = Random.Range(2, 5);
                }
            }
            
        }
    }

    void DealDamage()
    {
        health.healTime = 10; //zivota mu dam do 10 sekund
        screenShake.SetTrigger("shake"); //odtresni kameru
        health.healthCount -= damage; //ubli mu zivota
        gameObject.SetActive(false);
    }
}
