using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Same as keypad, but it checks codeGenerator.correctCode and plays a sound on success.
/// </summary>
public class keypad2 : MonoBehaviour
{
    public bool interactable;
    public bool pressedOk;
    public bool unlocked;

    public GameObject keypadUI;
    public GameObject pauseBlocker;

    public GameObject doorTrigger;
    public GameObject lockTrigger;

    public TMP_Text code;
    public AudioSource button;
    public AudioSource correct;
    public float numCount;
    // Start is called before the first frame update
    void Start()
    {
        unlocked = false;
        code.text = "";
        numCount = 0;
        pressedOk = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (interactable == true && Input.GetKeyDown(KeyCode.E) && pause.isPaused == false && unlocked == false) //když je hrac v triggeru a zmackne E
        {           //ui se ukaze a blocker se zapne

            // Only the first E press with the pad closed raises mouseVisible. unblockPause lowers
            // it once.
            if (keypadUI.active == false) //pokud ui neni aktivni, tak v mouse visible jedna prida
            {
                Settings.mouseVisible++;
            }

            keypadUI.SetActive(true); //klavesnice se ukaze
            pauseBlocker.SetActive(true); //blocker se rozsvici, aby nelezl menu pause
            PlayerMovement.pauseMovement = true; //pohyb je blokovany, dokud je klavesnice otevrena.
        }

        // The pause blocker stays on for 0.5 seconds after closing, so Escape does not also pause
        // the game.
        if (keypadUI.active == true && Input.GetKeyDown(KeyCode.Escape)) //pokud se zmackni escape, ukonci se
        {
            keypadUI.SetActive(false);
            PlayerMovement.pauseMovement = false;
            StartCoroutine(unblockPause());
            code.text = "";
            numCount = 0;
        }

        // Checked in Update, not in ok(), so the button only sets a flag.
        if(pressedOk == true)
        {
            // The compare is on the exact displayed text, so the code must be the same digits, in
            // the same order and length.
            if(code.text == codeGenerator.correctCode) //kod je vygenerovany ve scriptu codeGenerator
            {
                if (unlocked == false)
                {
                    pressedOk = false;
                    keypadUI.SetActive(false);
                    PlayerMovement.pauseMovement = false;
                    StartCoroutine(unblockPause());
                    doorTrigger.SetActive(true); //otevreni dveri
                    lockTrigger.SetActive(false);
                    unlocked = true;
                    interactable = false;
                    correct.Play();
                    // Lowered here once; the trigger exit then leaves it alone.
                    interactIcon.showIcon--; //ubere se 1
                }
            }
            else //pokud je cislo spatne, kod se smaze
            {
                code.text = "";
                pressedOk = false;
                numCount = 0;
            }
        }
        

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("MainCamera"))
        {
            interactIcon.showIcon++;
            interactable = true;
        } //v prvni funkci triggeru ukaz ikonu a jdi na if statmenty na updatu
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("MainCamera") && interactable)
        {
            interactIcon.showIcon--;
            interactable = false;
        } //pokud v triggeru nejses, ikona schovana a update na statmenty neleze
    }
    /// <summary>
    /// Lowers mouseVisible right away but keeps the pause blocker on for half a second.
    /// </summary>
    IEnumerator unblockPause()
    {
        Settings.mouseVisible--;
        yield return new WaitForSeconds(0.5f);
        pauseBlocker.SetActive(false);
        // This call starts nothing. The coroutine ends anyway when the method returns.
        StopCoroutine(unblockPause());
    }
    public void num1() //vsechny funkce niz jsou jednoduchej overlay pro tlacitka na klavesnici. + pro tmp text
    {
        button.Play(); //je to zvuk kliknuti pri stiknuti klavesy
        // numCount limits the code to 4 digits. Presses beyond that play the click but add
        // nothing.
        if(numCount < 4) { code.text += "1"; numCount += 1; } //tady se tlaci klavesa a kod se prida k textu. maximum je 4 pocet znaku
    }
    public void num2()
    {
        button.Play();
        if (numCount < 4) { code.text += "2"; numCount += 1; }
    }
    public void num3()
    {
        button.Play();
        if (numCount < 4) { code.text += "3"; numCount += 1; }
    }
    public void num4()
    {
        button.Play();
        if (numCount < 4) { code.text += "4"; numCount += 1; }
    }
    public void num5()
    {
        button.Play();
        if (numCount < 4) { code.text += "5"; numCount += 1; }
    }
    public void num6()
    {
        button.Play();
        if (numCount < 4) { code.text += "6"; numCount += 1; }
    }
    public void num7()
    {
        button.Play();
        if (numCount < 4) { code.text += "7"; numCount += 1; }
    }
    public void num8()
    {
        button.Play();
        if (numCount < 4) { code.text += "8"; numCount += 1; }
    }
    public void num9()
    {
        button.Play();
        if (numCount < 4) { code.text += "9"; numCount += 1; }
    }
    public void num0()
    {
        button.Play();
        if (numCount < 4) { code.text += "0"; numCount += 1; }
    }
    public void reset()
    {
        button.Play();
        code.text = ""; //smazano
        numCount = 0;
    }
    public void ok()
    {
        // An empty code plays no click and sets no flag.
        if (code.text != "") //pokud je text s kodem prazdny, nic se neudela.
        {
            button.Play();
            pressedOk = true;
        } //pokud je text plnej, zazni zvuk kliknuti a pujde se na statment if a dalsi podminky
        else
        {
            numCount = 0;
        }
    }
}
