/*
 * Drives the scene scripts that react to elapsed time or to the player entering trigger boxes,
 * then asserts on what they change: the loaded scene, blackscreen.fading, playing audio, active
 * objects and PlayerPrefs keys. Zones are built at x 0, 4 or -4, and one player, created on first
 * use, is moved between them by Go, with x 9 lying outside every zone. Leaving to x 9 and entering
 * again is how the tests tell one-shot zones from repeating ones. Until and LoadsAt take absolute
 * Time.time values, so the times in each test count from that test's start.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class TriggerTests : Scene
{
    PlayerMovement p;

    /// <summary>
    /// Created lazily, so tests that only use timed scripts never add a player or a floor.
    /// </summary>
    PlayerMovement P => p ??= Player(new Vector3(9, 0, 0));

    // Moves the player to x (zones stand at x 0 and 4, x 9 is outside) and runs a frame.
    void Go(float x)
    {
        // Only x changes; y 1.81 keeps the player standing on the floor where Scene.Player placed
        // it.
        P.transform.position = new Vector3(x, 1.81f, 0);
        Frame();
    }

    /// <summary>
    /// Takes an absolute time, not a length: Until(15.1) after Until(14.9) runs only 0.2 s.
    /// </summary>
    static void Until(float t) => Frames(t - Time.time);

    /// <summary>
    /// Checks a load at time t to within 0.1 s: the active scene must not change before t - 0.1 and
    /// must be the given scene by t + 0.1.
    /// </summary>
    static void LoadsAt(float t, string scene)
    {
        string was = Loaded;
        Until(t - 0.1f);
        Assert.Equal(was, Loaded);
        Until(t + 0.1f);
        Assert.Equal(scene, Loaded);
    }

    [Fact]
    public void TheOpeningFadesAtFifteenAndLoadsNasBytAtEighteen()
    {
        // firstscene is expected to leave fading null until 15 s, set it to slowIn after that, and
        // load its scene at 18 s.
        Make<firstscene>();
        Until(14.9f);
        Assert.Null(blackscreen.fading);
        Until(15.1f);
        Assert.Equal("slowIn", blackscreen.fading);
        LoadsAt(18, "nas byt");
    }

    [Fact]
    public void TheLogoShowsAtTwoAndAHalfAndCH1P2LoadsAtEightAndAHalf()
    {
        GameObject logo = Make<logoIntro>().logo;
        // The logo is switched off first, so that its switching on at 2.5 s can be seen.
        logo.SetActive(false);
        Until(2.4f);
        Assert.False(logo.activeSelf);
        Until(2.6f);
        Assert.True(logo.activeSelf);
        LoadsAt(8.5f, "CH1P2");
    }

    [Fact]
    public void TheIntroCutsceneFadesHidesTheStoryAndHandsOverToThePlayer()
    {
        umyvadloscene u = Make<umyvadloscene>();
        u.player.SetActive(false);
        // fades[i] is the value expected from at[i] on. Each step checks the previous value 0.1 s
        // before and the new one 0.1 s after, with the player still hidden; step 1, for example,
        // expects null at 14.9 and slowIn at 15.1.
        string[] fades = { null, "slowIn", "out", "in", "out" };
        float[] at = { 0, 15, 19, 22, 22.8f };
        for (int i = 1; i < 5; i++)
        {
            Until(at[i] - 0.1f);
            Assert.Equal(fades[i - 1], blackscreen.fading);
            Assert.False(u.player.activeSelf);
            Until(at[i] + 0.1f);
            Assert.Equal(fades[i], blackscreen.fading);
        }
        // After the last fade at 22.8 s, the story, cutscene camera and pauseBlocker are expected
        // off and the player on.
        Assert.False(u.story.activeSelf);
        Assert.True(u.player.activeSelf);
        Assert.False(u.cutscenecam.activeSelf);
        Assert.False(u.pauseBlocker.activeSelf);
    }

    [Fact]
    public void EndingZeroShowsItsLinesThenCreditsAndEndingOneLoadsTheMenu()
    {
        konecstory k = Make<konecstory>();
        TMP_Text[] l = { k.l1, k.l2, k.l3, k.l4, k.l5 };
        float[] at = { 4, 16, 29, 42, 54, 70 };
        for (int i = 0; i < 5; i++) l[i].text = "line " + i;
        for (int i = 0; i < 6; i++)
        {
            Until(at[i] - 0.1f);
            Assert.Equal(i == 0 ? "" : l[i - 1].text, k.sub.text);
            Until(at[i] + 0.1f);
            Assert.Equal(i == 5 ? "" : l[i].text, k.sub.text);
        }
        // whichend 0 then loads credits at 82 s. A second konecstory with whichend 1 is expected
        // to load menu 70 s after it is built.
        LoadsAt(82, "credits");
        float t = Time.time;
        Make<konecstory>().whichend = 1;
        LoadsAt(t + 70, "menu");
    }

    [Fact]
    public void FallingInHandsOverToTheCutsceneCameraAndLoadsCH2P7()
    {
        fallingTrigger f = Zone<fallingTrigger>(default);
        // Fill gave the zone a new object of its own, so it is replaced with the player's object
        // to check that this one is hidden.
        f.player = P.gameObject;
        f.cutsceneCam.SetActive(false);
        f.pauseBlocker.SetActive(false);
        // slotID1 is set before entry, so the lighter shows at once. slotID2 is set only after
        // entry, yet the pipe is expected to show within 0.2 s.
        PlayerPrefs.SetString("slotID1", "lighter");
        Go(0);
        float t = Time.time;
        Assert.False(P.gameObject.activeSelf);
        Assert.True(f.cutsceneCam.activeSelf && f.pauseBlocker.activeSelf && f.lighter.activeSelf);
        Assert.False(f.pipe.activeSelf);
        PlayerPrefs.SetString("slotID2", "pipe");
        Until(t + 0.2f);
        Assert.True(f.pipe.activeSelf);
        // Fading is expected to stay null until 0.2 to 0.3 s after entry and then become
        // instantIn. The load follows at 11.25 s.
        Assert.Null(blackscreen.fading);
        Until(t + 0.3f);
        Assert.Equal("instantIn", blackscreen.fading);
        LoadsAt(t + 11.25f, "CH2P7");
    }

    [Fact]
    public void ForestExitsFadeAndLoadTheirScenesAfterTwoSeconds()
    {
        // Each case gives entering, otherThanForest and the scene expected. With otherThanForest
        // set, the zone's sceneID is loaded; otherwise entering 0 and 1 load scenes that do not
        // depend on sceneID.
        foreach (var (entering, other, scene) in new[] { (0, false, "CH3P11"), (1, false, "CH3P6"), (0, true, "CH2P1") })
        {
            // Clearing p and fading makes each case build a new player and start with no fade.
            p = null;
            blackscreen.fading = null;
            enterForest e = Zone<enterForest>(default);
            e.entering = entering;
            e.otherThanForest = other;
            e.sceneID = "CH2P1";
            e.pauseBlocker.SetActive(false);
            Go(0);
            Assert.Equal("in", blackscreen.fading);
            Assert.True(e.pauseBlocker.activeSelf);
            LoadsAt(Time.time + 2, scene);
        }
    }

    [Fact]
    public void RestartSetsTheSoundVolumeAndLoadsTheSceneAfterSevenSeconds()
    {
        restartScene r = Make<restartScene>();
        r.sceneID = "CH2P4";
        Frame();
        // After the first frame the sound volume is expected at 0.483, and the scene named by
        // sceneID is expected to load at 7 s.
        Assert.Equal(0.483f, r.sound.volume);
        LoadsAt(7, "CH2P4");
    }

    [Fact]
    public void SceneStartSavesProgressClearsSlotOneAndTurnsTheSkybox()
    {
        // A fresh skybox material lets the rotation be read back; after 1 s it is expected to
        // equal twice Time.time, to 4 decimal places.
        RenderSettings.skybox = new Material();
        PlayerPrefs.SetString("slotID1", "lighter");
        gameSceneSettings g = Make<gameSceneSettings>();
        g.sceneID = "CH2P3";
        g.hideSlot1 = true;
        Frames(1);
        Assert.Equal("CH2P3", PlayerPrefs.GetString("GameProgress"));
        // hideSlot1 is expected to empty slotID1, and sceneID to be saved as GameProgress. With
        // ignoreProgress set, the second object must leave both keys as they were.
        Assert.Equal("", PlayerPrefs.GetString("slotID1"));
        Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"), 4);
        PlayerPrefs.SetString("slotID1", "lighter");
        g = Make<gameSceneSettings>();
        g.sceneID = "CH2P4";
        g.ignoreProgress = true;
        Frame();
        Assert.Equal("CH2P3", PlayerPrefs.GetString("GameProgress"));
        Assert.Equal("lighter", PlayerPrefs.GetString("slotID1"));
    }

    [Fact]
    public void TheCheckpointSavesItsIdAndShowsTheAutosaveOnce()
    {
        saveTrigger s = Zone<saveTrigger>(default);
        s.saveID = "CH2P5";
        Go(0);
        Assert.Equal("CH2P5", PlayerPrefs.GetString("saveID"));
        Assert.True(s.autosave.GetBool("saving"));
        // The saving trigger is reset by hand, so that a second entry after leaving to x 9 can be
        // seen not to set it again.
        s.autosave.ResetTrigger("saving");
        Go(9);
        Go(0);
        Assert.False(s.autosave.GetBool("saving"));
    }

    [Fact]
    public void MusicZonesFadePauseLowerStartAndPlayTheirSounds()
    {
        // All five zones share the origin, so one Go(0) enters them all. Inside, fo.music is
        // expected to fall from 0.8 at 0.2 per second, giving 0.6 after one second and 0 well
        // within 18 more. The pitcher eases pitch to 0.65, and musicTrigger type 1 brings the
        // volume to reqVol 0.5.
        musicFadeOut fo = Zone<musicFadeOut>(default);
        fo.musicSet = 0.8f;
        fo.musicFadeSpeed = 0.2f;
        musicPitcher pi = Zone<musicPitcher>(default);
        pi.mPitch = 1;
        musicTrigger mt = Zone<musicTrigger>(default);
        mt.type = 1;
        mt.reqVol = 0.5f;
        soundTrigger st = Zone<soundTrigger>(default);
        musicPauser mp = Zone<musicPauser>(default);
        mp.continuous = true;
        mp.music.Play();
        Go(9);
        Frames(1);
        Assert.Equal(0.8f, fo.music.volume);
        Assert.Equal(1, pi.music.pitch);
        Assert.False(mt.music.isPlaying || st.sound.isPlaying);
        // mp.mode sets what entering does to mp.music: mode 3 is expected to stop it, 4 to start
        // it, 1 to stop it again, and 2 to start it and, with continuous false, switch the zone
        // off.
        mp.mode = 3;
        Go(0);
        Assert.False(mp.music.isPlaying);
        Assert.True(st.sound.isPlaying);
        Frames(1);
        Assert.Equal(0.6f, fo.music.volume, 2);
        Assert.True(mt.music.isPlaying);
        st.sound.Stop();
        mt.music.Stop();
        mp.mode = 4;
        Go(9);
        Go(0);
        Frame();
        Assert.True(mp.music.isPlaying);
        Assert.False(st.sound.isPlaying || mt.music.isPlaying);
        mp.mode = 1;
        // soundTrigger is expected to play only once unless moreThanOnce is set: the re-entry in
        // mode 4 leaves it silent, while the one after setting the flag plays it.
        st.moreThanOnce = true;
        Go(9);
        Go(0);
        Assert.False(mp.music.isPlaying);
        Assert.True(st.sound.isPlaying);
        mp.mode = 2;
        mp.continuous = false;
        Go(9);
        Go(0);
        Assert.True(mp.music.isPlaying);
        Assert.False(mp.gameObject.activeSelf);
        Frames(18);
        Assert.Equal(0, fo.music.volume);
        Assert.Equal(0.65f, pi.music.pitch, 2);
        Assert.Equal(0.5f, mt.music.volume, 2);
    }

    [Fact]
    public void SewerZonesLightTheLighterStopTheWaterAndScreamOnce()
    {
        sewerEnterTrigger e = Zone<sewerEnterTrigger>(default);
        sewerLeaveTrigger l = Zone<sewerLeaveTrigger>(new Vector3(4, 0, 0));
        sewerScreamTrigger s = Zone<sewerScreamTrigger>(new Vector3(-4, 0, 0));
        // The leave zone shares the enter zone's water source, so that one AudioSource is started
        // on entry and stopped on leaving.
        l.sewerWater = e.sewerWater;
        e.lighter.SetActive(false);
        e.lighterHandIcon.SetActive(false);
        s.amb.Play();
        Go(0);
        Assert.True(e.lighter.activeSelf && e.lighterHandIcon.activeSelf);
        Assert.False(e.lighterPocketIcon.activeSelf);
        Assert.True(e.lighterSound.isPlaying && e.sewerAmb.isPlaying && e.sewerWater.isPlaying);
        // The ambience is stopped by hand, to check that a second entry does not start it again.
        e.sewerAmb.Stop();
        Go(9);
        Go(0);
        Assert.False(e.sewerAmb.isPlaying);
        Go(4);
        Assert.False(e.sewerWater.isPlaying);
        Go(-4);
        Assert.True(s.scream.isPlaying);
        Assert.False(s.amb.isPlaying);
        // Entering the scream zone is expected to start the scream and stop amb at once, and to
        // start the music about 1 s later. A second entry must not scream again.
        float t = Time.time;
        Until(t + 0.9f);
        Assert.False(s.music.isPlaying);
        Until(t + 1.1f);
        Assert.True(s.music.isPlaying);
        s.scream.Stop();
        Go(9);
        Go(-4);
        Assert.False(s.scream.isPlaying);
    }

    [Fact]
    public void RustlingPlaysARustleAndMovesAfterItsInterval()
    {
        rustling r = Make<rustling>();
        AudioSource[] sounds = { r.r1, r.r2, r.r3, r.r4 };
        // spots[i] and sounds[i] are what rngpos and rngsound equal to i + 1 are expected to pick.
        // Scene fixes the random seed at 1, so each run draws the same values.
        Vector3[] spots = { new Vector3(-5.8f, 0, 0), new Vector3(5.8f, 0, 0), new Vector3(0, 0, 5.8f), new Vector3(0, 0, -5.8f) };
        Frame();
        int time = r.rngtime, sound = r.rngsound, pos = r.rngpos;
        // rngtime is used as an absolute time, counted from the test's start: no sound may play
        // before it.
        Until(time - 0.1f);
        Assert.DoesNotContain(sounds, a => a.isPlaying);
        Until(time + 0.1f);
        for (int i = 0; i < 4; i++) Assert.Equal(i == sound - 1, sounds[i].isPlaying);
        Assert.Equal(spots[pos - 1], r.transform.localPosition);
    }

    [Fact]
    public void SlowMotionSetsOrEasesTimeToAThirdAndStopsItWhilePaused()
    {
        slowingTimeScale s = Zone<slowingTimeScale>(default);
        // Type 1 is expected to set timeScale to 0.35 at once, and pause to hold it at 0. Type 0
        // eases it from timescale 1 instead, so after one second it lies between 0.36 and 0.99
        // with amb volume below 0.177, and after six more it is near 0.35.
        s.type = 1;
        Go(0);
        Frame();
        Assert.Equal(0.35f, Time.timeScale);
        pause.isPaused = true;
        Frame();
        Assert.Equal(0, Time.timeScale);
        pause.isPaused = false;
        s.type = 0;
        s.timescale = 1;
        Frames(1);
        Assert.InRange(Time.timeScale, 0.36f, 0.99f);
        Assert.True(s.amb.volume < 0.177f);
        Frames(6);
        Assert.Equal(0.35f, Time.timeScale, 2);
    }

    [Fact]
    public void TheFirstEntryShowsTheObjectiveAndTheTutorial()
    {
        newObjective n = Zone<newObjective>(default);
        tutorial t = Zone<tutorial>(default);
        // Only the first entry is expected to copy objText, play the sound, set both show flags
        // and hide tutoPrev. The values reset afterwards show that a second entry changes none of
        // them.
        n.objText.text = "Find the key";
        Go(0);
        Assert.Equal("Find the key", n.objective.text);
        Assert.True(n.sound.isPlaying);
        Assert.True(n.newObj.GetBool("show") && t.tuto.GetBool("show"));
        Assert.False(t.tutoPrev.activeSelf);
        n.objText.text = "";
        n.sound.Stop();
        t.tutoPrev.SetActive(true);
        Go(9);
        Go(0);
        Assert.Equal("Find the key", n.objective.text);
        Assert.False(n.sound.isPlaying);
        Assert.True(t.tutoPrev.activeSelf);
    }

    [Fact]
    public void SubtitlesShowForTheirLengthAndVoiceLinesPlayInTheVoiceLanguage()
    {
        singleSubInfoTrigger s = Zone<singleSubInfoTrigger>(default);
        s.lenght = 2;
        s.onlyOnce = true;
        s.line1.text = "hi";
        Go(9);
        // With onlyOnce set, an entry while sub already shows text is expected to be skipped
        // without using up the single showing, so the next entry still shows hi.
        s.sub.text = "busy";
        Go(0);
        Assert.Equal("busy", s.sub.text);
        s.sub.text = "";
        Go(9);
        Go(0);
        float t = Time.time;
        Assert.Equal("hi", s.sub.text);
        // The line stays for lenght 2 s and is then cleared. Another entry shows nothing while
        // onlyOnce holds, and shows hi again once onlyOnce is turned off.
        Until(t + 1.9f);
        Assert.Equal("hi", s.sub.text);
        Until(t + 2.1f);
        Assert.Equal("", s.sub.text);
        Go(9);
        Go(0);
        Assert.Equal("", s.sub.text);
        s.onlyOnce = false;
        Go(9);
        Go(0);
        Assert.Equal("hi", s.sub.text);
        // Settings.voice decides which voice source plays: eng and cze each play their own, and an
        // empty value plays neither. The subtitle shows in every case for lenght 1 s, and a second
        // entry plays and shows nothing.
        foreach (string voice in new[] { "eng", "cze", "" })
        {
            Settings.voice = voice;
            singleVoiceLineTrigger v = Zone<singleVoiceLineTrigger>(new Vector3(4, 0, 0));
            v.lenght = 1;
            v.line1.text = "line";
            Go(4);
            Assert.Equal("line", v.sub.text);
            Assert.Equal(voice == "eng", v.voiceENG.isPlaying);
            Assert.Equal(voice == "cze", v.voiceCZE.isPlaying);
            v.voiceENG.Stop();
            v.voiceCZE.Stop();
            Frames(1.1f);
            Assert.Equal("", v.sub.text);
            Go(9);
            Go(4);
            Assert.False(v.voiceENG.isPlaying || v.voiceCZE.isPlaying);
            Assert.Equal("", v.sub.text);
        }
    }

    [Fact]
    public void ObjectSwitchesTurnObjectsOnAndOff()
    {
        // The zone at 0 is expected to turn its object on only once; the one at 4, with continuous
        // set, turns its object off on every entry, which is checked twice.
        activateDeactivateObject on = Zone<activateDeactivateObject>(default);
        activateDeactivateObject off = Zone<activateDeactivateObject>(new Vector3(4, 0, 0));
        on.activate = true;
        on.obj.SetActive(false);
        off.continuous = true;
        Go(0);
        Assert.True(on.obj.activeSelf);
        on.obj.SetActive(false);
        Go(9);
        Go(0);
        Assert.False(on.obj.activeSelf);
        for (int i = 0; i < 2; i++)
        {
            Go(4);
            Assert.False(off.obj.activeSelf);
            off.obj.SetActive(true);
            Go(9);
        }

        // With variant 0, obj2 is expected to stay off; with variant 1, obj2 is expected to follow
        // obj1's active state.
        ifActive f = Make<ifActive>();
        Frame();
        Assert.False(f.obj2.activeSelf);
        f.variant = 1;
        Frame();
        Assert.True(f.obj2.activeSelf);
        f.obj1.SetActive(false);
        Frame();
        Assert.False(f.obj2.activeSelf);

        selfDeactivate d = Make<selfDeactivate>();
        // setCount counts seconds: the object is expected to switch itself off between 1.9 and 2.1
        // s after the count is set.
        d.setCount = 2;
        float t = Time.time;
        Until(t + 1.9f);
        Assert.True(d.gameObject.activeSelf);
        Until(t + 2.1f);
        Assert.False(d.gameObject.activeSelf);

        // count 0 is expected to choose among all 14 positions, and any other count among the
        // first count of them; only the chosen itemPos becomes active.
        foreach (int count in new[] { 0, 5 })
        {
            randomItemPos r = Make<randomItemPos>();
            r.count = count;
            GameObject Pos(int i) => (GameObject)typeof(randomItemPos).GetField("itemPos" + i).GetValue(r);
            for (int i = 1; i <= 14; i++) Pos(i).SetActive(false);
            Frame();
            Assert.InRange(r.rng, 1, count == 0 ? 14 : count);
            for (int i = 1; i <= 14; i++) Assert.Equal(i == r.rng, Pos(i).activeSelf);
        }
        // Twenty objects with count 2 check that both values occur and no others do, with the
        // draws fixed by the seed.
        randomItemPos[] two = Enumerable.Range(0, 20).Select(i => Make<randomItemPos>()).ToArray();
        foreach (randomItemPos r in two) r.count = 2;
        Frame();
        Assert.Equal(new[] { 1, 2 }, two.Select(r => r.rng).Distinct().OrderBy(n => n));
    }
}
