using UnityEngine;

/// <summary>
/// No behaviour here. Both methods are empty.
/// </summary>
public class fogPort : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
