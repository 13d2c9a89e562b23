using UnityEngine;

/// <summary>
/// Shows vfxObject only while the saved "bloom" preference is 1.
/// </summary>
public class specialVFX : MonoBehaviour
{
    public GameObject vfxObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame so ToggleBloom changes apply at once; values other than 0 and 1 leave
        // it unchanged.
        if (PlayerPrefs.GetInt("bloom") == 1)
        {
            vfxObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("bloom") == 0)
        {
            vfxObject.SetActive(false);
        }
    }
}
