using UnityEngine;

/// <summary>
/// Same as getDamage, except the cooldown is static and shared by every instance.
/// </summary>
public class getDamageLocal : MonoBehaviour
{
    public Animator screenShake;
    public float damage;
    public float cooldown;
    /// <summary>
    /// Shared across instances, so a hit from any one blocks all the others until it runs out.
    /// </summary>
    public static float damageCooldown;
    static int cooldownFrame;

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
        // Every instance runs this Update; the shared cooldown drains only once a frame.
        if(damageCooldown > -0.01 && cooldownFrame != Time.frameCount) { damageCooldown -= 1 * Time.deltaTime; cooldownFrame = Time.frameCount; }
    }

    private void OnTriggerStay(Collider other)
    {
        // No damage while doorPort.traveling is not 0.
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
            // The length of the cooldown comes from whichever instance dealt the last hit.
            damageCooldown = cooldown;
        }
    }

    void DealDamage()
    {
        // Each hit resets the heal timer to 10 seconds.
        health.healTime = 10; //zivota mu dam do 10 sekund
        screenShake.SetTrigger("shake"); //odtresni kameru
        health.healthCount -= damage; //ubli mu zivota

    }
}
