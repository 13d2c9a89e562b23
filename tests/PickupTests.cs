/*
 * Exercises the interactable props. Each test places one or more zones with Zone, where default
 * puts them at the origin, switches UI objects off with Off and runs a frame. It then presses E or
 * Escape and checks UI, sounds, animator flags and the shared statics
 * PlayerMovement.pauseMovement, Settings.mouseVisible and interactIcon.showIcon. Several props
 * freeze movement while open and keep a pauseBlocker up briefly after closing. The fuel and map
 * tests move the camera or the player to leave or enter range.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class PickupTests : Scene
{
    /// <summary>
    /// Kept so the fuel test can move the main camera away from the trigger.
    /// </summary>
    readonly GameObject cam;

    public PickupTests() { cam = MainCamera(); }

    [Fact]
    public void MailboxShowsItsCodeAndClosesWithEscape()
    {
        var m = Zone<mailbox>(default);
        Off(m.mailboxUI, m.pauseBlocker);
        Frame();
        // The code is a static four-digit string, and the UI text shows it unchanged.
        Assert.Matches("^[0-9]{4}$", mailbox.code);
        Assert.Equal(mailbox.code, m.codeText.text);
        Tap(E);
        Assert.True(m.mailboxUI.activeSelf && m.pauseBlocker.activeSelf && m.mailboxOpen.isPlaying && PlayerMovement.pauseMovement);
        interactIcon.showIcon = 3;
        Tap(Escape);
        Assert.False(m.mailboxUI.activeSelf || PlayerMovement.pauseMovement);
        // showIcon is set to 3 beforehand to show that closing the mailbox leaves it untouched.
        Assert.Equal(3, interactIcon.showIcon);
        Assert.True(m.mailboxClose.isPlaying && m.pauseBlocker.activeSelf);
        Frames(0.5f);
        // The pauseBlocker outlasts the UI by up to half a second after Escape.
        Assert.False(m.pauseBlocker.activeSelf);
    }

    [Fact]
    public void MailboxLetterClosesTheReadingViewBeforeTheMailbox()
    {
        var m = Zone<mailboxNote>(default);
        Off(m.mailboxUI, m.letter, m.reading);
        Frame();
        Tap(E);
        Assert.True(m.mailboxUI.activeSelf && PlayerMovement.pauseMovement);
        m.unfold();
        Assert.True(m.letter.activeSelf);
        m.read();
        Assert.True(m.reading.activeSelf);
        Assert.Equal(2, Settings.mouseVisible);
        // Escape closes only the innermost view: the first press hides the reading view, and the
        // second closes the mailbox, frees movement and sets mouseVisible to 0.
        Tap(Escape);
        Assert.False(m.reading.activeSelf);
        Assert.True(m.mailboxUI.activeSelf);
        Tap(Escape);
        Assert.False(m.mailboxUI.activeSelf || PlayerMovement.pauseMovement);
        Assert.Equal(0, Settings.mouseVisible);
    }

    [Fact]
    public void NoteOpensFrozenAndFreesPauseHalfASecondAfterEscape()
    {
        var n = Zone<paperNote>(default);
        Off(n.letterUI, n.pauseBlocker);
        Frame();
        Tap(E);
        Assert.True(n.letterUI.activeSelf && n.pauseBlocker.activeSelf && PlayerMovement.pauseMovement);
        Tap(Escape);
        Assert.False(n.letterUI.activeSelf || PlayerMovement.pauseMovement);
        // The note's pauseBlocker is released between 0.4 and 0.5 seconds after Escape.
        Frames(0.4f);
        Assert.True(n.pauseBlocker.activeSelf);
        Frames(0.1f);
        Assert.False(n.pauseBlocker.activeSelf);
    }

    [Fact]
    public void TrunkGivesTheGunAndShowsItsTutorialOnceAfterClosing()
    {
        var t = Zone<trunk>(default);
        Off(t.trunkUI, t.pauseBlocker, t.gunIcon, t.magCounter);
        Frame();
        Tap(E);
        Assert.True(t.trunkUI.activeSelf && t.pauseBlocker.activeSelf && t.trunkOpen.isPlaying && PlayerMovement.pauseMovement);
        Assert.Equal(1, Settings.mouseVisible);
        Tap(Escape);
        // Closing the trunk before taking the gun shows no tutorial.
        Assert.False(t.trunkUI.activeSelf || t.gunTuto.GetBool("show"));
        Tap(E);
        t.takeGun();
        Assert.True(t.gunIcon.activeSelf && t.magCounter.activeSelf && t.gunGrab.isPlaying);
        Assert.False(t.gunItem.activeSelf);
        Tap(Escape);
        // Closing after takeGun triggers the tutorial and hides the mouse. After the trigger is
        // reset, another open and close leaves it off, so it shows only once.
        Assert.True(t.gunTuto.GetBool("show"));
        Assert.Equal(0, Settings.mouseVisible);
        t.gunTuto.ResetTrigger("show");
        Tap(E);
        Tap(Escape);
        Assert.False(t.gunTuto.GetBool("show"));
    }

    [Fact]
    public void LightSwitchesToggleWithSoundButNotWhilePaused()
    {
        var l = Zone<lightswitch>(default);
        var a = Zone<lightswitchApartment>(default);
        a.subinfo.text = "Find the switch";
        Off(l.lights, a.lights);
        var p = Make<pause>();
        Frame();
        p.PauseGame();
        // While the game is paused, E changes neither switch.
        Tap(E);
        Assert.False(l.lights.activeSelf || a.lights.activeSelf);
        p.ResumeGame();
        Tap(E);
        Assert.True(l.lights.activeSelf && a.lights.activeSelf && l.switchSound.isPlaying && a.switchSound.isPlaying);
        // The apartment switch clears its hint text when used.
        Assert.Equal("", a.subinfo.text);
        l.switchSound.Stop();
        // The sound is stopped first so the next assert sees a fresh play. The second press turns
        // both lights off again.
        Tap(E);
        Assert.False(l.lights.activeSelf || a.lights.activeSelf);
        Assert.True(l.switchSound.isPlaying);
    }

    [Fact]
    public void HallLightsStayOnAndLaterPressesShowTheHint()
    {
        var h = Zone<lightSwitchHalls>(default);
        h.subInfo1.text = "Already on";
        Frame();
        Assert.False(h.lights.activeSelf);
        Tap(E);
        Assert.True(h.lights.activeSelf && h.switchSound.isPlaying);
        Assert.False(h.barrier.activeSelf);
        // The hall switch only turns lights on. A later press copies subInfo1 into sub, which is
        // empty again after 2 seconds.
        Tap(E);
        Assert.True(h.lights.activeSelf);
        Assert.Equal("Already on", h.sub.text);
        Frames(2);
        Assert.Equal("", h.sub.text);
    }

    [Fact]
    public void LightZonesReactToThePlayer()
    {
        var o = Zone<lightsOff>(default);
        var r = Zone<lightRaycast>(default);
        Off(o.barriers);
        PlayerMovement p = Player();
        Frame();
        // Once the player exists, lightsOff turns its lights off and its barriers on, and the
        // raycast group shows a frame later.
        Assert.False(o.lights.activeSelf);
        Assert.True(o.barriers.activeSelf);
        Frame();
        Assert.True(r.group.activeSelf);
        // At x 9 the player is out of lightRaycast's reach and its group hides. Back at the origin
        // it shows again within 0.1 seconds, while the lights switched back on stay on.
        p.transform.position = new Vector3(9, 1.81f, 0);
        Frame();
        Assert.False(r.group.activeSelf);
        o.lights.SetActive(true);
        p.transform.position = new Vector3(0, 1.81f, 0);
        Frames(0.1f);
        Assert.True(o.lights.activeSelf && r.group.activeSelf);
    }

    [Fact]
    public void FlashlightOpensTheWayOnOnlyWithTheFirstBlockerGone()
    {
        // The two copies differ only in blocker1: index 0 has it off and index 1 has it on.
        takeFlashlight[] f = new[] { false, true }.Select(b =>
        {
            var t = Zone<takeFlashlight>(default);
            Off(t.instruction, t.flashlightIcon, t.toScene, t.keyboardAlt);
            t.blocker1.SetActive(b);
            return t;
        }).ToArray();
        PlayerPrefs.SetInt("flashlightToggle", 1);
        Frame();
        // The first frame resets the flashlightToggle pref to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("flashlightToggle"));
        Tap(E);
        Assert.All(f, t => Assert.True(t.instruction.activeSelf && t.flashlightIcon.activeSelf && !t.blocker2.activeSelf
            && t.showInstruction.GetBool("show") && t.itemAdded.GetBool("itemAdd")));
        // Both give the icon and instruction and remove blocker2. Only the copy with blocker1 gone
        // shows toScene and keyboard, and the other shows keyboardAlt.
        Assert.True(f[0].toScene.activeSelf && f[0].keyboard.activeSelf && f[1].keyboardAlt.activeSelf);
        Assert.False(f[1].toScene.activeSelf || f[1].keyboard.activeSelf);
        Frame();
        // The interact icon is cleared to 0 on the frame after pickup.
        Assert.Equal(0, interactIcon.showIcon);
    }

    [Fact]
    public void GasolineIsPickedUp()
    {
        var g = Zone<takeGasoline>(default);
        Off(g.gasIcon);
        Frame();
        Tap(E);
        Assert.True(takeGasoline.grabbed && g.grab.isPlaying && g.gasIcon.activeSelf && g.itemAdded.GetBool("itemAdd"));
        // Pickup sets the static grabbed flag and switches off the gasoline object itself.
        Assert.False(g.gameObject.activeSelf);
    }

    [Fact]
    public void HoldingEFillsTheCarOverTenSeconds()
    {
        var f = Zone<fuelTrigger>(default);
        Off(f.bar, f.objective, f.carDoor2);
        f.pouring.Play();
        Frame();
        // The progress bar shows before any press.
        Assert.True(f.bar.activeSelf);
        Engine.Press(E);
        Frames(5);
        Assert.True(f.pouring.isPlaying);
        Engine.Release(E);
        Frames(1);
        Assert.False(f.pouring.isPlaying);
        // Holding E for 5 seconds and releasing for 1 leaves progress near 5, so filling stops on
        // release and so does pouring.
        Assert.InRange(f.progress.value, 4.9f, 5.1f);
        Engine.Press(E);
        Frames(4.9f);
        // A further 4.9 seconds, 9.9 held in all, is not enough. At 10.1 seconds fueling
        // completes, carDoor1 gives way to carDoor2 and the objective shows.
        Assert.False(fuelTrigger.isFueled);
        Frames(0.2f);
        Assert.True(fuelTrigger.isFueled && f.objective.activeSelf && f.carDoor2.activeSelf);
        Assert.False(f.carDoor1.activeSelf || f.pouring.isPlaying);
        // Moving the camera to x 9 hides the bar.
        cam.transform.position = new Vector3(9, 0, 0);
        Frame();
        Assert.False(f.bar.activeSelf);
    }

    [Fact]
    public void TakenMapOpensAndClosesOnTheGroundAndClosesOnPause()
    {
        var t = Zone<takeMap>(default);
        var s = Make<showmap>();
        // mapUse is wired to the showmap object because picking up the map turns that object on.
        t.mapUse = s.gameObject;
        Off(t.instruction, s.gameObject, s.map);
        PlayerMovement p = Player(new Vector3(5, 0, 0));
        Frame();
        Tap(E);
        Assert.True(t.instruction.activeSelf && t.showInstruction.GetBool("show") && s.gameObject.activeSelf);
        Assert.False(t.gameObject.activeSelf);
        // At y 20 the player is off the ground and right-click leaves the map closed. At y 1.81 it
        // opens and freezes movement.
        p.transform.position = new Vector3(5, 20, 0);
        Frame();
        Tap(Mouse1);
        Assert.False(s.map.activeSelf);
        p.transform.position = new Vector3(5, 1.81f, 0);
        Frame();
        Tap(Mouse1);
        Assert.True(s.map.activeSelf && PlayerMovement.pauseMovement);
        // Toggles are spaced 0.2 seconds apart. The next right-click closes the map and frees
        // movement.
        Frames(0.2f);
        Tap(Mouse1);
        Assert.False(s.map.activeSelf || PlayerMovement.pauseMovement);
        Frames(0.2f);
        Tap(Mouse1);
        Assert.True(s.map.activeSelf);
        Make<pause>().PauseGame();
        Frame();
        // Pausing the game closes an open map and frees movement.
        Assert.False(s.map.activeSelf || PlayerMovement.pauseMovement);
    }

    [Fact]
    public void SpawnByInteractShowsAtOnceOrHidesAfterItsTime()
    {
        var a = Zone<spawnByInteract>(default);
        var b = Zone<spawnByInteract>(default);
        // a may spawn its object only once. b spawns its object and hides it again after
        // spawnTime, here 1 second.
        a.onlyOnce = true;
        Off(a.theObject);
        b.despawn = b.spawnTimeAllowed = true;
        b.spawnTime = 1;
        Frame();
        Tap(E);
        Assert.True(a.theObject.activeSelf && b.theObject.activeSelf);
        Frames(0.9f);
        Assert.True(b.theObject.activeSelf);
        Frames(0.2f);
        Assert.False(b.theObject.activeSelf);
        Off(a.theObject);
        // Once a has spawned, hiding its object and pressing E again does not bring it back.
        Tap(E);
        Assert.False(a.theObject.activeSelf);
    }

    [Fact]
    public void LaddersMoveThePlayerToTheirSpots()
    {
        // One ladder per doorID, all at the origin, so a single E press triggers all three.
        posPort[] l = new[] { "ladderIntoSewer", "ladderOuttaSewer", "ladderToVents" }.Select(id =>
        {
            var p = Zone<posPort>(default);
            p.doorID = id;
            Off(p.pauseBlocker);
            return p;
        }).ToArray();
        Frame();
        Tap(E);
        Assert.Equal("in", blackscreen.fading);
        Assert.True(PlayerMovement.pauseMovement && l[0].pauseBlocker.activeSelf);
        // About 1.1 seconds in every ladder sound plays. By 6.3 seconds the sounds stop, the sewer
        // drop plays and the blockers clear.
        Frames(1.1f);
        Assert.All(l, p => Assert.True(p.sound.isPlaying));
        Frames(5.2f);
        Assert.True(l[0].dropHit.isPlaying);
        Assert.All(l, p => Assert.False(p.sound.isPlaying || p.pauseBlocker.activeSelf));
        // Each doorID has its own fixed destination position and yaw.
        Assert.Equal(new Vector3(-311.48f, -31.744f, -489.57f), l[0].player.transform.position);
        Assert.Equal(new Vector3(-313.02f, -17.53f, -489.629f), l[1].player.transform.position);
        Assert.Equal(new Vector3(-194.14f, 4.47f, -293.16f), l[2].player.transform.position);
        Assert.Equal(Quaternion.Euler(0, 90.445854f, 0), l[0].player.transform.rotation);
        Assert.Equal(Quaternion.Euler(0, 268.73627f, 0), l[1].player.transform.rotation);
        Assert.Equal(Quaternion.Euler(0, 180, 0), l[2].player.transform.rotation);
        Assert.Equal("out", blackscreen.fading);
        Assert.False(PlayerMovement.pauseMovement);
        // After the move the fade goes out, movement is free and the icon is cleared.
        Assert.Equal(0, interactIcon.showIcon);
    }

    [Fact]
    public void HoldingZonesKeepThePlayerInPlaceUntilItLeaves()
    {
        // portToMapCH4 keeps a player standing at this point in place, freezes movement and turns
        // fog off.
        var hold = new Vector3(-247.76f, 4.02f, -710.02f);
        var c = Zone<portToMapCH4>(hold, 4);
        var h = Zone<portbackHallway>(new Vector3(-151.79f, 0, 0), 4);
        PlayerMovement p = Player(hold);
        c.player = h.player = p.gameObject;
        RenderSettings.fog = true;
        Frames(0.1f);
        Assert.Equal(hold, p.transform.position);
        Assert.True(PlayerMovement.pauseMovement);
        Assert.False(RenderSettings.fog);
        // Moving into portbackHallway's zone frees movement for a frame. The next frame snaps x to
        // -151.79, keeps y 1.81 and z 1, and freezes movement again.
        p.transform.position = new Vector3(-151, 1.81f, 1);
        Frame();
        Assert.False(PlayerMovement.pauseMovement);
        Frame();
        Assert.Equal(new Vector3(-151.79f, 1.81f, 1), p.transform.position);
        Assert.True(PlayerMovement.pauseMovement);
    }
}
