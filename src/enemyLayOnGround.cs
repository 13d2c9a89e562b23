using UnityEngine;

/// <summary>
/// Plays a thud when the body touches layer 3; type 1 plays only the first time, type 0 plays every
/// time.
/// </summary>
public class enemyLayOnGround : MonoBehaviour
{
    public AudioSource hitGround;
    public bool triggered;
    public int type;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.layer == 3)
        {
            if(type == 0)
            {
                hitGround.Play();
            }
            if(type == 1 && triggered == false)
            {
                triggered = true;
                hitGround.Play();
            }
        }
    }
}
