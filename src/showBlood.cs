using UnityEngine;

/// <summary>
/// Swaps the hoodie and pipes to bloody materials once the static blood flag is raised.
/// </summary>
public class showBlood : MonoBehaviour
{
    public static bool blood;

    public Renderer hoodie;
    public Renderer pipe1;
    public Renderer pipe2;

    public Material bloodyHoodie;
    public Material bloodyPipe;
    // Start is called before the first frame update
    void Start()
    {
        // Start clears the static flag so a scene reload begins clean.
        blood = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (blood == true)
        {
            pipe1.material = bloodyPipe;
            pipe2.material = bloodyPipe;

            // Renderer.materials returns a copy; the edited array must be assigned back for slot 1
            // to change.
            Material[] materialsArray = hoodie.materials;
            materialsArray[1] = bloodyHoodie;
            hoodie.materials = materialsArray;
            // Swapped once: reading materials again every frame would copy them every frame.
            enabled = false;
        }
    }
}
