using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opening scene: after 15 seconds it fades slowly, and after 3 more it loads the next scene.
/// </summary>
public class firstscene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(first());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator first()
    {
        yield return new WaitForSeconds(15);
        blackscreen.fading = "slowIn";
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("nas byt");
    }
}
