/*
 * Loads the scene named by sceneID whenever ToScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class scenePlayer : MonoBehaviour
{
    public string sceneID;
    public void ToScene()
    {
        SceneManager.LoadScene(sceneID);
    }
}
