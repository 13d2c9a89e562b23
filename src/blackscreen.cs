/*
 * Full-screen fade overlay driven by two static strings that any script can set: fading picks the
 * transition and bgColor picks black or white. Each frame the color is applied to the RawImage.
 * The alpha is then stepped toward 1 for "in" modes or 0 for "out" modes, and fading is reset to
 * "none" once the end is reached. Any other fading value leaves the alpha where it is.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class blackscreen : MonoBehaviour
{
    public RawImage bscreen;
    public Color screenColor;
    public float screenAlpha;
    /// <summary>
    /// Awake copies startFade into this, so a scene can open mid-fade; doorPort, for example,
    /// writes "in" before moving the player and "out" after.
    /// </summary>
    public static string fading;
    public string startFade;
    public static string bgColor;
    private void Awake() 
    {
        fading = startFade;
        bgColor = "black";
    }
    void Update()
    {
        if(bgColor == "black")
        {
            screenColor.r = 0;
            screenColor.g = 0;
            screenColor.b = 0;
        }
        if(bgColor == "white")
        {
            screenColor.r = 255;
            screenColor.g = 255;
            screenColor.b = 255;
        }
        bscreen.color = screenColor;
        screenColor.a = screenAlpha;
        if(fading == "in")
        {
            if(screenAlpha < 1)
            {
                // At 2.5 per second a full fade from 0 takes 0.4 s; the slow variants below, at
                // 0.5 per second, take 2 s.
                screenAlpha += 2.5f * Time.deltaTime;
            }
            if(screenAlpha >= 1)
            {
                screenAlpha = 1;
                fading = "none";
            }
        }    
        if(fading == "out")
        {
            if(screenAlpha > 0)
            {
                screenAlpha -= 2.5f * Time.deltaTime;
            }
            if(screenAlpha <= 0)
            {
                screenAlpha = 0;
                fading = "none";
            }
        }
        // The instant modes jump straight to the end value within one frame.
        if(fading == "instantIn")
        {
            screenAlpha = 1;
            fading = "none";
        }
        if(fading == "instantOut")
        {
            screenAlpha = 0;
            fading = "none";
        }
        if(fading == "slowIn")
        {
            if(screenAlpha < 1)
            {
                screenAlpha += 0.5f * Time.deltaTime;
            }
            if(screenAlpha >= 1)
            {
                screenAlpha = 1;
                fading = "none";
            }
        }    
        if(fading == "slowOut")
        {
            if(screenAlpha > 0)
            {
                screenAlpha -= 0.5f * Time.deltaTime;
            }
            if(screenAlpha <= 0)
            {
                screenAlpha = 0;
                fading = "none";
            }
        }
    }
}
