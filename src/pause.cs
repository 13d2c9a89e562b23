/*
 * Handles pause state. PauseGame and ResumeGame toggle the menu, time scale and audio, and other
 * scripts read the static isPaused to ignore input. Escape, unless pauseBlocker is active, and
 * Quit both restore time, cursor and audio before loading the "menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class pause : MonoBehaviour
{
    public GameObject pauseBlocker;
    public GameObject pauseMenu;
    public static bool isPaused;

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so a scene entered from a paused
        // state would otherwise stay frozen.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && pauseBlocker.active == false)
        {
            Time.timeScale = 1;
            isPaused = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            AudioListener.pause = false;
            SceneManager.LoadScene("menu");
        }

        if(isPaused == true)
        {
            // While paused, this raises Settings.mouseVisible from 0 to 1; ResumeGame lowers it by
            // one.
            if(Settings.mouseVisible == 0)
            {
                Settings.mouseVisible++;
            }
        }
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        isPaused = true;
        AudioListener.pause = true;
    }
    public void ResumeGame()
    {
        Settings.mouseVisible--;
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
        AudioListener.pause = false;
    }

    public void Quit()
    {
        Time.timeScale = 1;
        isPaused = false;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        AudioListener.pause = false;
        SceneManager.LoadScene("menu");
    }
}
