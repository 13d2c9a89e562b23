using UnityEngine;

/// <summary>
/// On scene start, optionally saves this scene as the progress point and clears item slot 1.
/// </summary>
public class gameSceneSettings : MonoBehaviour
{
    public string sceneID;
    public bool ignoreProgress;
    public bool hideSlot1;
    // Start is called before the first frame update
    void Start()
    {
        if (ignoreProgress == false) { PlayerPrefs.SetString("GameProgress", sceneID); }
        if (hideSlot1 == true) { PlayerPrefs.SetString("slotID1", ""); }
    }

    // Update is called once per frame
    void Update()
    {
        // This sets the shared skybox material, so the rotation is also kept in the material
        // asset.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * 2); //skybox
    }
}
