/*
 * Plays a timed subtitle sequence chosen by whichend, then loads the next scene. For 0, lines l1
 * to l5 appear at 4, 16, 29, 42 and 54 seconds, the subtitle clears at 70 and credits load at 82.
 * For 1, menu loads after 70 seconds. Any other value does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class konecstory : MonoBehaviour
{
    public TMP_Text sub;
    public TMP_Text l1;
    public TMP_Text l2;
    public TMP_Text l3;
    public TMP_Text l4;
    public TMP_Text l5;
    public int whichend;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(end());

        // This runs once the coroutine is already in its first wait, so the subtitle starts empty.
        sub.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator end()
    {
        if (whichend == 0)
        {
            yield return new WaitForSeconds(4);
            sub.text = l1.text;
            yield return new WaitForSeconds(12);
            sub.text = l2.text;
            yield return new WaitForSeconds(13);
            sub.text = l3.text;
            yield return new WaitForSeconds(13);
            sub.text = l4.text;
            yield return new WaitForSeconds(12);
            sub.text = l5.text;
            yield return new WaitForSeconds(16);
            sub.text = "";
            yield return new WaitForSeconds(12);
            SceneManager.LoadScene("credits");
        }

        if (whichend == 1)
        {
            yield return new WaitForSeconds(70);
            SceneManager.LoadScene("menu");
        }
    }
}
