using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the logo 2.5 s into the scene, then loads CH1P2 6 s after that, 8.5 s in total.
/// </summary>
public class logoIntro : MonoBehaviour
{
    public GameObject logo;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(nextScene());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator nextScene()
    {
        yield return new WaitForSeconds(2.5f);

        logo.SetActive(true);

        yield return new WaitForSeconds(6);

        SceneManager.LoadScene("CH1P2");
    }
}
