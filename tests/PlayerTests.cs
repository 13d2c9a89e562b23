/*
 * Checks the first-person player scripts against a player placed at x 5 by Rig, with trigger zones
 * dropped onto it at (5, 1, 0) by Around. Keys are held with Engine.Press and Release or tapped,
 * and time advances with Frames. The asserts read position, speed, controller shape, animator
 * bools, audio and statics shared between scripts, such as PlayerMovement.sprint, crouch and
 * pauseMovement, health.healthCount, stamina.cantSprint and changeFootsteps.floorID. Several tests
 * set healthCount to 5 first, because in the sprint test sprinting does not start until then.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    static PlayerMovement Rig(float y = 0) => Player(new Vector3(5, y, 0));

    static T Around<T>() where T : MonoBehaviour, new() => Zone<T>(new Vector3(5, 1, 0));

    static float Z(PlayerMovement p) => p.transform.position.z;

    static bool Jumps(PlayerMovement p)
    {
        // Stopping the sound first makes isPlaying report only this tap.
        p.jump.Stop();
        Tap(KeyCode.Space);
        return p.jump.isPlaying;
    }

    [Fact]
    public void WalkMovesBySpeedSlowerAtAnAngleFallsToTheFloorAndStopsWhilePaused()
    {
        PlayerMovement p = Rig();
        Engine.Press(KeyCode.W);
        Frames(1);
        // Holding W for one second moves the player 6 units along z.
        Assert.Equal(6, Z(p), 2);
        Engine.Press(KeyCode.D);
        Frame();
        float z = Z(p);
        Frames(1);
        // With D also held, forward progress per second drops to 6 / 1.33, about 4.51.
        Assert.Equal(6 / 1.33f, Z(p) - z, 2);
        Engine.Release(KeyCode.D);
        p.transform.position = new Vector3(5, 5, 0);
        Frames(1);
        Assert.True(PlayerMovement.onGround);
        // Dropped from y 5, the player settles at the standing height of 1.81 and reports
        // onGround.
        Assert.Equal(1.81f, p.transform.position.y, 3);
        PlayerMovement.pauseMovement = true;
        z = Z(p);
        Frame();
        // With pauseMovement set, a frame moves nothing and both animators go idle.
        Assert.Equal(z, Z(p));
        Assert.True(p.handBob.GetBool("idle"));
        Assert.True(p.camAnim.GetBool("idle"));
    }

    [Fact]
    public void SprintRaisesSpeedToTenButNotOnStairsCrouchedHurtOrTiredAndReleaseReturnsToSix()
    {
        PlayerMovement p = Rig();
        Engine.Press(KeyCode.W);
        Engine.Press(KeyCode.LeftShift);
        Frames(0.2f);
        // Speed stays 6 until healthCount is 5. Then it climbs 2.4 in 0.2 seconds, from 6 to 8.4,
        // and caps at 10, which the next 0.2 seconds would otherwise pass.
        Assert.Equal(6, p.speed);
        health.healthCount = 5;
        Frames(0.2f);
        Assert.Equal(8.4f, p.speed, 1);
        Assert.True(PlayerMovement.sprint);
        Frames(0.2f);
        Assert.Equal(10, p.speed);
        Engine.Press(KeyCode.LeftControl);
        Frames(0.05f);
        // Crouching, cantSprint and a stairTrigger each stop sprinting. The stair holds speed at
        // 3, and leaving it returns speed to 10 while Shift is held.
        Assert.False(PlayerMovement.sprint);
        Engine.Release(KeyCode.LeftControl);
        stamina.cantSprint = true;
        Frames(1);
        Assert.False(PlayerMovement.sprint);
        Assert.Equal(6, p.speed, 0);
        stamina.cantSprint = false;
        stairTrigger s = Zone<stairTrigger>(Vector3.zero, 100);
        Frames(0.1f);
        Assert.Equal(3, p.speed);
        s.transform.position = new Vector3(0, 500, 0);
        Frames(1);
        Assert.Equal(10, p.speed);
        // Releasing Shift brings speed back to 6 within 0.5 seconds.
        Engine.Release(KeyCode.LeftShift);
        Frames(0.5f);
        Assert.Equal(6, p.speed, 0);
    }

    [Fact]
    public void CrouchLowersTheBodyAndSpeedAndStandsUpWhenReleasedOutsideAJumpBlocker()
    {
        PlayerMovement p = Rig();
        Engine.Press(KeyCode.LeftControl);
        Frames(0.5f);
        Assert.True(PlayerMovement.crouch);
        // Crouching shrinks the controller to height 1.7 centred at y -1 and sets speed to 2.5.
        Assert.Equal(1.7f, p.controller.height);
        Assert.Equal(new Vector3(0, -1, 0), p.controller.center);
        Assert.True(p.camBob.GetBool("crouch"));
        Assert.Equal(2.5f, p.speed);
        jumpBlocker b = Around<jumpBlocker>();
        Frames(0.1f);
        // Inside a jumpBlocker, releasing Ctrl keeps the crouch. Once the blocker moves away the
        // player stands at height 3.62.
        Engine.Release(KeyCode.LeftControl);
        Frame();
        Assert.True(PlayerMovement.crouch);
        b.transform.position = new Vector3(0, 500, 0);
        Frame();
        Assert.False(PlayerMovement.crouch);
        Assert.Equal(3.62f, p.controller.height);
        Assert.True(p.camBob.GetBool("idle"));
        Assert.False(p.camBob.GetBool("crouch"));
    }

    [Fact]
    public void JumpGivesTheSpeedForJumpHeightOnlyOnTheGroundOutsideBlockers()
    {
        PlayerMovement p = Rig();
        Frame();
        Assert.True(Jumps(p));
        // Expected one-frame rise: jump speed sqrt(2 · 19.62 · 1) ≈ 6.264, minus one 1/60 frame of
        // gravity (0.327), times 1/60, which is about 0.099.
        Assert.Equal((Mathf.Sqrt(2 * 19.62f) - 19.62f / 60) / 60, p.transform.position.y - 1.81f, 4);
        Frames(0.2f);
        // 0.2 seconds later the player is airborne, so Space does not jump.
        Assert.False(Jumps(p));
        Frames(1);
        jumpBlocker b = Around<jumpBlocker>();
        Frames(0.05f);
        // jumpBlocker and jumpBlocker2 each prevent jumps, and the player stays at 1.81.
        Assert.False(Jumps(p));
        b.transform.position = new Vector3(0, 500, 0);
        Around<jumpBlocker2>();
        Frames(0.05f);
        Assert.False(Jumps(p));
        Assert.Equal(1.81f, p.transform.position.y, 3);
    }

    [Fact]
    public void HardLandingPlaysTheFloorsSoundAtMostOncePerHalfSecond()
    {
        PlayerMovement p = Rig(3);
        Frames(1);
        // A fall from y 3 plays the default landing sound.
        Assert.True(p.groundHit.isPlaying);
        changeFootsteps.floorID = "metal";
        p.transform.position = new Vector3(5, 5, 0);
        Frames(0.3f);
        // With floorID set to metal, the metal landing sound plays instead.
        Assert.True(p.groundHitMetal.isPlaying);
        p.groundHitMetal.Stop();
        p.transform.position = new Vector3(5, 4, 0);
        // A second fall within 0.3 seconds lands without replaying it, and the other floor sounds
        // stay silent.
        Frames(0.3f);
        Assert.Equal(1.81f, p.transform.position.y, 3);
        Assert.False(p.groundHitMetal.isPlaying);
        Assert.False(p.groundHitGrass.isPlaying || p.groundHitWater.isPlaying);
    }

    [Fact]
    public void BodyAnimationFollowsIdleWalkRunCrouchAndAir()
    {
        PlayerMovement p = Rig();
        health.healthCount = 5;
        Frame();
        // The bools move from idle to walk to run as walking and sprinting begin. A crouch walk
        // keeps walk at animator speed 0.8, and a jump switches to air.
        Assert.True(p.handBob.GetBool("idle") && p.camAnim.GetBool("idle"));
        Engine.Press(KeyCode.W);
        Frame();
        Assert.True(p.handBob.GetBool("walk") && p.camAnim.GetBool("walk"));
        Assert.False(p.handBob.GetBool("idle"));
        Engine.Press(KeyCode.LeftShift);
        Frames(0.1f);
        Assert.True(p.handBob.GetBool("run") && p.camAnim.GetBool("run"));
        Assert.False(p.handBob.GetBool("walk"));
        Engine.Release(KeyCode.LeftShift);
        Engine.Press(KeyCode.LeftControl);
        Frames(0.2f);
        Assert.True(p.handBob.GetBool("walk"));
        Assert.Equal(0.8f, p.handBob.speed);
        Engine.Release(KeyCode.LeftControl);
        Tap(KeyCode.Space);
        Frames(0.2f);
        Assert.True(p.handBob.GetBool("air"));
        Assert.False(p.handBob.GetBool("walk"));
    }

    [Fact]
    public void FootstepsRiseWhileWalkingWithThePitchOfTheGaitAndFallWhenStoppedInTheAirOrPaused()
    {
        Rig();
        AudioSource s = Make<footsteps>().footstepsSFX;
        health.healthCount = 5;
        Engine.Press(KeyCode.W);
        Frames(0.5f);
        // Walking raises footstep volume to about 0.2 within 0.5 seconds. Pitch is 0.9 walking,
        // 1.1 running and 0.7 crouched.
        Assert.Equal(0.2f, s.volume, 1);
        Assert.Equal(0.9f, s.pitch);
        Engine.Press(KeyCode.LeftShift);
        Frame();
        Assert.Equal(1.1f, s.pitch);
        Engine.Release(KeyCode.LeftShift);
        Engine.Press(KeyCode.LeftControl);
        Frame();
        Assert.Equal(0.7f, s.pitch);
        Engine.Release(KeyCode.LeftControl);
        Tap(KeyCode.Space);
        Frames(0.3f);
        // Volume is 0 in the air, after stopping and while movement is paused.
        Assert.Equal(0, s.volume);
        Frames(1);
        Engine.Release(KeyCode.W);
        Frames(0.2f);
        Assert.Equal(0, s.volume);
        Engine.Press(KeyCode.W);
        Frames(0.5f);
        PlayerMovement.pauseMovement = true;
        Frames(0.05f);
        Assert.Equal(0, s.volume);
    }

    [Fact]
    public void GrassZoneSwitchesToGrassStepsUntilThePlayerLeaves()
    {
        Rig();
        changeFootsteps f = Around<changeFootsteps>();
        // Standing in a grass zone sets floorID to grass and leaves only grassSteps active.
        f.thisFloor = "grass";
        Frames(0.05f);
        Assert.Equal("grass", changeFootsteps.floorID);
        Assert.True(f.grassSteps.activeSelf);
        Assert.False(f.basicSteps.activeSelf || f.metalSteps.activeSelf || f.waterSteps.activeSelf);
        Engine.Press(KeyCode.W);
        // Walking 6 units forward for a second leaves the zone, which restores floorID none and
        // basicSteps.
        Frames(1);
        Assert.Equal("none", changeFootsteps.floorID);
        Assert.True(f.basicSteps.activeSelf);
        Assert.False(f.grassSteps.activeSelf);
    }

    [Fact]
    public void SprintingForwardWidensTheViewToSeventyFive()
    {
        Rig();
        Camera c = Make<fov>().cam;
        health.healthCount = 5;
        Engine.Press(KeyCode.D);
        Engine.Press(KeyCode.LeftShift);
        Frames(0.5f);
        Assert.True(PlayerMovement.sprint);
        // Sprinting sideways keeps the field of view at 65. Only a forward sprint widens it to
        // about 75, and releasing Shift brings it back near 65.
        Assert.Equal(65, c.fieldOfView);
        Engine.Press(KeyCode.W);
        Frames(0.5f);
        Assert.InRange(c.fieldOfView, 75, 76.4f);
        Engine.Release(KeyCode.LeftShift);
        Frames(0.5f);
        Assert.InRange(c.fieldOfView, 63.6f, 66.4f);
    }

    [Fact]
    public void MouseMovementTiltsTheItemWhichEasesBack()
    {
        itemSway s = Make<itemSway>();
        // Sets the private smooth field to 8 by reflection.
        typeof(itemSway).GetField("smooth", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s, 8f);
        MouseLook.mouseSensitivity = 100;
        Engine.SetAxis("Mouse X", 10);
        Frames(1);
        // Mouse X 10 at sensitivity 100 gives a local rotation y of -0.0872, the quaternion y for
        // a -10 degree yaw (sin of -5 degrees).
        Assert.Equal(-0.0872f, s.transform.localRotation.y, 3);
        Engine.SetAxis("Mouse X", 0);
        Frame();
        // One frame after the mouse stops the tilt has eased only slightly, and a second later it
        // is back to 0.
        Assert.InRange(s.transform.localRotation.y, -0.08f, -0.07f);
        Frames(1);
        Assert.Equal(0, s.transform.localRotation.y, 3);
    }

    [Fact]
    public void StaminaStartsFullAndEmptyStopsSprint()
    {
        stamina.cantSprint = true;
        Make<stamina>();
        Frame();
        // Start refills stamina to 9999 and clears cantSprint. An empty value sets cantSprint
        // again on the next frame.
        Assert.Equal(9999, stamina.staminaValue);
        Assert.False(stamina.cantSprint);
        stamina.staminaValue = 0;
        Frame();
        Assert.True(stamina.cantSprint);
    }

    [Fact]
    public void FlashlightSwitchesWithFOrRightClickOncePerCooldownAndNotWhilePaused()
    {
        flashlightToggle f = Make<flashlightToggle>();
        Tap(KeyCode.F);
        // Two F taps in a row switch only once, so the pref ends at 1 with both lights on.
        Tap(KeyCode.F);
        Assert.Equal(1, PlayerPrefs.GetInt("flashlightToggle"));
        Assert.True(flashlightToggle.isFlOn && f.click1.isPlaying);
        Assert.True(f.light.activeSelf && f.light2.activeSelf);
        Frames(0.2f);
        // After 0.2 seconds, right-click switches the light off.
        Tap(KeyCode.Mouse1);
        Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("flashlightToggle"));
        Assert.True(f.click2.isPlaying);
        Assert.False(f.light.activeSelf || f.light2.activeSelf);
        Frames(0.2f);
        pause.isPaused = true;
        // F does nothing while paused or while movement is frozen.
        Tap(KeyCode.F);
        pause.isPaused = false;
        PlayerMovement.pauseMovement = true;
        Tap(KeyCode.F);
        Assert.Equal(0, PlayerPrefs.GetInt("flashlightToggle"));
        // Setting the pref to 1 directly turns the lights on by the next frame.
        PlayerPrefs.SetInt("flashlightToggle", 1);
        Frame();
        Assert.True(f.light.activeSelf && f.light2.activeSelf);
    }

    [Fact]
    public void HealthShowsAStageForEachHitHealsAfterTenSecondsAndEndsAtZero()
    {
        Rig();
        health h = Make<health>();
        getDamage d = Around<getDamage>();
        d.damage = 1;
        d.cooldown = 1;
        Frames(0.1f);
        // With damage 1 and cooldown 1, the first hit leaves 4, shows stage1 at alpha 0.5 and a
        // faint heartbeat. A second later health is 3 and stage2 shows.
        Assert.Equal(4, health.healthCount);
        Assert.Equal(0.5f, h.stage1.color.a);
        Assert.True(h.stage2.color.a <= 0);
        Assert.Equal(0.01f, h.heartbeat.volume);
        Frames(1);
        Assert.Equal(3, health.healthCount);
        Assert.Equal(0.5f, h.stage2.color.a);
        d.gameObject.SetActive(false);
        // Away from damage, health stays at 3 through 9.8 seconds and is back to 5 by 10.3.
        Frames(9.8f);
        Assert.Equal(3, health.healthCount);
        Frames(0.5f);
        Assert.Equal(5, health.healthCount);
        Assert.InRange(h.stage1.color.a, 0, 0.69f);
        d.gameObject.SetActive(true);
        // Four more hits in 4.5 seconds bring health to 1, with stages 3 and 4 and the heartbeat
        // at full. The next hit loads gameover.
        Frames(4.5f);
        Assert.Equal(1, health.healthCount);
        Assert.Equal(1, h.stage4.color.a);
        Assert.Equal(1, h.stage3.color.a);
        Assert.Equal(1, h.heartbeat.volume);
        Frames(1);
        Assert.Equal("gameover", Loaded);
    }

    [Fact]
    public void DamageZonesHurtOncePerCooldownSharedLocallyOrOnceByAFallButNotWhileTraveling()
    {
        Rig();
        health.healthCount = 5;
        getDamage d = Around<getDamage>();
        d.damage = 1;
        d.cooldown = 1;
        Frames(0.5f);
        Assert.Equal(4, health.healthCount);
        // Each hit sets healTime to 10 and plays the hurt sound, a screen shake and one of three
        // extra sounds.
        Assert.Equal(10, health.healTime);
        Assert.True(d.screenShake.GetBool("shake") && d.hurt.isPlaying);
        Assert.True(d.h2.isPlaying || d.h3.isPlaying || d.h4.isPlaying);
        Frames(0.6f);
        Assert.Equal(3, health.healthCount);
        // While doorPort.traveling is 1, no damage is taken.
        doorPort.traveling = 1;
        Frames(2);
        Assert.Equal(3, health.healthCount);
        d.gameObject.SetActive(false);
        doorPort.traveling = 0;
        // Two overlapping local zones take only 1 between them on the first frames.
        for (int i = 0; i < 2; i++)
        {
            getDamageLocal l = Around<getDamageLocal>();
            l.damage = 1;
            l.cooldown = 1;
        }
        Frames(0.1f);
        Assert.Equal(2, health.healthCount);
        // A fall damage zone hurts once and then switches itself off.
        fallDamage f = Around<fallDamage>();
        f.damage = 1;
        Frames(0.1f);
        Assert.Equal(1, health.healthCount);
        Assert.False(f.gameObject.activeSelf);
        Frames(0.6f);
        Assert.Equal(1, health.healthCount);
    }

    [Fact]
    public void DeathZoneLoadsTheCaughtScene()
    {
        Rig();
        Around<deathTrigger>();
        Frames(0.05f);
        // Touching a deathTrigger loads chycen.
        Assert.Equal("chycen", Loaded);
    }
}
