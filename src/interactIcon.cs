using UnityEngine;

/// <summary>
/// Shows the interact icon while at least one interactable has raised the shared count.
/// </summary>
public class interactIcon : MonoBehaviour
{
    public GameObject icon;
    public static int showIcon; //pokud hrac je u objektu, ukaze se ikona.
    // Start is called before the first frame update
    void Start()
    {
        showIcon = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(showIcon == 0)
        {
            icon.SetActive(false);
        }
        if(showIcon > 0)
        {
            icon.SetActive(true);
        }

        // Moves a negative count back to 0. The icon stays hidden that frame because neither check
        // above matched.
        if(showIcon < 0)
        {
            showIcon = 0;
        }
    }
}
