using UnityEngine;

/// <summary>
/// A plank boarding a plankDoor; the axe and the pipe cut it.
/// </summary>
public class woodenPlank : MonoBehaviour
{
    // Takes the plank out of the scene; plankDoor unlocks once its three planks are inactive.
    public void Cut()
    {
        gameObject.SetActive(false);
    }
}
