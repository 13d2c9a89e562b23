/*
 * Drives the menu, pause, scene-player, fade and HUD behaviours through the Scene harness. Each
 * test builds a component with Make, advances time with Frame or Frames and feeds keys with Tap.
 * It then asserts on active flags, audio, PlayerPrefs and statics shared between scripts, such as
 * blackscreen.fading, Settings.mouseVisible and pause.isPaused. Loaded and Engine report the scene
 * a component asked for and the quit and URL requests. Menu state comes from PlayerPrefs, so prefs
 * must be written before the menu's first frame.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuJobsTests : Scene
{
    /// <summary>
    /// Writes GameProgress, only when one is given, and level before creating the menu and running
    /// a frame, so the menu's first update already sees them.
    /// </summary>
    static menu Menu(string progress = null, int level = 0)
    {
        if (progress != null) PlayerPrefs.SetString("GameProgress", progress);
        PlayerPrefs.SetInt("level", level);
        menu m = Make<menu>();
        Frame();
        return m;
    }

    [Fact]
    public void OnlyTheFirstClickDismissesTheSplash()
    {
        menu m = Menu();
        Tap(KeyCode.Mouse0);
        Assert.False(m.startLogo.activeSelf);
        Assert.True(m.menuOpts.activeSelf);
        Assert.True(m.mouseClick.isPlaying);
        m.mouseClick.Stop();
        // Re-showing the logo and clicking again shows the splash handler runs once: the logo
        // stays up and the click sound, stopped beforehand, does not replay.
        m.startLogo.SetActive(true);
        Tap(KeyCode.Mouse0);
        Assert.True(m.startLogo.activeSelf);
        Assert.False(m.mouseClick.isPlaying);
    }

    [Fact]
    public void ContinueIsShownOnlyWithProgressAndLoadsAfterThreeSeconds()
    {
        menu m = Menu();
        // With no progress passed the stored value is CH1P0, and for it the continue button stays
        // hidden.
        Assert.Equal("CH1P0", PlayerPrefs.GetString("GameProgress"));
        Assert.False(m.continueBtn.activeSelf);
        // The menu rereads GameProgress every frame: CH1P1 shows only the grayed button, while
        // CH2P3 shows the live one and hides the grayed copy.
        PlayerPrefs.SetString("GameProgress", "CH1P1");
        Frame();
        Assert.True(m.continueBtnGrayed.activeSelf);
        PlayerPrefs.SetString("GameProgress", "CH2P3");
        Frame();
        Assert.True(m.continueBtn.activeSelf);
        Assert.False(m.continueBtnGrayed.activeSelf);
        Settings.mouseVisible = 1;
        // Continue snaps the fade to instantIn, hides the mouse and loads vaclavak three seconds
        // later.
        m.Continue();
        Assert.Equal("instantIn", blackscreen.fading);
        Assert.Equal(0, Settings.mouseVisible);
        LoadsAfter("vaclavak", 3f);
    }

    [Fact]
    public void NewGameWithProgressAsksFirst()
    {
        PlayerPrefs.SetInt("hours", 4);
        menu m = Menu("CH2P3");
        // With saved progress NewGame only opens the confirmation box and holds back the start
        // sound.
        m.NewGame();
        Assert.True(m.newGameBox.activeSelf);
        Assert.False(m.startGame.isPlaying);
        m.chapterID = "CH2P1";
        // chapterID is set first so the test can see that declining clears it along with both
        // boxes.
        m.NewGameNo();
        Assert.False(m.newGameBox.activeSelf);
        Assert.False(m.selectChapterBox.activeSelf);
        Assert.Equal("", m.chapterID);
        m.NewGame();
        // Confirming resets hours to 0 and staminaValue to 10, sets playingFromStart to 1, then
        // starts the slow fade and the start sound.
        m.NewGameYes();
        Assert.False(m.newGameBox.activeSelf);
        Assert.Equal("slowIn", blackscreen.fading);
        Assert.True(m.startGame.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("hours"));
        Assert.Equal(10, PlayerPrefs.GetFloat("staminaValue"));
        Assert.Equal(1, PlayerPrefs.GetInt("playingFromStart"));
        // maps is on at 2.45 seconds and off by 2.55, and CH1P0 is loaded after about 10.5 seconds
        // in all.
        Frames(2.45f);
        Assert.True(m.maps.activeSelf);
        Frames(0.1f);
        Assert.False(m.maps.activeSelf);
        Frames(8);
        Assert.Equal("CH1P0", Loaded);
    }

    [Fact]
    public void ChapterSelectUnlocksByLevel()
    {
        menu m = Menu();
        Assert.True(m.selectChapterButtonGray.activeSelf);
        Assert.False(m.selectChapterButton.activeSelf);
        // At level 0 chapters 2 to 5 show their gray textures and the select button stays grayed.
        Assert.Equal(new[] { m.ch2gray, m.ch3gray, m.ch4gray, m.ch5gray }, new[] { m.img2.texture, m.img3.texture, m.img4.texture, m.img5.texture });
        PlayerPrefs.SetInt("level", 3);
        Frame();
        Assert.True(m.selectChapterButton.activeSelf);
        // Level 3 unlocks only chapters 2 and 3, whose images and titles switch while 4 and 5 stay
        // gray.
        Assert.Equal(new[] { m.ch2, m.ch3, m.ch4gray, m.ch5gray }, new[] { m.img2.texture, m.img3.texture, m.img4.texture, m.img5.texture });
        Assert.Equal(new[] { true, true, false, false }, new[] { m.title2.activeSelf, m.title3.activeSelf, m.title4.activeSelf, m.title5.activeSelf });
        m.selectChapterBox.SetActive(false);
        // Picking a locked chapter leaves the confirmation box closed, and picking an unlocked one
        // opens it.
        m.SelectedCH4();
        Assert.False(m.selectChapterBox.activeSelf);
        m.SelectedCH3();
        Assert.True(m.selectChapterBox.activeSelf);
        m.SelectChapterYes();
        // Choosing a chapter sets playingFromStart to 0 and loads CH3P1 after the same 10.5
        // seconds.
        Assert.Equal(0, PlayerPrefs.GetInt("playingFromStart"));
        LoadsAfter("CH3P1", 10.5f);
    }

    [Fact]
    public void PanelsSoundsInfoAndMaps()
    {
        menu m = Menu();
        foreach (var (open, panel) in new (Action, GameObject)[] { (m.Options, m.opts), (m.Extras, m.extras), (m.Credits, m.creds), (m.SelectChapter, m.chapterSelect) })
        {
            panel.SetActive(false);
            open();
            Assert.True(panel.activeSelf);
            Assert.False(m.menuOpts.activeSelf || m.copyright.activeSelf);
            m.Back();
            Assert.False(panel.activeSelf);
            Assert.True(m.menuOpts.activeSelf && m.copyright.activeSelf);
        }
        m.enterButton();
        m.clicked();
        Assert.True(m.mouseEnter.isPlaying && m.mouseClick.isPlaying);
        m.chapterText.text = "Chapter";
        PlayerPrefs.SetInt("currentChapter", 3);
        Settings.hours = 1;
        Settings.minutes = 20;
        m.continueInfoShow();
        // The info line joins chapterText, the currentChapter pref and Settings.hours and minutes
        // in this form, and hiding it empties it.
        Assert.Equal("Chapter 3 | 1h 20m", m.continueInfo.text);
        m.continueInfoHide();
        Assert.Equal("", m.continueInfo.text);
        for (int c = 1; c <= 6; c++)
        {
            PlayerPrefs.SetInt("currentChapter", c);
            m = Menu();
            var maps = new[] { m.map1, m.map2, m.map3, m.map4, m.map5 };
            // For chapters 1 to 5 only the matching map is active, and chapter 6 shows map1 alone,
            // which c % 6 == 0 selects.
            Assert.Equal(new[] { c % 6 == 0 ? 1 : c }, Array.FindAll(new[] { 1, 2, 3, 4, 5 }, i => maps[i - 1].activeSelf));
        }
    }

    [Fact]
    public void QuitFadesTheMusicAndQuitsAfterTwoSeconds()
    {
        menu m = Menu();
        m.Quit();
        Frames(1);
        // One second into quitting, the music volume is near 0.25, and the quit request lands
        // between 1.9 and 2.1 seconds.
        Assert.Equal(0.25f, m.mVol, 2);
        Frames(0.9f);
        Assert.False(Engine.QuitRequested);
        Frames(0.2f);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        menu m = Menu();
        foreach (var (link, url) in new (Action, string)[] { (m.Itch, "examplestudio.example"), (m.Youtube, "youtube.com"), (m.Instagram, "instagram.com"), (m.Discord, "discord.com") })
        {
            link();
            // Each link button records a URL that contains its service's host.
            Assert.Contains(url, Engine.OpenedURL);
        }
    }

    [Fact]
    public void EscapeLeavesToTheMenuAndPauseFreezesTheGame()
    {
        pause p = Make<pause>();
        Frame();
        Assert.False(p.pauseMenu.activeSelf);
        // Escape while the pause menu is closed loads no scene.
        Tap(KeyCode.Escape);
        Assert.Equal("", Loaded);
        p.PauseGame();
        // PauseGame stops time and audio and sets isPaused, and after one frame the mouse is
        // shown. ResumeGame undoes all of it.
        Assert.True(p.pauseMenu.activeSelf && pause.isPaused && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Frame();
        Assert.Equal(1, Settings.mouseVisible);
        p.ResumeGame();
        Assert.False(p.pauseMenu.activeSelf || pause.isPaused || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Settings.mouseVisible);
        p.PauseGame();
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        p.pauseBlocker.SetActive(false);
        // With pauseBlocker off, Escape while paused unpauses, frees and shows the cursor,
        // restores time scale 1 and loads the menu scene.
        Tap(KeyCode.Escape);
        Assert.False(pause.isPaused || AudioListener.pause);
        Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None && Time.timeScale == 1);
        Assert.Equal("menu", Loaded);
        Engine.Reset();
        Make<pause>().Quit();
        Frame();
        Assert.Equal("menu", Loaded);
    }

    [Fact]
    public void ScenePlayerLoadsItsScene()
    {
        scenePlayer s = Make<scenePlayer>();
        s.sceneID = "CH2P1";
        s.ToScene();
        Frame();
        Assert.Equal("CH2P1", Loaded);
    }

    /// <summary>
    /// Sets a fade state and checks it still holds 0.02 seconds before its expected length. Then,
    /// 0.02 seconds after, it checks the state has become none and screenAlpha has reached the
    /// target.
    /// </summary>
    static void Fade(blackscreen b, string state, float seconds, float alpha)
    {
        blackscreen.fading = state;
        Frames(seconds - 0.02f);
        Assert.Equal(state, blackscreen.fading);
        Frames(0.04f);
        Assert.Equal("none", blackscreen.fading);
        Assert.Equal(alpha, b.screenAlpha);
    }

    [Fact]
    public void FadesReachTheirAlphaInTime()
    {
        blackscreen b = Make<blackscreen>();
        Frame();
        Fade(b, "in", 0.4f, 1);
        Fade(b, "out", 0.4f, 0);
        Fade(b, "slowIn", 2, 1);
        Fade(b, "slowOut", 2, 0);
        Fade(b, "instantIn", 0, 1);
        Fade(b, "instantOut", 0, 0);
        // The default screen colour has red 0, and setting bgColor to white brings every channel
        // to full by the next frame.
        Assert.Equal(0, b.bscreen.color.r);
        blackscreen.bgColor = "white";
        Frame();
        Assert.True(b.bscreen.color.r >= 1 && b.bscreen.color.g >= 1 && b.bscreen.color.b >= 1);
    }

    [Fact]
    public void HudFlagsShowCrosshairAndInteractIcon()
    {
        crosshairScript c = Make<crosshairScript>();
        interactIcon i = Make<interactIcon>();
        crosshairScript.showCross = true;
        Frame();
        Assert.True(c.crosshair.activeSelf);
        Assert.False(i.icon.activeSelf);
        crosshairScript.showCross = false;
        interactIcon.showIcon = 2;
        Frame();
        Assert.False(c.crosshair.activeSelf);
        Assert.True(i.icon.activeSelf);
        // A negative showIcon is put back to 0 by the icon script, and the icon hides on the frame
        // after.
        interactIcon.showIcon = -1;
        Frame();
        Assert.Equal(0, interactIcon.showIcon);
        Frame();
        Assert.False(i.icon.activeSelf);
    }
}
