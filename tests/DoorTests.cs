/*
 * Exercises the door, lock and keypad behaviours through the shared scene helpers. Each test
 * places a behaviour in a zone, switches its target objects off with Off, runs a frame, then
 * presses E or clicks and checks sounds, subtitles, activated objects and static flags. Waits with
 * Frames bracket each timer, such as a once-per-second lock sound or a subtitle that clears after
 * a set time. Keypad digits are entered by calling the pad's num methods through reflection.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class DoorTests : Scene
{
    /// <summary>
    /// The main camera from the shared helper; moving it to x 9 is how the tests leave or enter a
    /// door's range.
    /// </summary>
    readonly GameObject cam;

    public DoorTests() { cam = MainCamera(); }

    /// <summary>
    /// Calls a method named num plus each character, so "47" calls num4 and then num7; a character
    /// with no such method makes GetMethod return null and the Invoke call throw.
    /// </summary>
    static void Type(object pad, string digits)
    {
        foreach (char c in digits) pad.GetType().GetMethod("num" + c).Invoke(pad, null);
    }

    [Fact]
    public void BlockedDoorsSoundOncePerSecondShowTheirSubtitleAndCountTheIcon()
    {
        // Three blocked doors of types 1, 2 and 3 share one zone at the origin, so the icon
        // counter reads 3 while all are in range and 0 once the camera moves to x 9.
        doorBlocked[] d = new[] { 1, 2, 3 }.Select(t =>
        {
            var b = Zone<doorBlocked>(default);
            b.doorType = t;
            b.length = 2;
            b.subInfo1.text = "Locked";
            return b;
        }).ToArray();
        Frame();
        Assert.Equal(3, interactIcon.showIcon);
        Tap(E);
        // Types 1 and 2 play the lock sound and types 2 and 3 show the subtitle, so each type
        // covers a different combination.
        Assert.Equal(new[] { true, true, false }, d.Select(b => b.locked.isPlaying));
        Assert.Equal(new[] { "", "Locked", "Locked" }, d.Select(b => b.sub.text));
        // A second press within the same second does not replay the stopped sound; after a full
        // second the press sounds again.
        d[0].locked.Stop();
        Tap(E);
        Assert.False(d[0].locked.isPlaying);
        Frames(1);
        Tap(E);
        Assert.True(d[0].locked.isPlaying);
        Frames(1);
        // Two seconds have now passed since the first press, matching length 2, and type 3's
        // subtitle has cleared.
        Assert.Equal("", d[2].sub.text);
        cam.transform.position = new Vector3(9, 0, 0);
        Frame();
        Assert.Equal(0, interactIcon.showIcon);
    }

    [Fact]
    public void DoorPortMovesThePlayerBehindAFadeAndHandsOverToTheNextTrigger()
    {
        var d = Zone<doorPort>(default);
        d.posX = 5;
        d.posY = 1;
        d.posZ = 2;
        d.rotY = 90;
        Off(d.pauseBlocker, d.triggerActivate);
        cam.transform.parent = d.player.transform;
        Frame();
        Tap(E);
        Assert.Equal("in", blackscreen.fading);
        Assert.True(PlayerMovement.pauseMovement && d.pauseBlocker.activeSelf && d.open.isPlaying);
        Assert.Equal(1, doorPort.traveling);
        // The move lands after the one-second fade plus one frame: the player stands at (posX,
        // posY, posZ) = (5, 1, 2), turned 90 degrees about y.
        Frames(1);
        Frame();
        Assert.Equal(new Vector3(5, 1, 2), d.player.transform.position);
        Assert.Equal(Quaternion.Euler(0, 90, 0), d.player.transform.rotation);
        // 0.1 seconds later control returns, the next trigger is on, the port deactivates itself
        // and the icon count goes back to 0.
        Frames(0.1f);
        Assert.True(d.triggerActivate.activeSelf && d.close.isPlaying);
        Assert.False(PlayerMovement.pauseMovement || d.pauseBlocker.activeSelf || d.gameObject.activeSelf);
        Assert.Equal(0, doorPort.traveling);
        Assert.Equal(0, interactIcon.showIcon);
    }

    [Fact]
    public void ScareDoorOpensOnceAndLetsTheGangIn()
    {
        var d = Zone<doorScare>(default);
        Off(d.hitbox, d.gang);
        Frame();
        Tap(E);
        Assert.True(d.doorAnim.GetBool("open") && d.open.isPlaying && d.hitbox.activeSelf && d.gang.activeSelf);
        Assert.False(d.gameObject.activeSelf);
    }

    [Fact]
    public void DoorToSceneSavesStaminaAndLoadsAfterOneSecondWhenNoTimeIsSet()
    {
        var d = Zone<doorToScene>(default);
        d.sceneID = "CH2";
        Off(d.pauseBlocker);
        // The stamina value is written to PlayerPrefs on the press, before the scene loads.
        stamina.staminaValue = 42;
        Frame();
        Tap(E);
        Assert.True(d.open.isPlaying && PlayerMovement.pauseMovement && d.pauseBlocker.activeSelf);
        Assert.Equal("in", blackscreen.fading);
        Assert.Equal(42, PlayerPrefs.GetFloat("staminaValue"));
        LoadsAfter("CH2", 1f);
    }

    [Fact]
    public void KeyIsTakenAndLockedDoorsOpenWithTheKeyIcon()
    {
        var k = Zone<key>(default);
        // Two locked doors at x 9, of types 1 and 0 with key types "1" and "0"; the key and the
        // camera start at the origin, so the first E grabs the key, which is then parked at x
        // 9999.
        unlockableDoor[] d = new[] { 1, 0 }.Select(t =>
        {
            var u = Zone<unlockableDoor>(new Vector3(9, 0, 0));
            u.unlockableType = t;
            u.keyType = t + "";
            u.line1.text = "Locked";
            u.line2.text = "Open";
            Off(u.keyIcon, u.doorTrigger);
            return u;
        }).ToArray();
        Frame();
        Tap(E);
        Assert.True(key.grabbed && k.grab.isPlaying);
        Assert.Equal(9999, k.transform.position.x);
        cam.transform.position = new Vector3(9, 0, 0);
        Frame();
        // With its key icon off, the type-1 door only plays the lock sound and shows its subtitle;
        // an immediate second press does not replay the sound, and the subtitle clears within four
        // seconds.
        Tap(E);
        Assert.True(d[0].locked.isPlaying);
        Assert.Equal("Locked", d[0].sub.text);
        d[0].locked.Stop();
        Tap(E);
        Assert.False(d[0].locked.isPlaying);
        Frames(4);
        Assert.Equal("", d[0].sub.text);
        // With the icons on, the type-1 door opens in the next frame and hides its icon, while the
        // type-0 door keeps its icon and has its trigger on only a second later; by then both
        // doors are off and their subtitles cleared.
        foreach (var u in d) u.keyIcon.SetActive(true);
        Frame();
        Assert.True(d[0].unlocked.isPlaying && d[0].doorTrigger.activeSelf && d[1].keyIcon.activeSelf);
        Assert.False(d[0].keyIcon.activeSelf || d[1].doorTrigger.activeSelf);
        Assert.All(d, u => Assert.Equal("Open", u.sub.text));
        Frames(1);
        Assert.All(d, u => Assert.True(u.doorTrigger.activeSelf && !u.gameObject.activeSelf && u.sub.text == ""));
    }

    [Fact]
    public void BoardedDoorOpensOnceItsThreePlanksAreCut()
    {
        var d = Zone<plankDoor>(default);
        d.line1.text = "Boarded";
        Off(d.doorTrigger);
        Frame();
        Tap(E);
        // While a plank stands, E shows the boarded line for two seconds; with all three off, the
        // press turns on the door trigger, deactivates the zone and drops the icon count to 0.
        Assert.Equal("Boarded", d.sub.text);
        Frames(2);
        Assert.Equal("", d.sub.text);
        Off(d.plank1, d.plank2, d.plank3);
        Frame();
        Tap(E);
        Assert.True(d.doorTrigger.activeSelf);
        Assert.False(d.gameObject.activeSelf);
        Assert.Equal(0, interactIcon.showIcon);
    }

    [Fact]
    public void PipeBreaksThePadlockOnlyOnceTaken()
    {
        var w = Zone<grabweapon>(default);
        var p = Zone<padunlock>(default);
        p.line1.text = "Locked";
        Off(w.weapon, w.tutor, p.doorspawn);
        Frame();
        // A click before the pipe is taken leaves the padlock alone; E in the shared zone grabs
        // the weapon and also shows the padlock's locked line for three seconds.
        Tap(Mouse0);
        Assert.False(p.doorspawn.activeSelf);
        Tap(E);
        Assert.True(grabweapon.grabbed && w.weapon.activeSelf && w.tutor.activeSelf && w.tuto.GetBool("show"));
        Assert.False(w.gameObject.activeSelf);
        Assert.Equal("Locked", p.sub.text);
        Frames(3);
        Assert.Equal("", p.sub.text);
        // Once the pipe is held, a click swings, breaks the lock, spawns the door and parks the
        // padlock at x 9999.
        Tap(Mouse0);
        Assert.True(p.pipeAnim.GetBool("attack") && p.swing.isPlaying && p.breaklock.isPlaying && p.doorspawn.activeSelf);
        Assert.Equal(9999, p.pad.transform.position.x);
    }

    [Fact]
    public void KeypadOpensTheDoorOnlyForTheRandomCode()
    {
        var r = Make<codeRNG>();
        var k = Zone<keypad>(default);
        Off(k.keypadUI, k.pauseBlocker, k.doorTrigger);
        Frame();
        Assert.Matches("^[0-9]{4}$", r.codetext.text);
        Assert.Equal(codeRNG.code, r.codetext.text);
        Tap(E);
        Assert.True(k.keypadUI.activeSelf && k.pauseBlocker.activeSelf && PlayerMovement.pauseMovement);
        // mouseVisible is 1 while the pad is open and 0 once it has closed.
        Assert.Equal(1, Settings.mouseVisible);
        // OK with no digits entered does nothing: no press flag and no button sound.
        k.ok();
        Assert.False(k.pressedOk || k.button.isPlaying);
        Type(k, "12");
        k.reset();
        Assert.Equal("", k.code.text);
        // Uses 1111 unless that is the code, then 2222, so the entry is always wrong; the extra
        // "3" shows the field keeps only four digits.
        string wrong = codeRNG.code == "1111" ? "2222" : "1111";
        Type(k, wrong + "3");
        Assert.Equal(wrong, k.code.text);
        k.ok();
        // A wrong code is cleared after a frame, and Escape closes the pad and clears a partial
        // entry.
        Frame();
        Assert.Equal("", k.code.text);
        Type(k, "5");
        Tap(Escape);
        Assert.False(k.keypadUI.activeSelf);
        Assert.Equal("", k.code.text);
        Tap(E);
        Type(k, codeRNG.code);
        k.ok();
        // The right code unlocks: door trigger on, lock trigger and pad off, movement back, with
        // the blocker kept up for half a second.
        Frame();
        Assert.True(k.unlocked && k.doorTrigger.activeSelf && k.pauseBlocker.activeSelf);
        Assert.False(k.lockTrigger.activeSelf || k.keypadUI.activeSelf || PlayerMovement.pauseMovement);
        Frames(0.5f);
        Assert.False(k.pauseBlocker.activeSelf);
        Assert.Equal(0, Settings.mouseVisible);
    }

    [Fact]
    public void KeypadWithASetCodeOpensAndSoundsForIt()
    {
        var g = Make<codeGenerator>();
        g.ownCode = true;
        g.thisCode = "4711";
        var k = Zone<keypad2>(default);
        Off(k.keypadUI, k.doorTrigger);
        Frame();
        Assert.Equal("4711", codeGenerator.correctCode);
        // allSameCode replaces the set code with four copies of the digit rngCode, so rngCode 7
        // gives "7777".
        g.allSameCode = true;
        Frame();
        Assert.Equal(new string((char)('0' + g.rngCode), 4), codeGenerator.correctCode);
        Tap(E);
        Type(k, codeGenerator.correctCode);
        k.ok();
        Frame();
        Assert.True(k.correct.isPlaying && k.doorTrigger.activeSelf);
        Assert.False(k.lockTrigger.activeSelf);
    }
}
