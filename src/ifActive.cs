using UnityEngine;

/// <summary>
/// Each frame sets obj2 from obj1's own active flag: variant 0 does the opposite, variant 1
/// matches. Other variants do nothing.
/// </summary>
public class ifActive : MonoBehaviour
{
    public GameObject obj1;
    public GameObject obj2;

    public int variant;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GameObject.active reads the object's own flag, not whether it is active in the scene.
        if (variant == 0) { if (obj1.active == true) { obj2.SetActive(false); } else { obj2.SetActive(true); } }
        if (variant == 1) { if (obj1.active == true) { obj2.SetActive(true); } else { obj2.SetActive(false); } }
    }
}
