// Does the engine's part for the main menu: builds the scene in code, then runs frames at 60 per
// second through the stand-in while a player leaves the splash logo and starts a new game.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The GameObject constructor registers the object with the engine; false sets activeSelf
    /// without SetActive, and an inactive object's behaviours get no Awake, Start or Update until
    /// it is made active.
    /// </summary>
    static GameObject Obj(string name, bool active = true) => new GameObject(name) { activeSelf = active };
    static T Part<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

    static void Main()
    {
        // Must come first: it empties the engine's object list, so objects made before it would
        // get no messages.
        Engine.Reset();

        // Every field is filled before the first frame, since the menu's Awake and Start run only
        // inside Engine.Frame.
        menu m = Obj("menu").AddComponent<menu>();
        m.startLogo = Obj("startLogo");
        m.menuOpts = Obj("menuOpts", false);
        m.copyright = Obj("copyright");
        m.maps = Obj("maps");
        (m.opts, m.creds, m.extras, m.chapterSelect) = (Obj("opts", false), Obj("creds", false), Obj("extras", false), Obj("chapterSelect", false));
        (m.newGameBox, m.selectChapterBox) = (Obj("newGameBox", false), Obj("selectChapterBox", false));
        (m.continueBtn, m.continueBtnGrayed) = (Obj("continueBtn"), Obj("continueBtnGrayed"));
        (m.selectChapterButton, m.selectChapterButtonGray) = (Obj("selectChapterButton"), Obj("selectChapterButtonGray"));
        (m.title2, m.title3, m.title4, m.title5) = (Obj("title2"), Obj("title3"), Obj("title4"), Obj("title5"));
        (m.map1, m.map2, m.map3, m.map4, m.map5) = (Obj("map1"), Obj("map2"), Obj("map3"), Obj("map4"), Obj("map5"));
        (m.img2, m.img3, m.img4, m.img5) = (Part<RawImage>("img2"), Part<RawImage>("img3"), Part<RawImage>("img4"), Part<RawImage>("img5"));
        (m.ch2, m.ch2gray, m.ch3, m.ch3gray) = (new Texture(), new Texture(), new Texture(), new Texture());
        (m.ch4, m.ch4gray, m.ch5, m.ch5gray) = (new Texture(), new Texture(), new Texture(), new Texture());
        (m.continueInfo, m.chapterText) = (Part<TMP_Text>("continueInfo"), Part<TMP_Text>("chapterText"));
        m.chapterText.text = "Chapter";
        (m.music, m.mouseEnter, m.mouseClick, m.startGame) = (Part<AudioSource>("music"), Part<AudioSource>("mouseEnter"), Part<AudioSource>("mouseClick"), Part<AudioSource>("startGame"));

        Settings s = Obj("Settings").AddComponent<Settings>();
        (s.subtitles, s.controlsBox, s.quitBox, s.details) = (Obj("subtitles"), Obj("controlsBox", false), Obj("quitBox", false), Obj("details"));
        (s.fullscreenTog, s.bloomToggle, s.chromabToggle) = (Part<Toggle>("fullscreenTog"), Part<Toggle>("bloomToggle"), Part<Toggle>("chromabToggle"));
        (s.subToggle, s.vsyncTog) = (Part<Toggle>("subToggle"), Part<Toggle>("vsyncTog"));
        s.volumeSlider = Part<Slider>("volumeSlider");
        s.sub = Part<TMP_Text>("sub");
        Volume volume = Part<Volume>("postProcessing");
        volume.profile.Add<Bloom>();
        volume.profile.Add<ChromaticAberration>();
        volume.profile.Add<MotionBlur>();
        // The field is not public, so it is set by reflection; a wrong field name makes GetField
        // return null and this line throw.
        typeof(Settings).GetField("postProcessingVolume", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(s, volume);

        blackscreen b = Obj("blackscreen").AddComponent<blackscreen>();
        b.bscreen = Part<RawImage>("bscreen");

        Engine.Frame(1f / 60);
        Console.WriteLine($"splash logo shown: {m.startLogo.activeSelf}, menu shown: {m.menuOpts.activeSelf}");

        // Press fills the held and pressed sets; the next frame turns pressed into down, so
        // GetMouseButtonDown(0) is true for that frame only.
        Engine.Press(KeyCode.Mouse0);
        Engine.Frame(1f / 60);
        Engine.Release(KeyCode.Mouse0);
        Console.WriteLine($"left click -> splash logo shown: {m.startLogo.activeSelf}, menu shown: {m.menuOpts.activeSelf}, click sound: {m.mouseClick.isPlaying}");
        Console.WriteLine($"Continue greyed: {m.continueBtnGrayed.activeSelf}, chapter select greyed: {m.selectChapterButtonGray.activeSelf}");

        // Called between frames; a coroutine it starts runs up to its first yield before the call
        // returns.
        m.NewGame();
        Console.WriteLine($"New Game pressed -> fade: {blackscreen.fading}, start sound: {m.startGame.isPlaying}, menu shown: {m.menuOpts.activeSelf}");

        // Runs until a frame ends with a scene load pending, since Reset left the name empty and
        // only the end of Engine.Frame changes it.
        for (int frame = 1; SceneManager.GetActiveScene().name == ""; frame++)
        {
            Engine.Frame(1f / 60);
            // At 1/60 s per frame, frame 60 prints 1 s and frame 120 prints 2 s.
            if (frame % 60 == 0)
                Console.WriteLine($"{frame / 60,2} s: fade level {b.screenAlpha:0.00}, maps shown: {m.maps.activeSelf}, cursor visible: {Cursor.visible}");
        }
        // Time.time sums the scaled frame lengths, so it matches real time only while timeScale
        // stays 1.
        Console.WriteLine($"scene loaded: \"{SceneManager.GetActiveScene().name}\" at {Time.time:0.00} s");
    }
}
