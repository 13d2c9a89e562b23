/*
 * Enemy that chases the player over the NavMesh, stops to attack when a "detection" trigger
 * touches it, and takes damage through Attack, which the axe's ray calls. Each frame, Update
 * checks for a complete path to the player and sets speed, animation and footstep volume. While
 * stop is set, it starts one timed attack that enables damageDealer for attacktime seconds. When
 * health drops to 0 or below, Kill swaps the model for a pushed ragdoll and adds one to the
 * "kills" count in PlayerPrefs. With triggerTension set, the enemy turns fightingTension's flag on
 * while alive and off once dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class enemyAI : MonoBehaviour
{
    public bool interactable;
    public bool dead;
    public bool stop;
    public bool attacking;
    public bool canReach;
    public Animator enemyAnim;
    public GameObject hitbox;
    public GameObject playerObj;
    public GameObject damageDealer;
    public GameObject gun;
    public GameObject model;
    public GameObject ragdoll;
    public AudioSource attacked;
    public AudioSource footsteps;
    public AudioSource hit1;
    public AudioSource hit2;
    public AudioSource startingScream;
    public NavMeshAgent ai;
    public Transform player;
    public Transform enemyLoc;
    public Rigidbody ragdollRigidbody;
    public float health;
    public float movementSpeed;
    /// <summary>
    /// Seconds of hit stun set by Attack; while this is above 0, Update doesn't restore
    /// movementSpeed.
    /// </summary>
    public float speedCooldown;
    public float stepVol;
    public int hitRNG;
    public float soundCounter;
    public float attacktime;
    public ParticleSystem bloodParticles;
    public bool triggerTension;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        bloodParticles.Stop();
        // Integer Range excludes 3, so 1 or 2 picks which hit sound plays next.
        hitRNG = Random.Range(1, 3);
        stop = false;
        dead = false;
        interactable = false;
        stepVol = 0;
        if(!PlayerPrefs.HasKey("kills"))
        {
            PlayerPrefs.SetInt("kills", 0);
        }
    }

    /// <summary>
    /// Queries from the destination's x and z at the agent's own height, so only horizontal
    /// position matters. Only a complete path counts, not a partial one.
    /// </summary>
    private bool IsPathReachable(Vector3 destination)
    {
        NavMeshPath path = new NavMeshPath();
        Vector3 detectPos = new Vector3(destination.x, ai.transform.position.y, destination.z);
        bool hasPath = ai.CalculatePath(detectPos, path);

        return hasPath && path.status == NavMeshPathStatus.PathComplete;
    }

    // Update is called once per frame
    void Update()
    {
        if(dead)
        {
            if(triggerTension)
            {
                fightingTension.tensionPlay = false;
            }
            hit1.Stop();
            hit2.Stop();
        }
        else
        {
            if(triggerTension)
            {
                fightingTension.tensionPlay = true;
            }
        }
        ai = this.GetComponent<NavMeshAgent>();
        if(IsPathReachable(player.position))
        {
            canReach = true;
        }
        else
        {
            canReach = false;
        }
        Vector3 playerPos = player.position;
        playerPos.y = enemyLoc.position.y;
        if(canReach)
        {
            if(attacking == false && dead == false)
            {
                if(speedCooldown <= 0) { ai.speed = movementSpeed; }
                enemyAnim.SetTrigger("walk");
            }
        }
        else if(dead == false)
        {
            // Only an enemy that raises tension turns it off while it can't reach the player.
            if(triggerTension) { fightingTension.tensionPlay = false; }
            ai.speed = 0;
            if(stepVol > 0)
            {
                // Footstep volume fades at 6 per second while idle or attacking and rises at 3 per
                // second while walking.
                stepVol -= 6 * Time.deltaTime;
            }
            enemyAnim.SetTrigger("idle");
            enemyLoc.LookAt(playerPos);
        } 
        soundCounter += 1f * Time.deltaTime;
        if(speedCooldown > 0)
        {
            speedCooldown -= 1f * Time.deltaTime;
        }

        footsteps.volume = stepVol;
        ai.destination = player.transform.position;

        // stop comes from the detection trigger. attacking blocks a new attack until attackingTime
        // clears it, so while the player stays in range one attack starts per attacktime seconds.
        if(stop == true && dead == false)
        {
            ai.speed = 0;
            if(attacking == false)
            {
                enemyLoc.LookAt(playerPos);
                enemyAnim.SetTrigger("attack");
                attacking = true;
                damageDealer.SetActive(true);
                StartCoroutine(attackingTime());
            }
            if(stepVol > 0)
            {
                stepVol -= 6 * Time.deltaTime;
            }

        }
        if(stop == false && dead == false && attacking == false)
        {
            if(speedCooldown <= 0 && canReach == true)
            {
                ai.speed = movementSpeed;
            }
            damageDealer.SetActive(false);
            if(stepVol < 1)
            {
                stepVol += 3 * Time.deltaTime;
            }
        }
    }

    public void Attack(float amount)
    {
        // Without the gun, a hit counts only while the camera is inside the enemy's trigger, and
        // it also stuns the enemy for 0.2 s. With the gun active, range isn't checked and there is
        // no stun.
        if(!gun.active && interactable && dead == false)
        {
            attacked.Play();
            bloodParticles.Play();
            health -= amount;
            startingScream.Stop();
            showBlood.blood = true;
            ai.speed = 0;
            speedCooldown = 0.2f;
            if(health <= 0f)
            {
                Kill();
            }
            // The hit sound plays even on the killing blow; later calls do nothing because dead is
            // set.
            if(hitRNG == 1)
            {
                hit1.Play();
                hitRNG = Random.Range(1, 3);
            }
            else
            {
                hit2.Play();
                hitRNG = Random.Range(1, 3);
            }
        }
        if(gun.active && dead == false)
        {
            bloodParticles.Play();
            attacked.Play();
            health -= amount;
            if(health <= 0f)
            {
                Kill();
            }
            if(hitRNG == 1)
            {
                hit1.Play();
                hitRNG = Random.Range(1, 3);
            }
            else
            {
                hit2.Play();
                hitRNG = Random.Range(1, 3);
            }
        }
    }
    private void Kill()
    {
        ai.speed = 0;
        interactable = false;
        dead = true;
        model.SetActive(false);
        ragdoll.SetActive(true);
        // Pushes the ragdoll along the enemy's backward direction.
        ragdollRigidbody.AddForce(-transform.forward*500f);
        damageDealer.SetActive(false);
        hitbox.SetActive(false);
        stepVol = 0;
        // Start creates the key at 0 if it is missing, and PlayerPrefs keeps the count across
        // scenes.
        PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills") + 1);
    } 

    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            interactable = true;
        }
        if(other.CompareTag("detection"))
        {
            stop = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("MainCamera"))
        {
            interactable = false;
        }
        if(other.CompareTag("detection"))
        {
            stop = false;
        }
    }

    IEnumerator attackingTime()
    {
        yield return new WaitForSeconds(attacktime);
        attacking = false;
        StopCoroutine(attackingTime());
    }
}
