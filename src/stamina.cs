using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the static cantSprint flag from the shared staminaValue.
/// </summary>
public class stamina : MonoBehaviour
{
    public float regenCooldown;
    public float staminaFull;
    public static bool cantSprint;
    public Color barColor;

    public bool ignorePrefs;

    public static float staminaValue;
    // Start is called before the first frame update
    void Start()
    {
        cantSprint = false;

        // Starts stamina at 9999 so sprinting is allowed from the first frame.
        staminaValue = 9999;
    }

    void IDisabledOnAwake ()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Zero counts as empty, so sprinting is blocked at exactly 0.
        if (staminaValue <= 0) {
            cantSprint = true;
        } else {
            cantSprint = false;
        } 
    }
}
