/*
 * Runs a timed car chase in which A and D steer the player's car sideways. Update turns input into
 * direction, drives three animators with matching triggers, moves the car and applies barrier and
 * obstacle damage. spawning runs the level timeline from Start: it spawns enemyT3 cars for 40 s,
 * then plays the target car's escape and loads "konec". If carHealth reaches 0 first, death plays
 * the crash and loads "nehoda". Health starts at 10 and is shown on healthSlider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class driving : MonoBehaviour
{
    public Animator wheelAnim;
    public Animator camAnim;
    public Animator carAnim;
    public Animator carShake;
    public Animator carTutorial;
    public Animator pixelScreen;
    /// <summary>
    /// One of "left", "right" or "center", rebuilt from input every frame while canMove is set.
    /// </summary>
    public string direction;
    public AudioSource carDoorScreech;
    public AudioSource carHit;
    public AudioSource carCrash;
    public AudioSource carAmb;
    public AudioSource music;
    public AudioSource driveoff;
    public AudioSource impactSound;
    public float stereoPanScreech;
    public float targetCarSpeed;
    public bool hitSoundTriggered;
    public bool canSpawn;
    public bool driveAway;
    public bool canMove;
    public bool musicFadeOut;
    public float carHealth;
    public Slider healthSlider;
    public GameObject targetCar;
    public GameObject enemyT3;
    public GameObject pauseBlocker;
    public GameObject blackbars;
    public GameObject lastObst;
    public Transform spawnerLeft;
    public float spawnTime;
    public float timer;
    public float musicVol;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        direction = "center";
        carDoorScreech.Pause();
        hitSoundTriggered = false;
        canSpawn = false;
        carHealth = 10f;
        carTutorial.SetTrigger("show");
        targetCarSpeed = 0f;
        StartCoroutine(spawning());
        // Float Range, so the first gap before a spawn is between 0.5 and 2 s; a new gap is drawn
        // after each spawn.
        spawnTime = Random.Range(0.5f, 2f);
        canMove = true;
        musicFadeOut = false;
        musicVol = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Volume starts at 0.5 and, once musicFadeOut is set, drops by 0.5 per second, reaching 0
        // after one second.
        music.volume = musicVol;
        if(musicFadeOut)
        {
            musicVol -= 0.5f * Time.deltaTime;
        }
        if(canSpawn)
        {
            // While cars are spawning, the target car creeps forward at 0.25 units per second in
            // its own space.
            targetCar.transform.Translate(Vector3.forward * 0.25f * Time.deltaTime);
            timer += 1f * Time.deltaTime;
            if(timer >= spawnTime)
            {
                Instantiate(enemyT3, spawnerLeft.transform.position, Quaternion.identity);
                timer = 0;
                spawnTime = Random.Range(0.5f, 2f);
            }
        }
        if(driveAway)
        {
            // Speed grows by 4 per second, so after 2 s the target car moves backward along its
            // local forward axis at 8 units per second.
            targetCarSpeed += 4 * Time.deltaTime;
            targetCar.transform.Translate(Vector3.forward * -targetCarSpeed * Time.deltaTime);
        }
        carDoorScreech.panStereo = stereoPanScreech;
        healthSlider.value = carHealth;
        if(canMove)
        {
            if(Input.GetKey(KeyCode.A))
            {
                direction = "left";
            }
            else if(Input.GetKey(KeyCode.D))
            {
                direction = "right";
            }
            else
            {
                direction = "center";
            }
            // Holding both keys overrides the A-first choice above and gives center.
            if(Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
            {
                direction = "center";
            }

            // Each animator gets the new direction's trigger and has the other two reset, so no
            // stale trigger fires a later transition.
            if(direction == "center")
            {
                wheelAnim.SetTrigger("center");
                wheelAnim.ResetTrigger("left");
                wheelAnim.ResetTrigger("right");
                camAnim.SetTrigger("center");
                camAnim.ResetTrigger("left");
                camAnim.ResetTrigger("right");
                carAnim.SetTrigger("center");
                carAnim.ResetTrigger("left");
                carAnim.ResetTrigger("right");
                carShake.SetTrigger("shakeNormal");
                carDoorScreech.Pause();
                hitSoundTriggered = false;
            }
            if(direction == "left")
            {
                // Steering into a blocked side keeps the car centred and unmoved, shakes it harder
                // and plays the screech panned toward that side.
                if(carSideBarriers.blockLeft == true)
                {
                    wheelAnim.SetTrigger("center");
                    wheelAnim.ResetTrigger("left");
                    wheelAnim.ResetTrigger("right");
                    camAnim.SetTrigger("center");
                    camAnim.ResetTrigger("left");
                    camAnim.ResetTrigger("right");
                    carAnim.SetTrigger("center");
                    carAnim.ResetTrigger("left");
                    carAnim.ResetTrigger("right");
                    carShake.SetTrigger("shakeStronger");
                    carDoorScreech.UnPause();
                    stereoPanScreech = -0.6f;
                    // The steady scrape costs 0.005 per frame and isn't scaled by deltaTime. The
                    // first frame of contact also costs 0.5 and plays one hit sound; this is
                    // re-armed once the car steers freely or straightens.
                    carHealth -= 0.005f;
                    if(hitSoundTriggered == false)
                    {
                        hitSoundTriggered = true;
                        carHit.Play();
                        carHealth -= 0.5f;
                    }
                }
                else
                {
                    wheelAnim.SetTrigger("left");
                    wheelAnim.ResetTrigger("center");
                    wheelAnim.ResetTrigger("right");
                    camAnim.SetTrigger("left");
                    camAnim.ResetTrigger("center");
                    camAnim.ResetTrigger("right");
                    carAnim.SetTrigger("left");
                    carAnim.ResetTrigger("center");
                    carAnim.ResetTrigger("right");
                    carShake.SetTrigger("shakeNormal");
                    carDoorScreech.Pause();
                    hitSoundTriggered = false;
                    // Free steering moves the car along its local x axis at 20 units per second.
                    transform.Translate(Vector3.right * 20f * Time.deltaTime);
                }
            }
            if(direction == "right")
            {
                if(carSideBarriers.blockRight == true)
                {
                    wheelAnim.SetTrigger("center");
                    wheelAnim.ResetTrigger("left");
                    wheelAnim.ResetTrigger("right");
                    camAnim.SetTrigger("center");
                    camAnim.ResetTrigger("left");
                    camAnim.ResetTrigger("right");
                    carAnim.SetTrigger("center");
                    carAnim.ResetTrigger("left");
                    carAnim.ResetTrigger("right");
                    carShake.SetTrigger("shakeStronger");
                    carDoorScreech.UnPause();
                    stereoPanScreech = 0.6f;
                    carHealth -= 0.005f;
                    if(hitSoundTriggered == false)
                    {
                        hitSoundTriggered = true;
                        carHit.Play();
                        carHealth -= 0.5f;
                    }
                }
                else
                {
                    wheelAnim.SetTrigger("right");
                    wheelAnim.ResetTrigger("left");
                    wheelAnim.ResetTrigger("center");
                    camAnim.SetTrigger("right");
                    camAnim.ResetTrigger("left");
                    camAnim.ResetTrigger("center");
                    carAnim.SetTrigger("right");
                    carAnim.ResetTrigger("left");
                    carAnim.ResetTrigger("center");
                    carShake.SetTrigger("shakeNormal");
                    carDoorScreech.Pause();
                    hitSoundTriggered = false;
                    transform.Translate(Vector3.left * 20f * Time.deltaTime);
                }
            }
        }
        // carObstacle raises this flag on contact. It is consumed here for one 1.5 hit and
        // cleared, so each obstacle deals its damage once.
        if(carObstacle.roadObst == true)
        {
            carHealth -= 1.5f;
            carHit.Play();
            pixelScreen.SetTrigger("shake");
            carObstacle.roadObst = false;
        }

        if(carHealth <= 0)
        {
            // Setting health far above zero stops this branch from starting death again on the
            // next frame.
            carHealth = 999f;
            StartCoroutine(death());
        }
    }

    /// <summary>
    /// Timeline from Start: 5 s wait, then 40 s of spawning. Next comes the escape, with health
    /// raised to 999 so the player can't die, then 9 s, the music fade and 2.5 s. The last obstacle
    /// is shown and the target car hidden, then 1.5 s, instant black with input off, 1.5 s,
    /// ambience stops, 5 s and the scene load: 64.5 s in all.
    /// </summary>
    IEnumerator spawning()
    {
        yield return new WaitForSeconds(5f);
        canSpawn = true;
        yield return new WaitForSeconds(40f);
        canSpawn = false;
        driveAway = true;
        driveoff.Play();
        pauseBlocker.SetActive(true);
        blackbars.SetActive(true);
        carHealth = 999f;
        yield return new WaitForSeconds(9f);
        musicFadeOut = true;
        yield return new WaitForSeconds(2.5f);
        lastObst.SetActive(true);
        targetCar.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        blackscreen.fading = "instantIn";
        canMove = false;
        carDoorScreech.Stop();
        yield return new WaitForSeconds(1.5f);
        carAmb.Stop();
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("konec");
    }

    /// <summary>
    /// Input stops and the screen turns black at once, then the crash scene loads after 4 s.
    /// </summary>
    IEnumerator death()
    {
        pauseBlocker.SetActive(true);
        canMove = false;
        carCrash.Play();
        music.Stop();
        blackscreen.fading = "instantIn";
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene("nehoda");
    }
}
