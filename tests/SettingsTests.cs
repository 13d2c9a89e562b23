/*
 * Checks the settings scripts against the values they keep in PlayerPrefs and against engine state
 * such as audio volume, vsync, the cursor, the locale and the screen. Each test builds its
 * scripts, runs frames, then asserts on both the objects and the stored keys. Effects and Toggles
 * gather the post-processing, vsync and toggle states so that one call checks them all together.
 * The tests rely on Scene's constructor clearing the scripts' static fields, since values such as
 * Settings.hours, Settings.language or pause.isPaused outlive the objects that set them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

public class SettingsTests : Scene
{
    /// <summary>
    /// Runs one frame after building, so the caller's assertions already see the saved values
    /// applied.
    /// </summary>
    static Settings Make()
    {
        Settings s = Make<Settings>();
        Frame();
        return s;
    }

    static void Effects(Settings s, bool on)
    {
        // The volume field is private, so it is read by reflection. If the field is renamed,
        // GetField returns null and GetValue throws a NullReferenceException.
        var v = (Volume)typeof(Settings).GetField("postProcessingVolume", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s);
        // TryGet finds all three effects because Scene.Add puts Bloom, ChromaticAberration and
        // MotionBlur into every Volume it creates.
        v.profile.TryGet(out Bloom b);
        v.profile.TryGet(out ChromaticAberration c);
        v.profile.TryGet(out MotionBlur m);
        // All five flags must equal the one value: the three effects plus the details and
        // subtitles objects.
        Assert.Equal(new[] { on, on, on, on, on }, new[] { b.active, c.active, m.active, s.details.activeSelf, s.subtitles.activeSelf });
        Assert.Equal(on ? 1 : 0, QualitySettings.vSyncCount);
        // Each of the four keys is expected to be stored as 1 when on and 0 when off.
        Assert.All(new[] { "bloom", "chromab", "subtitles", "vsync" }, k => Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt(k)));
    }

    static bool[] Toggles(Settings s) => new[] { s.bloomToggle.isOn, s.chromabToggle.isOn, s.subToggle.isOn, s.vsyncTog.isOn };

    [Fact]
    public void SavedSettingsAreAppliedWithDefaultsOfOne()
    {
        // Scene.Make is called here instead of the local Make, so the subtitle text can be set
        // before the first frame, which must then clear it to empty.
        Settings s = Make<Settings>();
        s.sub.text = "old line";
        Frame();
        // No keys have been saved yet in this test, so every setting is expected at its default of
        // 1, with the frame rate capped at 60.
        Effects(s, true);
        Assert.Equal(new[] { true, true, true, true }, Toggles(s));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, s.volumeSlider.value);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal("", s.sub.text);
        // Zeros are saved before a second Settings is built, to check that stored values are read
        // at startup instead of the defaults.
        foreach (string k in new[] { "bloom", "chromab", "subtitles", "vsync" }) PlayerPrefs.SetInt(k, 0);
        PlayerPrefs.SetFloat("VolumeValue", 0);
        s = Make();
        Effects(s, false);
        Assert.Equal(new[] { false, false, false, false }, Toggles(s));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ChangedSettingsApplyAndSave()
    {
        Settings s = Make();
        specialVFX fx = Make<specialVFX>();
        // Each toggle is expected to apply and save at once. The frame lets the specialVFX built
        // alongside react and hide its vfxObject.
        s.ToggleBloom(false);
        s.ToggleChromab(false);
        s.ToggleSub(false);
        s.ToggleVsync(false);
        Frame();
        Effects(s, false);
        Assert.False(fx.vfxObject.activeSelf);
        s.ToggleBloom(true);
        s.ToggleChromab(true);
        s.ToggleSub(true);
        s.ToggleVsync(true);
        Frame();
        Effects(s, true);
        Assert.True(fx.vfxObject.activeSelf);
        // The toggle alone changes nothing; only ApplyGraphics is expected to carry it to
        // Screen.fullScreen.
        s.fullscreenTog.isOn = false;
        s.ApplyGraphics();
        Assert.False(Screen.fullScreen);
        s.volumeSlider.value = 0.3f;
        s.SaveVolume();
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("VolumeValue"));
        Assert.Equal(0.3f, AudioListener.volume);
        // Fill creates the boxes active, so Back first closes them. Opening both then checks that
        // Controls and QuitWarning do not close each other.
        s.Back();
        s.Controls();
        s.QuitWarning();
        Assert.True(s.controlsBox.activeSelf && s.quitBox.activeSelf);
        s.Back();
        Assert.False(s.controlsBox.activeSelf || s.quitBox.activeSelf);
        s.Controls();
        s.QuitWarning();
        // Escape, held for one frame through Tap, must close both boxes just as Back does.
        Tap(KeyCode.Escape);
        Assert.False(s.controlsBox.activeSelf || s.quitBox.activeSelf);
    }

    [Fact]
    public void PlayTimeRollsOverAndStopsWhilePaused()
    {
        // The saved time is 1:59:58. About 2 seconds of frames carry the seconds over 59, which in
        // turn carries the minutes over 59, ending at 2:00:00 in both the static fields and
        // PlayerPrefs.
        PlayerPrefs.SetInt("hours", 1);
        PlayerPrefs.SetInt("minutes", 59);
        PlayerPrefs.SetInt("seconds", 58);
        Make();
        Frames(2.1f);
        Assert.Equal(new[] { 2, 0, 0 }, new[] { Settings.hours, Settings.minutes, Settings.seconds });
        Assert.Equal(new[] { 2, 0, 0 }, new[] { "hours", "minutes", "seconds" }.Select(PlayerPrefs.GetInt));
        // At timeScale 0, two seconds of frames must add nothing; at timeScale 1, one second adds
        // exactly one.
        Time.timeScale = 0;
        Frames(2);
        Assert.Equal(0, Settings.seconds);
        Time.timeScale = 1;
        Frames(1);
        Assert.Equal(1, Settings.seconds);
    }

    [Fact]
    public void CursorFollowsMouseVisible()
    {
        Make();
        Assert.True(Cursor.lockState == CursorLockMode.Locked && !Cursor.visible);
        // A mouseVisible of 2 must unlock and show the cursor. A negative value is expected to be
        // set back to 0 within one frame, with the cursor hidden by the next frame.
        Settings.mouseVisible = 2;
        Frame();
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
        Settings.mouseVisible = -1;
        Frame();
        Assert.Equal(0, Settings.mouseVisible);
        Frame();
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void F2ShowsFpsWhichFreezesWhilePaused()
    {
        Make();
        Frames(1);
        Assert.Equal("", Engine.Label);
        // Tap runs a single frame of 1/60 s, from which the label is expected to read 60. A second
        // tap clears the label.
        Tap(KeyCode.F2);
        Assert.Equal("fps: 60", Engine.Label);
        // While pause.isPaused is set, the label must keep its last reading through a further
        // second of frames.
        pause.isPaused = true;
        Engine.Run(1, 0.1f);
        Assert.Equal("fps: 60", Engine.Label);
        Tap(KeyCode.F2);
        Assert.Equal("", Engine.Label);
    }

    [Fact]
    public void TextLanguageSelectsLocaleAndGameOverPanel()
    {
        Settings s = Make();
        mailbox m = Make<mailbox>();
        Frame();
        // With no saved textlanguage, the first available locale is expected. Saving 1 selects the
        // second locale on the next frame, and the mailbox back label follows it.
        Assert.Equal("eng", Settings.language);
        Assert.Same(LocalizationSettings.AvailableLocales.Locales[0], LocalizationSettings.SelectedLocale);
        Assert.Equal("ESC - Back", m.back.text);
        PlayerPrefs.SetInt("textlanguage", 1);
        Frame();
        Assert.Equal("cze", Settings.language);
        Assert.Same(LocalizationSettings.AvailableLocales.Locales[1], LocalizationSettings.SelectedLocale);
        Assert.Equal("ESC - Zpět", m.back.text);
        // Settings is switched off first so that, in the next frame, only gameover acts on the
        // cursor. With the saved language still 1, gameover is expected to free the cursor and
        // show only CZEver.
        s.gameObject.SetActive(false);
        gameover g = Make<gameover>();
        g.ENGver.SetActive(false);
        g.CZEver.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Frame();
        Assert.True(Cursor.lockState == CursorLockMode.None && Cursor.visible);
        Assert.True(g.CZEver.activeSelf);
        Assert.False(g.ENGver.activeSelf);
    }

    [Fact]
    public void ResolutionsListEachWideSizeOnce()
    {
        ResolutionDropdown r = Make<ResolutionDropdown>();
        Frame();
        // Expects three entries, each listed once, with 1920x1080 at index 1 selected.
        Assert.Equal(new[] { "1280x720", "1920x1080", "2560x1440" }, r.resolutionDropdown.options.Select(o => o.text));
        Assert.Equal(1, r.resolutionDropdown.value);
        Screen.fullScreen = false;
        // SetRes is expected to turn fullscreen on as well, so fullscreen is turned off first to
        // make the change visible.
        r.SetRes(2);
        Assert.True(Screen.width == 2560 && Screen.height == 1440 && Screen.fullScreen);
    }

    /// <summary>
    /// Compares where the two rotations point, within 0.001, so rotations given by different Euler
    /// angles or by negated quaternions still match.
    /// </summary>
    static void Look(Quaternion q, float pitch, float yaw) =>
        Assert.True(Vector3.Distance(Quaternion.Euler(pitch, yaw, 0) * Vector3.forward, q * Vector3.forward) < 1e-3f);

    [Fact]
    public void MouseLookPitchesAndTurns()
    {
        MouseLook m = Make<MouseLook>();
        m.Sensitivity = 100;
        Frame();
        // After the first frame, the slider is expected to hold the default sensitivity of 1.5.
        Assert.Equal(1.5f, m.SensSlider.value);
        m.SensSlider.value = 2;
        m.SaveSens();
        Assert.Equal(2, PlayerPrefs.GetFloat("SensValue"));
        Engine.SetAxis("Mouse X", 0.45f);
        Engine.SetAxis("Mouse Y", 1);
        Frames(1);
        // With positive Mouse Y, the view is expected to stop at -90 pitch while the body turns to
        // 90. With pauseMovement set, the opposite input must change neither rotation.
        Look(m.transform.localRotation, -90, 0);
        Look(m.playerBody.rotation, 0, 90);
        PlayerMovement.pauseMovement = true;
        Engine.SetAxis("Mouse Y", -1);
        Frames(1);
        Look(m.transform.localRotation, -90, 0);
        Look(m.playerBody.rotation, 0, 90);
    }

    [Fact]
    public void CarLookIsClampedToTheSeat()
    {
        MouseLookCar m = Make<MouseLookCar>();
        m.Sensitivity = 100;
        Engine.SetAxis("Mouse X", 2);
        Engine.SetAxis("Mouse Y", 2);
        Frames(1);
        // The car view is expected to stop at -15 pitch and 55 yaw with positive input, and at 25
        // and -75 with negative input, so each axis has unequal limits on its two sides.
        Look(m.transform.localRotation, -15, 0);
        Look(m.playerBody.localRotation, 0, 55);
        Engine.SetAxis("Mouse X", -2);
        Engine.SetAxis("Mouse Y", -2);
        Frames(2);
        Look(m.transform.localRotation, 25, 0);
        Look(m.playerBody.localRotation, 0, -75);
    }
}
