using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Player health out of 5. It refills 10 seconds after the last hit and drives the damage overlays
/// and heartbeat.
/// </summary>
public class health : MonoBehaviour
{
    /// <summary>
    /// Static and reset to 5 in Start, so damage does not carry over to the next scene.
    /// </summary>
    public static float healthCount; //pocet zivotu, plus minus
    public static float healTime; //do kdy se obnovi zdravi

    public RawImage stage1; //jkd hrac uceli spatne rany, zaciname rozsvicovat
    public RawImage stage2;
    public RawImage stage3;
    public RawImage stage4; //v tomto stavu je hrac na dosahu smrti

    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;

    public float alpha1;
    public float alpha2;
    public float alpha3;
    public float alpha4;

    public float healthInfo;
    public float healInfo;

    public float heartbeatVol;

    public AudioSource heartbeat;

    public bool customAlphaStart;
    // Start is called before the first frame update
    void Start()
    {
        // Damage scripts take away their damage value. The stage checks below use exact equality,
        // so health only shows properly with whole-number damage.
        healthCount = 5; //startujeme na 5 zivotech. defaultni pocet.
        //pokud customAlphaStart neni zapnute, vsechny propustnosti zacinaji na nule.
        if(customAlphaStart == false)
        {
            alpha1 = 0;
            alpha2 = 0;
            alpha3 = 0;
            alpha4 = 0;
        }
        heartbeatVol = 0; //srdecko zacina potichu.
    }

    // Update is called once per frame
    void Update()
    {
        heartbeat.volume = heartbeatVol; //update heartbeat sfx

        healthInfo = healthCount; //health count, abych vedel, kolik zivotu hrac ma.
        healInfo = healTime; //kolik sekund do obnoveni zivotu.

        color1.a = alpha1;
        stage1.color = color1; //stage1 je rozsvicen na propustnost alpha1. takhle mohu menit vsechno najednou a ne individualne
        color2.a = alpha2;
        stage2.color = color2;
        color3.a = alpha3;
        stage3.color = color3;
        color4.a = alpha4;
        stage4.color = color4;

        //health and health ui

        if(healTime > 0) //odpocet do obnoveni zivotu. po 10 s bez zraneni se zivoty obnovi.
        {
            healTime -= 1 * Time.deltaTime;
        } 
        // Once the timer reaches 0, health is refilled every frame. A hit that resets healTime to
        // 10 stops this.
        if(healTime <= 0)
        {
            healthCount = 5; //obnoveni zivotu.
        }

        // At full health the overlays fade out at different speeds. The alphas are not clamped, so
        // they keep going negative.
        if(healthCount == 5) //kdyz je default, z raznych barev pomalu ubyvame, kdyz je plnej zivot.
        {
            alpha1 -= 0.2f * Time.deltaTime;
            alpha2 -= 0.3f * Time.deltaTime;
            alpha3 -= 0.4f * Time.deltaTime;
            alpha4 -= 0.5f * Time.deltaTime;
            heartbeatVol -= 0.2f * Time.deltaTime;
        }

        // Only exact whole values match. Fractional health such as 3.5 leaves the overlays as they
        // were.
        if (healthCount == 4) //pri ube zivotech, jako tady pri 4, nastavime stredni hodnoty propustnosti.
        { //zacnu s alpha 0,5.
            alpha1 = 0.5f;
            heartbeatVol = 0.01f; //pri ube zivotech, taky nastavime zvuk srdecka na low.
        }

        if (healthCount == 3) //pri 3 zivotech
        {
            alpha1 = 0.7f; //alpha se zvysuje
            alpha2 = 0.5f; //pres stredni hodnotu do plneho jasu jedna
            heartbeatVol = 0.1f;
        }

        if (healthCount == 2) //to same pri dvou zivotech
        {
            alpha1 = 1;
            alpha2 = 1;
            alpha3 = 0.5f;
            heartbeatVol = 0.3f;
        }

        if (healthCount == 1) //pri jednom zivotu jsou vsechny na plnem jasu.
        {
            alpha1 = 1;
            alpha2 = 1;
            alpha3 = 1;
            alpha4 = 1;
            heartbeatVol = 1f;
        }
        
        // The scene loads from the next frame, so this check may run again before it does.
        if (healthCount <= 0) //pokud zivoty klesnou na nulu nebo pod ni, spustime death screen.
        {
            SceneManager.LoadScene("gameover");
        }
    }
}
