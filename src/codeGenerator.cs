/*
 * Publishes the shared correctCode string every frame. With ownCode set it uses this object's
 * thisCode; with allSameCode it uses four copies of a digit drawn once in Start. The allSameCode
 * check runs second, so it wins when both are set; with neither set, this instance leaves the
 * static alone.
 */
using UnityEngine;

public class codeGenerator : MonoBehaviour
{
    public static string correctCode;
    public bool ownCode;
    public string thisCode;
    public int rngCode;
    public bool allSameCode;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // Integer Range excludes 10, so the digit is 0 to 9 and each branch below can be reached;
        // rngCode 7, for example, gives "7777".
        rngCode = Random.Range(0, 10);
    }

    // Update is called once per frame
    void Update()
    {
        if(ownCode)
        {
            correctCode = thisCode;
        }

        if(allSameCode)
        {
            if(rngCode == 0)
            {
                correctCode = "0000";
            }
            if(rngCode == 1)
            {
                correctCode = "1111";
            }
            if(rngCode == 2)
            {
                correctCode = "2222";
            }
            if(rngCode == 3)
            {
                correctCode = "3333";
            }
            if(rngCode == 4)
            {
                correctCode = "4444";
            }
            if(rngCode == 5)
            {
                correctCode = "5555";
            }
            if(rngCode == 6)
            {
                correctCode = "6666";
            }
            if(rngCode == 7)
            {
                correctCode = "7777";
            }
            if(rngCode == 8)
            {
                correctCode = "8888";
            }
            if(rngCode == 9)
            {
                correctCode = "9999";
            }
        }
    }
}
