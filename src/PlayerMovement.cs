/*
 * Drives a first-person character through a CharacterController each frame: it tests ground
 * contact with a sphere, applies horizontal input and its own gravity, eases speed toward targets
 * for walking, sprinting, crouching, stairs and falling, resizes the collider for crouching, and
 * picks hand and camera animation triggers. The static flags pauseMovement, onGround, crouch,
 * moving and sprint are shared with other scripts. Setting pauseMovement from elsewhere stops all
 * movement, gravity and jumping here; paperNote, pipe and the teleport scripts in this program do
 * that. Ground contact is read first in Update, so every later step in the frame uses this frame's
 * result.
 */
using UnityEngine;
using TMPro;


public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it to false.
    /// </summary>
    public static bool pauseMovement;
    public CharacterController controller;
    public float speed;
    public float gravity;
    /// <summary>
    /// Only the y component is ever written, so x and z stay zero and horizontal motion comes from
    /// move instead.
    /// </summary>
    Vector3 velocity;
    public Transform groundDetect;
    public Transform playerCam;
    public float groundDistance;
    /// <summary>
    /// Seconds left before another landing sound may play; Update counts it down.
    /// </summary>
    public float groundHitCooldown;
    public LayerMask groundMask;
    public float jumpHeight;
    /// <summary>
    /// Grace period after landing before vertical velocity snaps to -8; every airborne frame
    /// re-arms it to 0.05 s.
    /// </summary>
    public float velReset;
    public static bool onGround;
    public static bool crouch;
    public static bool moving;
    public static bool sprint;
    public Animator camBob;
    public Animator handBob;
    public Animator camAnim;
    public Animator screenShake;
    public AudioSource jump;
    public AudioSource groundHit;
    public AudioSource groundHitGrass;
    public AudioSource groundHitMetal;
    public AudioSource groundHitWater;
    /// <summary>
    /// Set at the end of Update and read by the next frame's Move, so the diagonal slowdown trails
    /// the keys by one frame.
    /// </summary>
    public bool strafeDetect;


    // Start is called before the first frame update
    void Start()
    {
        // A static field keeps its value when a scene is reloaded. Without this reset, a scene
        // left while movement was paused would start with the player frozen.
        pauseMovement = false;
    }

    // Update is called once per frame
    void Update()
    {
        // True when any collider on groundMask overlaps a sphere of radius groundDistance around
        // groundDetect.
        onGround = Physics.CheckSphere(groundDetect.position, groundDistance, groundMask);

        if (groundHitCooldown > 0)
        {
            groundHitCooldown -= 1 * Time.deltaTime;
        }

        //check if player is grounded to sync their movement with the ground surface and reset gravity
        if(onGround == true && velocity.y < -9.5f)
        {
            // A hard landing, falling faster than 9.5 units/s when contact is found, snaps
            // velocity to a steady -8 downward push instead of letting it keep growing.
            velocity.y = -8f;

            if(groundHitCooldown <= 0)
            {
                // The 0.5 s cooldown stops contact that flickers on and off from replaying the
                // landing sound.
                groundHitCooldown = .5f;
                // The surface clip is picked from the string changeFootsteps.floorID. Any value
                // other than metal, grass or water falls back to the default clip.
                if(changeFootsteps.floorID == "metal")
                {
                    groundHitMetal.Play();
                }
                else if (changeFootsteps.floorID == "grass")
                {
                    groundHitGrass.Play();
                }
                else if (changeFootsteps.floorID == "water")
                {
                    groundHitWater.Play();
                }
                else
                {
                    groundHit.Play();
                }
            }
        }

        // Softer landings skip the check above. Here velocity waits velReset seconds, 0.05 after
        // the last airborne frame, before it is also snapped to -8.
        if (onGround == true && velocity.y < 0)
        {
            if(velReset > 0)
            {
                velReset -= 1 * Time.deltaTime;
            }

            if (velReset <= 0)
            {
                velocity.y = -8f;
            }
        }

        //get directional movement
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");
        // Movement is relative to the player's facing; with both axes at 1 the vector is about
        // 1.41 long.
        Vector3 move = transform.right * x + transform.forward * z;

        if (pauseMovement == false)
        {
            if (strafeDetect == true)
            {
                // Dividing by 1.33 brings that diagonal length near 1 (1.41 / 1.33 ≈ 1.06), close
                // to straight-line speed.
                controller.Move(move * speed / 1.33f * Time.deltaTime);//move character with move (diagnols account for two directions)
            }
            else
            {
                controller.Move(move * speed * Time.deltaTime);//move character with move (diagnols account for two directions)
            }

            // A jump needs ground contact and both jumpBlocker flags clear.
            if (Input.GetKeyDown(KeyCode.Space) && onGround == true && jumpBlocker.block == false && jumpBlocker2.block == false)
            {
                // Launch speed follows v = sqrt(2 g h): jumpHeight 1 with gravity -9.81 gives
                // sqrt(19.62) ≈ 4.43. gravity must be negative, or Mathf.Sqrt receives a negative
                // value and returns NaN.
                velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);//Use a mathf function to calculate and declare jump height
                jump.Play();
            }

            // CharacterController.Move applies no gravity itself, so it is added here by hand.
            velocity.y += gravity * Time.deltaTime;//add gravity
            controller.Move(velocity * Time.deltaTime);// use character controller to move the player veritcally because of gravity

            // Sprint is refused in a hard fall (below -15), while crouching, or when
            // health.healthCount is 1 or less.
            if (Input.GetKey(KeyCode.LeftShift) && velocity.y > -15f && crouch == false && health.healthCount > 1)//check if left shift is pressed
            {
                if (speed < 10f && stamina.cantSprint == false && stairTrigger.onStairs == false)//if player can sprint and isn't moving down stairs (due to it being finicky)
                {
                    // Speed rises at 12 units/s²; from walking speed 6 to the cap of 10 takes
                    // about 0.33 s.
                    speed += 12f * Time.deltaTime;
                }
                if (speed > 10f && stairTrigger.onStairs == false)
                {
                    speed = 10f;
                }
                // On stairs the cap is 3, even with shift held.
                if(speed > 3f && stairTrigger.onStairs == true)
                {
                    speed = 3f;
                }

                // sprint turns true only while a movement key is held, so standing still with
                // shift does not count as sprinting.
                if (stamina.cantSprint == false)
                {
                    if (moving == true && stairTrigger.onStairs == false)
                    {
                        sprint = true;
                    }
                    else
                    {
                        sprint = false;
                    }
                }
                else
                {
                    // With stamina spent, speed drops back toward 6 at 12/s and rises toward it at
                    // 5/s, or falls toward 3 on stairs. Both checks run in the same frame, so
                    // speed hovers within one frame's step of 6 rather than landing on it exactly.
                    sprint = false;
                    if (stairTrigger.onStairs == false)
                    {
                        if (speed > 6f)
                        {
                            speed -= 12f * Time.deltaTime;
                        }
                        if (speed < 6f)
                        {
                            speed += 5f * Time.deltaTime;
                        }
                    }
                    else
                    {
                        if (speed > 3f)
                        {
                            speed -= 24f * Time.deltaTime;
                        }
                        if (speed < 3f)
                        {
                            speed = 3f;
                        }
                    }
                }
            }
            else
            {
                // Without shift, the target is 2.5 when crouched, 6 on flat ground and 3 on
                // stairs. The crouch and stairs targets are reached at 24/s and then clamped.
                if (crouch == true)
                {
                    if (speed > 2.5f)
                    {
                        speed -= 24f * Time.deltaTime;
                    }
                    if (speed < 2.5f)
                    {
                        speed = 2.5f;
                    }
                }
                else if (stairTrigger.onStairs == false)
                {
                    if (speed > 6f)
                    {
                        speed -= 12f * Time.deltaTime;
                    }
                    if (speed < 6f)
                    {
                        speed += 5f * Time.deltaTime;
                    }
                }
                else
                {
                    if (speed > 3f)
                    {
                        speed -= 24f * Time.deltaTime;
                    }
                    if (speed < 3f)
                    {
                        speed = 3f;
                    }
                }
                sprint = false;
            }

            //check if player is falling so they return to normal speed after landing
            if(onGround == false && velocity.y < -2.5f)
            {
                // Speed falls toward 4 at 8 units/s², so a sprint at 10 needs 0.75 s of falling to
                // get there.
                if (speed > 4)
                {
                    speed -= 8f * Time.deltaTime;
                }
                if (speed < 4)
                {
                    speed = 4;
                }
            }

            // && binds tighter than ||, so LeftControl crouches whether or not the player is
            // sprinting, while C crouches only when not sprinting.
            if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.C) && sprint == false)//check if left ctrl is pressed
            {
                if (pauseMovement == false)
                {
                    crouch = true;
                    camBob.SetTrigger("crouch");
                    camBob.ResetTrigger("idle");
                    // The crouched collider is 1.7 high, centred at -1, so its bottom sits at
                    // -1.85. The standing collider is 3.62 high, centred at 0, with its bottom at
                    // -1.81. The feet stay nearly in place while the top drops.
                    controller.height = 1.7f;
                    controller.center = new Vector3(0f, -1f, 0f);
                }
                else
                {
                    crouch = false;
                    camBob.SetTrigger("idle");
                    camBob.ResetTrigger("crouch");
                    controller.height = 3.62f;
                    controller.center = new Vector3(0f, 0f, 0f);
                }
            }
            else if (jumpBlocker.block == false)
            {
                // Standing back up waits while jumpBlocker.block is set, so the collider stays
                // short until it clears.
                crouch = false;
                camBob.SetTrigger("idle");
                camBob.ResetTrigger("crouch");
                controller.height = 3.62f;
                controller.center = new Vector3(0f, 0f, 0f);
            }

            // moving comes from the raw WASD keys, not the smoothed axes, so it turns false the
            // moment the keys are released.
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
            {
                moving = true;
            }
            else
            {
                moving = false;
            }

            if (onGround == true)
            {
                if (moving == true)
                {
                    // 6.5 lies above walking speed 6 and below the sprint cap of 10, so the run
                    // animation starts only partway into a sprint ramp.
                    if (speed > 6.5f)
                    {
                        // Each branch sets one trigger and resets the others, so no stale trigger
                        // fires after the state changes.
                        handBob.ResetTrigger("idle");
                        handBob.ResetTrigger("walk");
                        handBob.SetTrigger("run");
                        handBob.ResetTrigger("air");
                        handBob.speed = 1f;

                        camAnim.SetTrigger("run");
                    }
                    else
                    {
                        handBob.ResetTrigger("idle");
                        handBob.SetTrigger("walk");
                        handBob.ResetTrigger("run");
                        handBob.ResetTrigger("air");

                        camAnim.SetTrigger("walk");
                        if (crouch == true)
                        {
                            // Hand bob plays at 0.8 speed while crouch-walking.
                            handBob.speed = .8f;
                        }
                        else
                        {
                            handBob.speed = 1f;
                        }
                    }
                }
                else
                {
                    handBob.SetTrigger("idle");
                    handBob.ResetTrigger("walk");
                    handBob.ResetTrigger("run");
                    handBob.ResetTrigger("air");

                    camAnim.SetTrigger("idle");
                    handBob.speed = 1f;
                }
            }
            else
            {
                // In the air only the air trigger changes; handBob.speed keeps the value from the
                // last grounded branch.
                handBob.ResetTrigger("idle");
                handBob.ResetTrigger("walk");
                handBob.ResetTrigger("run");
                handBob.SetTrigger("air");
            }

            if(onGround == false)
            {
                // Re-armed on every airborne frame, so the landing grace period always starts
                // full.
                velReset = .05f;
            }
        }
        if(pauseMovement == true)
        {
            // While paused, the idle triggers are set every frame so the hands and camera stop
            // bobbing.
            handBob.SetTrigger("idle");
            camAnim.SetTrigger("idle");
        }

        //Check if player is moving diagonally so they don't move faster than usual when doing that
        if(Input.GetKey(KeyCode.W))
        {
            // A diagonal is W or S held together with A or D; a single key, or A with D alone, is
            // not a diagonal.
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.A))
            {
                strafeDetect = true;
            }
            else
            {
                strafeDetect = false;
            }
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.A))
            {
                strafeDetect = true;
            }
            else
            {
                strafeDetect = false;
            }
        }
        else
        {
            strafeDetect = false;
        }
    }
}
