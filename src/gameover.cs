using UnityEngine;

/// <summary>
/// Game-over screen: frees the cursor and shows the text for the chosen language.
/// </summary>
public class gameover : MonoBehaviour
{
    public GameObject ENGver;
    public GameObject CZEver;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Only turns panels on. A language other than eng or cze shows neither.
        if(Settings.language == "eng") { ENGver.SetActive(true); }
        if(Settings.language == "cze") { CZEver.SetActive(true); }
    }
}
