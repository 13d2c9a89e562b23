/*
 * A melee weapon. A left click swings the pipe if neither the game nor movement is paused and the
 * shared 0.6 s cooldown has run out. 0.08 s later, a ray from the camera hits whatever is ahead. A
 * hit object gets a Cut call if it has a woodenPlank and an Attack call if it has an enemyAI; it
 * can get both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pipe : MonoBehaviour
{
    public float damage = 2f;
    /// <summary>
    /// Static, so every pipe instance shares one cooldown.
    /// </summary>
    public static float cooldownTimer;
    public Animator pipeAnim;
    public Animator camBob;

    public AudioSource swing;
    public Camera cam;

    void Start()
    {
        
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            attack();
        }

        if (cooldownTimer > 0)
        {
            cooldownTimer -= 1 * Time.deltaTime;
        }
    }

    public void attack()
    {
        if (pause.isPaused == false && cooldownTimer <= 0 && PlayerMovement.pauseMovement == false)
        {
            pipeAnim.SetTrigger("attack");
            cooldownTimer = 0.6f;
            swing.Play();
            camBob.SetTrigger("pipeSwing");
            StartCoroutine(Cut());
        }
    }

    IEnumerator Cut()
    {
        yield return new WaitForSeconds(.08f);

        RaycastHit hit;

        // The ray has no length limit or layer mask, so the first collider ahead at any distance
        // is the target.
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit))
        {
            Debug.Log(hit.transform.name);

            woodenPlank plank = hit.transform.GetComponent<woodenPlank>();
            if (plank != null)
            {
                plank.Cut();
            }

            enemyAI enemy = hit.transform.GetComponent<enemyAI>();
            if (enemy != null)
            {
                enemy.Attack(damage);
            }

        }
        StopCoroutine(Cut());
    }

}
