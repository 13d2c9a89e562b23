using UnityEngine;

/// <summary>
/// Works like jumpBlocker, but with its own separate static flag.
/// </summary>
public class jumpBlocker2 : MonoBehaviour
{
    public static bool block;
    // Start is called before the first frame update
    void Start()
    {
        block = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            block = true;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            block = false;

        }
    }
}
