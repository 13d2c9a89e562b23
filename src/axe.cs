/*
 * Melee swing for the player. A left click starts a swing when the game isn't paused, player
 * movement isn't frozen and the cooldown has run out. Each swing plays the axe and camera
 * animations and one of three voice clips picked at random. After a short delay it casts a ray
 * from the camera that cuts a woodenPlank or damages an enemyAI it hits. The cooldown is static,
 * so all axe instances share one timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class axe : MonoBehaviour
{
    /// <summary>
    /// Seconds left before the next swing is allowed; attack sets it to 1 and Update counts it
    /// down.
    /// </summary>
    public static float cooldownTimer;
    public Animator axeAnim;
    public Animator camBob;
    public int randomSwing;
    public AudioSource swing;
    public AudioSource swingVoice1;
    public AudioSource swingVoice2;
    public AudioSource swingVoice3;
    public float damage = 3f;
    public Camera cam;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // Integer Random.Range excludes the upper bound, so this picks 1, 2 or 3, one value per
        // voice clip.
        randomSwing = Random.Range(1, 4);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            attack();
        }    

        if(cooldownTimer > 0)
        {
            cooldownTimer -= 1f * Time.deltaTime;
        }
    }

    /// <summary>
    /// attack is public, so other code can request a swing, but it does nothing unless all three
    /// checks below pass.
    /// </summary>
    public void attack()
    {
        if(pause.isPaused == false)
        {
            if(cooldownTimer <= 0)
            {
                if(PlayerMovement.pauseMovement == false)
                {
                    axeAnim.SetTrigger("attack");
                    cooldownTimer = 1;
                    swing.Play();
                    if(randomSwing == 1)
                    {
                        swingVoice1.Play();
                    }
                    else if(randomSwing == 2)
                    {
                        swingVoice2.Play();
                    }
                    else
                    {
                        swingVoice3.Play();
                    }
                    // The next voice is drawn after every swing, so the same clip can play twice
                    // in a row.
                    randomSwing = Random.Range(1, 4);
                    camBob.SetTrigger("axeSwing");
                     StartCoroutine(Cut());
                }
            }
        }
    }

    IEnumerator Cut()
    {
        // The delay lets the blade reach the target in the animation before the hit is checked.
        // The ray has no length limit, so range is left to the object hit; enemyAI.Attack, for
        // example, checks its own interactable flag.
        yield return new WaitForSeconds(0.08f);
        RaycastHit hit;
        if(Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            Debug.Log(hit.transform.name);
            woodenPlank plank = hit.transform.GetComponent<woodenPlank>();
            if(plank != null)
            {
                plank.Cut();
            }
            enemyAI enemy = hit.transform.GetComponent<enemyAI>();
            if(enemy != null)
            {
                enemy.Attack(damage);
            }
        }
        StopCoroutine(Cut());
    }
}
