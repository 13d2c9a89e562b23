/*
 * Draws four random digits once in Awake, then each frame joins them into the static code and
 * shows it in codetext. Leading zeros are kept, so 0, 7, 3, 1 gives "0731".
 */
using UnityEngine;
using TMPro;

public class codeRNG : MonoBehaviour
{
    public static string code;
    public int n1, n2, n3, n4;
    public TMP_Text codetext;
    private void Awake() 
    {
        n1 = Random.Range(0, 10);
        n2 = Random.Range(0, 10);
        n3 = Random.Range(0, 10);
        n4 = Random.Range(0, 10);
    }
    // Update is called once per frame
    void Update()
    {
        code = n1.ToString() + n2.ToString() + n3.ToString() + n4.ToString();
        codetext.text = code;
    }
}
