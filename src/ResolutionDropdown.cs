/*
 * Fills a dropdown with the screen's 16:9 resolutions, one entry per width and height, and
 * preselects the current size. SetRes reads a chosen entry's label back and applies it in
 * fullscreen.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ResolutionDropdown : MonoBehaviour
{
    Resolution[] resolutions;

    public TMP_Dropdown resolutionDropdown;

    private const float targetAspect = 16f / 9f;
    /// <summary>
    /// Width divided by height must be within 0.01 of 1.7778: 1366x768 (1.7786) passes, 1280x800
    /// (1.6) does not.
    /// </summary>
    private const float aspectTolerance = 0.01f;

    void Start()
    {
        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();
        List<string> options = new List<string>();
        // Screen.resolutions can list one size several times at different refresh rates; this set
        // keeps only the first.
        HashSet<string> uniqueResolutions = new HashSet<string>();

        int currentResolutionIndex = 0;
        for (int i = 0; i < resolutions.Length; i++)
        {
            float aspectRatio = (float)resolutions[i].width / resolutions[i].height;

            if (Mathf.Abs(aspectRatio - targetAspect) <= aspectTolerance)
            {
                string resolutionString = resolutions[i].width + "x" + resolutions[i].height;

                if (!uniqueResolutions.Contains(resolutionString))
                {
                    uniqueResolutions.Add(resolutionString);
                    options.Add(resolutionString);

                    if (resolutions[i].width == Screen.currentResolution.width &&
                        resolutions[i].height == Screen.currentResolution.height)
                    {
                        // The index counts entries in the filtered list, not in resolutions. It
                        // stays 0 if the current size is not 16:9.
                        currentResolutionIndex = options.Count - 1;
                    }
                }
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }

    public void SetRes(int resolutionIndex)
    {
        // The size is parsed back from the label text, so labels must keep the "WxH" form.
        string[] resolutionComponents = resolutionDropdown.options[resolutionIndex].text.Split('x');
        int width = int.Parse(resolutionComponents[0]);
        int height = int.Parse(resolutionComponents[1]);

        Screen.SetResolution(width, height, true);
    }


}
