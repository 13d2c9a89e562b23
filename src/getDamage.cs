/*
 * Repeating damage zone. While the Player stays inside and doorPort.traveling is 0, it lowers the
 * shared health count, restarts the heal countdown, shakes the camera and plays a hurt sound with
 * one of three random variants. It then waits cooldown seconds before it can hit again.
 */
using UnityEngine;

public class getDamage : MonoBehaviour
{
    public Animator screenShake;
    public float damage;
    public float cooldown;
    public float damageCooldown;

    public AudioSource hurt;
    public AudioSource h2;
    public AudioSource h3;
    public AudioSource h4;
    public int hurtRNG;
    // Start is called before the first frame update
    void Start()
    {
        hurtRNG = Random.Range(2, 5);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer drains one per second and stops just below zero; with cooldown 1, a player
        // standing inside is hit about once a second.
        if(damageCooldown > -0.01 ) { damageCooldown -= 1 * Time.deltaTime; }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player") && damageCooldown <= 0 && doorPort.traveling == 0)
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
            damageCooldown = cooldown;
        }
    }

    void DealDamage()
    {
        health.healTime = 10; //zivota mu dam do 10 sekund
        screenShake.SetTrigger("shake"); //odtresni kameru
        health.healthCount -= damage; //ubli mu zivota

    }
}
