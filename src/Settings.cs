/*
 * Keeps the game's saved options and some shared runtime state. Awake fills in any missing
 * PlayerPrefs keys with defaults. It then applies each saved option to the post-processing
 * overrides, the scene objects, vsync and the matching UI toggles. The public Toggle and Save
 * methods write each change back to its own key. Start restores the volume and starts a coroutine
 * that advances a static play-time clock and saves it every second. Update drives the cursor from
 * a static counter that other scripts raise and lower, and updates the smoothed frame time for the
 * F2 counter drawn in OnGUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using TMPro;

public class Settings : MonoBehaviour
{
    //-------------- QUEST STUFF -------------
    public GameObject subtitles;

    //-------------- MENUS -------------
    public GameObject controlsBox;
    public GameObject quitBox;

    public GameObject details;

    public Toggle fullscreenTog;
    public Toggle bloomToggle;
    public Toggle chromabToggle;
    public Toggle subToggle;
    public Toggle vsyncTog;
    public Slider volumeSlider;
    
    bool isBloomOn;
    bool isChromabOn;
    bool isSubOn;
    bool isVsyncOn;

    /// <summary>
    /// The profile must contain Bloom, ChromaticAberration and MotionBlur overrides. Awake fetches
    /// all three, and both Awake and ToggleBloom switch them on or off together.
    /// </summary>
    [SerializeField] 
    Volume postProcessingVolume;

    //-------------- BLOOM -------------
    Bloom bloom;
    ChromaticAberration chromab;
    MotionBlur blur;

    //-------------- SUBTITLES -------------
    public static string language;
    /// <summary>
    /// Read once in Awake from the voicelanguage key and compared by voice-line triggers. Unlike
    /// language, Update never refreshes it.
    /// </summary>
    public static string voice;
    public string voiceSet;

    //-------------- MOUSE -------------
    public static int mouseVisible;
    /// <summary>
    /// Copy of the static mouseVisible counter, taken at the top of each Update before any
    /// clamping.
    /// </summary>
    public int mouseVisibleValue;

    //-------------- FPS -------------
    float deltaTimeFPS;
    bool showFps;

    public TMP_Text sub;

    //-------------- SUBTITLES -------------
    public bool ignoreTime;
    /// <summary>
    /// Play-time clock shared as statics. Awake loads it from PlayerPrefs, and timer advances and
    /// saves it.
    /// </summary>
    public static int hours;
    public static int minutes;
    public static int seconds;

    /// <summary>
    /// Awake runs before any Start, so the keys filled in here already exist when Start and the
    /// timer read them.
    /// </summary>
    void Awake()
    {
        //resetuje sub text pri startu levelu, protoze jsou students kteri me spolu v objektu tyto subtitles maji a jelikoz se loaduji driv jak ja tak je to prepise air pod me nastavi text ze kterehco jsem tam prisel.
        sub.text = "";

        // This cap only applies while vsync is off, because Unity ignores targetFrameRate whenever
        // QualitySettings.vSyncCount is nonzero.
        Application.targetFrameRate = 60;

        //-------------- BLOOM -------------
        postProcessingVolume.profile.TryGet(out bloom);
        // TryGet leaves a field null when the profile has no such override, and the bloom branch
        // below then uses all three fields.
        postProcessingVolume.profile.TryGet(out chromab);
        postProcessingVolume.profile.TryGet(out blur);

        // On first launch each option defaults to on (1), so the branches below always find a
        // value to read.
        if (!PlayerPrefs.HasKey("bloom"))
        {
            PlayerPrefs.SetInt("bloom", 1);
        }

        if (!PlayerPrefs.HasKey("chromab"))
        {
            PlayerPrefs.SetInt("chromab", 1);
        }

        if (!PlayerPrefs.HasKey("subtitles"))
        {
            PlayerPrefs.SetInt("subtitles", 1);
        }

        if (!PlayerPrefs.HasKey("vsync"))
        {
            PlayerPrefs.SetInt("vsync", 1);
        }

        // The bloom key switches bloom, chromatic aberration and motion blur as one group, the
        // same way ToggleBloom does.
        if (PlayerPrefs.GetInt("bloom") == 1)
        {
            isBloomOn = true;
            bloom.active = true;
            chromab.active = true;
            blur.active = true;
            bloomToggle.isOn = true;
        }
        else
        {
            isBloomOn = false;
            bloom.active = false;
            chromab.active = false;
            blur.active = false;
            bloomToggle.isOn = false;
        }

        // The chromab key only shows or hides the details object. It never touches the chromab
        // override.
        if (PlayerPrefs.GetInt("chromab") == 1)
        {
            isChromabOn = true;
            details.SetActive(true);
            chromabToggle.isOn = true;
        }
        else
        {
            isChromabOn = false;
            details.SetActive(false); 
            chromabToggle.isOn = false;
        }

        if (PlayerPrefs.GetInt("subtitles") == 1)
        {
            isSubOn = true;
            subtitles.SetActive(true);
            subToggle.isOn = true;
        }
        else
        {
            isSubOn = false;
            subtitles.SetActive(false);
            subToggle.isOn = false;
        }

        // vSyncCount 1 waits for every vertical blank; 0 turns syncing off.
        if (PlayerPrefs.GetInt("vsync") == 1)
        {
            isVsyncOn = true;
            QualitySettings.vSyncCount = 1;
            vsyncTog.isOn = true;
        }
        else
        {
            isVsyncOn = false;
            QualitySettings.vSyncCount = 0;
            vsyncTog.isOn = false;
        }

        //-------------- TIME -------------
        if (!PlayerPrefs.HasKey("level"))
        {
            PlayerPrefs.SetInt("level", 0);
        }

        if (!PlayerPrefs.HasKey("currentChapter"))
        {
            PlayerPrefs.SetInt("currentChapter", 1);
        }

        if (!PlayerPrefs.HasKey("hours"))
        {
            PlayerPrefs.SetInt("hours", 0);
        }

        if (!PlayerPrefs.HasKey("minutes"))
        {
            PlayerPrefs.SetInt("minutes", 0);
        }

        if (!PlayerPrefs.HasKey("seconds"))
        {
            PlayerPrefs.SetInt("seconds", 0);
        }

        //-------------- VARIABLES -------------
        hours = PlayerPrefs.GetInt("hours");
        minutes = PlayerPrefs.GetInt("minutes");
        seconds = PlayerPrefs.GetInt("seconds");
        voice = PlayerPrefs.GetString("voicelanguage");

        if (!PlayerPrefs.HasKey("playingFromStart"))
        {
            PlayerPrefs.SetInt("playingFromStart", 1);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The toggle starts from the current window state, not from a saved key. ApplyGraphics
        // writes it back to Screen.fullScreen.
        fullscreenTog.isOn = Screen.fullScreen;

        //-------------- HLASITOST -------------
        if (!PlayerPrefs.HasKey("VolumeValue"))
        {
            PlayerPrefs.SetFloat("VolumeValue", 1);
        }

        LoadVolume();

        //-------------- TIME -------------
        StartCoroutine(timer());
  
    }

    public void Controls()
    {
        controlsBox.SetActive(true);
    }

    public void QuitWarning()
    {
        quitBox.SetActive(true);
    }

    public void Back()
    {
        controlsBox.SetActive(false);
        quitBox.SetActive(false);
    }

    public void ApplyGraphics()
    {
        Screen.fullScreen = fullscreenTog.isOn;
    }

    public void ToggleBloom(bool value)
    {
        isBloomOn = value;

        bloom.active = value;
        chromab.active = value;
        blur.active = value;

        PlayerPrefs.SetInt("bloom", value ? 1 : 0);
    }

    public void ToggleChromab(bool value)
    {
        isChromabOn = value;

        details.SetActive(value);

        PlayerPrefs.SetInt("chromab", value ? 1 : 0);
    }

    public void ToggleSub(bool value)
    {
        isSubOn = value;

        subtitles.SetActive(value);

        PlayerPrefs.SetInt("subtitles", value ? 1 : 0);
    }

    public void ToggleVsync(bool value)
    {
        isVsyncOn = value;

        PlayerPrefs.SetInt("vsync", value ? 1 : 0);

        if (isVsyncOn)
        {
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
        }
    }

    //-------------- HLASITOST -------------
    public void SaveVolume()
    {
        // Saves the slider value, then re-reads it through LoadVolume so AudioListener.volume
        // picks up the change.
        float volumeValue = volumeSlider.value;
        PlayerPrefs.SetFloat("VolumeValue", volumeValue);

        LoadVolume();
    }

    /// <summary>
    /// Sets both the slider and the global AudioListener.volume from the saved key, so the UI and
    /// the audio output match.
    /// </summary>
    void LoadVolume()
    {
        float volumeValue = PlayerPrefs.GetFloat("VolumeValue");
        volumeSlider.value = volumeValue;
        AudioListener.volume = volumeValue;
    }

    void Update()
    {
        mouseVisibleValue = mouseVisible;
        // 0 locks and hides the cursor; any positive value frees and shows it. For example,
        // opening the trunk (+1) frees the cursor, and closing it (-1) brings the count back to 0,
        // which locks it again.
        if (mouseVisible == 0)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

        if (mouseVisible > 0)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        // Negative values are clamped only after the checks above. In that frame the cursor keeps
        // its previous state, and the next frame locks it.
        if (mouseVisible < 0)
        {
            mouseVisible = 0;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            controlsBox.SetActive(false);
            quitBox.SetActive(false);
        }

        //-------------- FPS -------------

        if (!pause.isPaused)
        {
            // Exponential moving average of frame time with weight 0.1. Starting from 0.016 s, a
            // 0.026 s frame gives 0.016 + 0.1 × 0.010 = 0.017 s. While paused, the average is not
            // updated and keeps its last value.
            deltaTimeFPS += (Time.deltaTime - deltaTimeFPS) * 0.1f;
        }

        if (Input.GetKeyDown(KeyCode.F2))
        {
            showFps = !showFps;
        }

        //-------------- JAZYK -------------
        if (PlayerPrefs.GetInt("textlanguage") == 0)
        {
            // Re-applied every frame from textlanguage. A value of 0, which is also GetInt's
            // default for a missing key, selects the first available locale and "eng". A value of
            // 1 selects the second locale and "cze". Any other value changes neither.
            UnityEngine.Localization.Settings.LocalizationSettings.SelectedLocale = UnityEngine.Localization.Settings.LocalizationSettings.AvailableLocales.Locales[0];
            language = "eng";
        }
        if (PlayerPrefs.GetInt("textlanguage") == 1)
        {
            UnityEngine.Localization.Settings.LocalizationSettings.SelectedLocale = UnityEngine.Localization.Settings.LocalizationSettings.AvailableLocales.Locales[1];
            language = "cze";
        }
    }

    void OnGUI()
    {
        // The inverse of the smoothed frame time. 0.017 s shows as 59, because the "0." format
        // rounds to a whole number.
        float fps = 1.0f / deltaTimeFPS;

        int width = Screen.width, height = Screen.height;
        GUIStyle style = new GUIStyle();

        // The label strip and the font both scale to 2% of screen height. At 1080 px the rect is
        // 21 px tall (integer 2160/100) and the font is 21 px (1080/50).
        Rect rect = new Rect(0, 0, width, height * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = height / 50;
        style.normal.textColor = Color.white;
        string text;

        if (showFps == true)
        {
            text = string.Format("fps: {0:0.}", fps);
            GUI.Label(rect, text, style);
        }
        else
        {
            GUI.Label(rect, "", style);
        }
    }

    //-------------- SUBTITLES -------------

    IEnumerator timer()
    {
        // The condition is checked only after each full wait. Setting ignoreTime therefore stops
        // the clock after the current tick, and if it is already true at Start the clock never
        // runs.
        while (ignoreTime == false)
        {
            // WaitForSeconds uses scaled time, so the clock slows with Time.timeScale and stops
            // while it is 0.
            yield return new WaitForSeconds(1);
            seconds = seconds + 1;

            // Carries seconds into minutes and minutes into hours. 0:59:59 plus one tick becomes
            // 1:00:00 in a single pass, because the minute check sees the value just incremented.
            if (seconds == 60)
            {
                minutes = minutes + 1;
                seconds = 0;
            }

            if (minutes == 60)
            {
                hours = hours + 1;
                minutes = 0;
            }

            // Saved on every tick, so the next Awake resumes the clock from this value.
            PlayerPrefs.SetInt("hours", hours);
            PlayerPrefs.SetInt("minutes", minutes);
            PlayerPrefs.SetInt("seconds", seconds);
        }
    }
}
