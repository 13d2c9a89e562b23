// Stand-in for Unity's UI and TextMeshPro packages (UnityEngine.UI, TMPro), written for this
// project: not the packages. The widgets keep the state that the scripts set.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class RawImage : Behaviour
    {
        public Color color = Color.white;
        public Texture texture;
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;

        public void ClearOptions() { options.Clear(); }

        public void AddOptions(List<string> newOptions)
        {
            foreach (string o in newOptions) options.Add(new OptionData { text = o });
        }

        // Shows the caption of the selected option; the stand-in has no caption to redraw.
        public void RefreshShownValue() { }
    }
}
