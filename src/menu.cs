/*
 * Drives the main menu. A first click swaps the start logo for the options, and the buttons open
 * submenus, start a new game, continue, pick a chapter or quit. Saved PlayerPrefs decide which
 * background map shows, whether Continue is grayed, and which chapter cards are unlocked. Starting
 * or quitting fades music through mVol, sets the shared blackscreen.fading mode, then loads a
 * scene or exits after a fixed delay. A chosen chapter passes from a SelectedCHn call through
 * chapterID to StartChapter once SelectChapterYes confirms it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class menu : MonoBehaviour
{
    public bool startTriggered;
    public bool musicFading;
    public GameObject startLogo;
    public GameObject menuOpts;
    public GameObject opts;
    public GameObject creds;
    public GameObject copyright;
    public GameObject maps;
    public GameObject extras;
    public GameObject continueBtn;
    public GameObject continueBtnGrayed;
    public GameObject newGameBox;
    public GameObject selectChapterBox;
    public GameObject chapterSelect;
    public GameObject title2;
    public GameObject title3;
    public GameObject title4;
    public GameObject title5;
    public GameObject selectChapterButton;
    public GameObject selectChapterButtonGray;
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;
    public GameObject map4;
    public GameObject map5;
    public RawImage img2;
    public RawImage img3;
    public RawImage img4;
    public RawImage img5;
    public Texture ch2;
    public Texture ch2gray;
    public Texture ch3;
    public Texture ch3gray;
    public Texture ch4;
    public Texture ch4gray;
    public Texture ch5;
    public Texture ch5gray;
    public TMP_Text continueInfo;
    public TMP_Text chapterText;
    public AudioSource music;
    public AudioSource mouseEnter;
    public AudioSource mouseClick;
    public AudioSource startGame;
    /// <summary>
    /// Update copies this into music every frame, so setting it to 0 mutes at once and musicFading
    /// lowers it gradually.
    /// </summary>
    public float mVol;
    /// <summary>
    /// Cached copy of GameProgress, refreshed every frame by Update and read by NewGame.
    /// </summary>
    public string sceneID;
    /// <summary>
    /// Scene to load from chapter select. It stays empty until a SelectedCHn call passes its level
    /// check.
    /// </summary>
    public string chapterID;

    // Start is called before the first frame update
    void Start()
    {
        // Starting value for the shared cursor counter. StartingNewGame, Continuation and
        // StartChapter set it to 0 before leaving.
        Settings.mouseVisible = 1;

        startTriggered = false;

        mVol = 0.5f;

        musicFading = false;

        mouseClick.Stop();

        chapterID = "";

        // Seeds progress on first launch so the Continue check in Update and sceneID in NewGame
        // both see CH1P0.
        if (!PlayerPrefs.HasKey("GameProgress"))
        {
            PlayerPrefs.SetString("GameProgress", "CH1P0");
        }

        PlayerPrefs.SetInt("FirstTime", 0);

        // GetInt returns 0 for a missing key, so a fresh save shows map1. A value of 6 also falls
        // back to map1, and values above 6 leave the maps as the scene set them.
        if (PlayerPrefs.GetInt("currentChapter") <= 1)
        {
            map1.SetActive(true);
            map2.SetActive(false);
            map3.SetActive(false);
            map4.SetActive(false);
            map5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("currentChapter") == 2)
        {
            map1.SetActive(false);
            map2.SetActive(true);
            map3.SetActive(false);
            map4.SetActive(false);
            map5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("currentChapter") == 3)
        {
            map1.SetActive(false);
            map2.SetActive(false);
            map3.SetActive(true);
            map4.SetActive(false);
            map5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("currentChapter") == 4)
        {
            map1.SetActive(false);
            map2.SetActive(false);
            map3.SetActive(false);
            map4.SetActive(true);
            map5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("currentChapter") == 5)
        {
            map1.SetActive(false);
            map2.SetActive(false);
            map3.SetActive(false);
            map4.SetActive(false);
            map5.SetActive(true);
        }

        if (PlayerPrefs.GetInt("currentChapter") == 6)
        {
            map1.SetActive(true);
            map2.SetActive(false);
            map3.SetActive(false);
            map4.SetActive(false);
            map5.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first left click does anything here, because startTriggered stops later clicks
        // from repeating it.
        if (Input.GetMouseButtonDown(0))
        {
            if (startTriggered == false)
            {
                startTriggered = true;

                startLogo.SetActive(false);

                menuOpts.SetActive(true);

                mouseClick.Play();
            }
        }

        music.volume = mVol;

        if (musicFading == true)
        {
            // Starting from 0.5 and falling 0.25 per second, the music reaches 0 after 2 seconds,
            // matching the wait in Quiting.
            mVol = mVol - 0.25f * Time.deltaTime;
        }

        // Both early progress values count as nothing to continue, so the grayed button replaces
        // the live one.
        if (PlayerPrefs.GetString("GameProgress") == "CH1P1" || PlayerPrefs.GetString("GameProgress") == "CH1P0")
        {
            continueBtn.SetActive(false);
            continueBtnGrayed.SetActive(true);
        }
        else
        {
            continueBtn.SetActive(true);
            continueBtnGrayed.SetActive(false);
        }

        sceneID = PlayerPrefs.GetString("GameProgress");

        // Level gating runs every frame. Level 0 grays the select button and all cards, 1 enables
        // only the button, and 2 to 5 unlock cards 2 up to that number. Example: level 3 colors
        // cards 2 and 3 and leaves 4 and 5 gray. Above 5 the button is enabled and the cards are
        // left unchanged.
        if (PlayerPrefs.GetInt("level") == 0)
        {
            selectChapterButtonGray.SetActive(true);
            selectChapterButton.SetActive(false);

            img2.texture = ch2gray;
            title2.SetActive(false);

            img3.texture = ch3gray;
            title3.SetActive(false);

            img4.texture = ch4gray;
            title4.SetActive(false);

            img5.texture = ch5gray;
            title5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") >= 1)
        {
            selectChapterButtonGray.SetActive(false);
            selectChapterButton.SetActive(true);
        }

        if (PlayerPrefs.GetInt("level") == 1)
        {
            selectChapterButtonGray.SetActive(false);
            selectChapterButton.SetActive(true);

            img2.texture = ch2gray;
            title2.SetActive(false);

            img3.texture = ch3gray;
            title3.SetActive(false);

            img4.texture = ch4gray;
            title4.SetActive(false);

            img5.texture = ch5gray;
            title5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") == 2)
        {
            img2.texture = ch2;
            title2.SetActive(true);

            img3.texture = ch3gray;
            title3.SetActive(false);

            img4.texture = ch4gray;
            title4.SetActive(false);

            img5.texture = ch5gray;
            title5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") == 3)
        {
            img2.texture = ch2;
            title2.SetActive(true);

            img3.texture = ch3;
            title3.SetActive(true);

            img4.texture = ch4gray;
            title4.SetActive(false);

            img5.texture = ch5gray;
            title5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") == 4)
        {
            img2.texture = ch2;
            title2.SetActive(true);

            img3.texture = ch3;
            title3.SetActive(true);

            img4.texture = ch4;
            title4.SetActive(true);

            img5.texture = ch5gray;
            title5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level") == 5)
        {
            img2.texture = ch2;
            title2.SetActive(true);

            img3.texture = ch3;
            title3.SetActive(true);

            img4.texture = ch4;
            title4.SetActive(true);

            img5.texture = ch5;
            title5.SetActive(true);
        }
    }

    public void NewGame()
    {
        // If progress is still at either starting value, nothing would be lost, so the game starts
        // at once. Otherwise the confirmation box opens, and NewGameYes repeats these steps.
        if (sceneID == "CH1P0" || sceneID == "CH1P1")
        {
            mVol = 0;

            blackscreen.fading = "slowIn";

            menuOpts.SetActive(false);
            copyright.SetActive(false);

            startGame.Play();

            // Resets stamina and the play-time counters, both in Settings and in PlayerPrefs,
            // before the scene changes.
            PlayerPrefs.SetFloat("staminaValue", 10);

            Settings.hours = 0;
            Settings.minutes = 0;
            Settings.seconds = 0;

            PlayerPrefs.SetInt("hours", Settings.hours);
            PlayerPrefs.SetInt("minutes", Settings.minutes);
            PlayerPrefs.SetInt("seconds", Settings.seconds);

            // Marks a run from the beginning. SelectChapterYes stores 0 here instead.
            PlayerPrefs.SetInt("playingFromStart", 1);

            StartCoroutine(StartingNewGame());
        }
        else
        {
            newGameBox.SetActive(true);
        }
    }

    public void Continue()
    {
        mVol = 0;

        // An instant fade, unlike the slow fade used by new game and chapter select, before
        // Continuation loads after 3 seconds.
        blackscreen.fading = "instantIn";

        StartCoroutine(Continuation());
    }

    public void SelectChapter()
    {
        chapterSelect.SetActive(true);
        menuOpts.SetActive(false);
        copyright.SetActive(false);
    }

    public void Extras()
    {
        menuOpts.SetActive(false);
        copyright.SetActive(false);

        extras.SetActive(true);
    }

    public void Options()
    {
        menuOpts.SetActive(false);
        copyright.SetActive(false);

        opts.SetActive(true);
    }

    public void Credits()
    {
        menuOpts.SetActive(false);
        copyright.SetActive(false);

        creds.SetActive(true);
    }

    public void Quit()
    {
        musicFading = true;
        StartCoroutine(Quiting());

        menuOpts.SetActive(false);
        copyright.SetActive(false);
    }

    /// <summary>
    /// Shared return for every submenu: it hides all four panels, whichever one is open, and shows
    /// the main options.
    /// </summary>
    public void Back()
    {
        menuOpts.SetActive(true);
        copyright.SetActive(true);

        opts.SetActive(false);
        extras.SetActive(false);
        chapterSelect.SetActive(false);
        creds.SetActive(false);
    }

    //NEW GAME
    public void NewGameYes()
    {
        mVol = 0;

        blackscreen.fading = "slowIn";

        menuOpts.SetActive(false);
        copyright.SetActive(false);

        startGame.Play();

        newGameBox.SetActive(false);

        PlayerPrefs.SetFloat("staminaValue", 10);

        Settings.hours = 0;
        Settings.minutes = 0;
        Settings.seconds = 0;

        PlayerPrefs.SetInt("hours", Settings.hours);
        PlayerPrefs.SetInt("minutes", Settings.minutes);
        PlayerPrefs.SetInt("seconds", Settings.seconds);

        PlayerPrefs.SetInt("playingFromStart", 1);

        StartCoroutine(StartingNewGame());
    }

    //SELECT CHAPTER
    public void SelectChapterYes()
    {
        mVol = 0;

        blackscreen.fading = "slowIn";

        menuOpts.SetActive(false);
        chapterSelect.SetActive(false);
        
        copyright.SetActive(false);

        startGame.Play();

        selectChapterBox.SetActive(false);

        PlayerPrefs.SetFloat("staminaValue", 10);

        Settings.hours = 0;
        Settings.minutes = 0;
        Settings.seconds = 0;

        PlayerPrefs.SetInt("hours", Settings.hours);
        PlayerPrefs.SetInt("minutes", Settings.minutes);
        PlayerPrefs.SetInt("seconds", Settings.seconds);

        // Same reset as a new game, except this flag is 0 and the scene comes from chapterID.
        PlayerPrefs.SetInt("playingFromStart", 0);

        StartCoroutine(StartChapter());
    }

    /// <summary>
    /// Cancel for both confirmation boxes. Clearing chapterID discards any pending chapter choice.
    /// </summary>
    public void NewGameNo()
    {
        newGameBox.SetActive(false);

        selectChapterBox.SetActive(false);

        chapterID = "";
    }

    public void enterButton()
    {
        mouseEnter.Play();
    }

    public void continueInfoShow()
    {
        // Example: chapterText Chapter, currentChapter 3, 2 hours and 15 minutes give Chapter 3 |
        // 2h 15m. Seconds are not shown.
        continueInfo.text = chapterText.text + " " + PlayerPrefs.GetInt("currentChapter") + " | " + Settings.hours + "h " + Settings.minutes + "m";
    }

    public void continueInfoHide()
    {
        continueInfo.text = "";
    }

    public void clicked()
    {
        mouseClick.Play();
    }

    public void Itch()
    {
        Application.OpenURL("https://games.examplestudio.example");
    }

    public void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void Instagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio");
    }

    public void Discord()
    {
        Application.OpenURL("https://discord.com/invite/EXAMPLE_INVITE");
    }

    public void SelectedCH1()
    {
        // Chapter 1 needs level 1 or more, the same level at which the select button becomes
        // active. Below that the click does nothing.
        if (PlayerPrefs.GetInt("level") >= 1)
        {
            chapterID = "CH1P1";
            selectChapterBox.SetActive(true);
        }
    }

    public void SelectedCH2()
    {
        // Each later chapter needs a level of at least its own number, the same threshold that
        // colors its card in Update.
        if (PlayerPrefs.GetInt("level") >= 2)
        {
            chapterID = "CH2P1";
            selectChapterBox.SetActive(true);
        }
    }

    public void SelectedCH3()
    {
        if (PlayerPrefs.GetInt("level") >= 3)
        {
            chapterID = "CH3P1";
            selectChapterBox.SetActive(true);
        }
    }

    public void SelectedCH4()
    {
        if (PlayerPrefs.GetInt("level") >= 4)
        {
            chapterID = "CH4P1";
            selectChapterBox.SetActive(true);
        }
    }

    public void SelectedCH5()
    {
        if (PlayerPrefs.GetInt("level") >= 5)
        {
            chapterID = "CH5P1";
            selectChapterBox.SetActive(true);
        }
    }

    //Quit
    IEnumerator Quiting()
    {
        blackscreen.fading = "slowIn";

        // Two seconds lets the music fade from 0.5 at 0.25 per second finish before the
        // application quits.
        yield return new WaitForSeconds(2);

        Application.Quit();
    }

    //New Game
    IEnumerator StartingNewGame()
    {
        // Zeroes the cursor count before loading. The menu's Start sets it back to 1.
        Settings.mouseVisible = 0;

        yield return new WaitForSeconds(2.5f);

        // Maps are hidden 2.5 seconds in, and the scene loads 8 seconds later, 10.5 seconds after
        // the click.
        maps.SetActive(false);

        yield return new WaitForSeconds(8);

        SceneManager.LoadScene("CH1P0");
   
    }

    //Continue
    IEnumerator Continuation()
    {
        Settings.mouseVisible = 0;

        yield return new WaitForSeconds(3f);

        // Loads this fixed scene name. sceneID and GameProgress are not consulted here.
        SceneManager.LoadScene("vaclavak");
    }

    //Start Chapter
    IEnumerator StartChapter()
    {
        Settings.mouseVisible = 0;

        yield return new WaitForSeconds(2.5f);

        maps.SetActive(false);

        yield return new WaitForSeconds(8);

        // chapterID was set by the SelectedCHn call that opened the confirmation box.
        SceneManager.LoadScene(chapterID);
    }
}
