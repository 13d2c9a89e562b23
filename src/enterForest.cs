using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Walking into this trigger starts a fade and loads another scene after two seconds.
/// </summary>
public class enterForest : MonoBehaviour
{
    public int entering; //0 je vchod pro domek do lesa, 1 je pro chatu v lese.
    public GameObject pauseBlocker;

    public bool otherThanForest;
    public string sceneID;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // The fade and the pause blocker start right away, so the screen darkens while the two
            // second wait runs.
            blackscreen.fading = "in";
            pauseBlocker.SetActive(true);
            StartCoroutine(toScene());
        }
    }
    IEnumerator toScene()
    {
        yield return new WaitForSeconds(2);
        // When otherThanForest is false, only entering values 0 and 1 load a scene; any other
        // value leaves the pause blocker on and loads nothing.
        if(otherThanForest == false)
        {
            if (entering == 0)
            {
                pauseBlocker.SetActive(false);
                SceneManager.LoadScene("CH3P11");
            }
            if (entering == 1)
            {
                pauseBlocker.SetActive(false);
                SceneManager.LoadScene("CH3P6");
            }
        }
        else
        {
            pauseBlocker.SetActive(false);
            SceneManager.LoadScene(sceneID);
        }

    }
}
