// Stand-in for Unity's audio, animation, particle and rendering components (UnityEngine),
// written for this project: not the engine. They keep the state that the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float vol = 1;
        bool paused;

        public bool isPlaying { get; private set; }
        public float pitch = 1;
        public float panStereo;

        // Clamped to 0..1 as Unity does.
        public float volume { get => vol; set => vol = Mathf.Clamp(value, 0, 1); }

        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public float speed = 1;

        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.parameters = new Dictionary<string, bool>(parameters);
            return a;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[1];

        /// <summary>
        /// Gives back the stored material itself, so changes reach every holder of it; Unity's
        /// getter instead gives this renderer its own copy on first access.
        /// </summary>
        public Material material { get => slots[0]; set => slots[0] = value; }

        // A copy, as in Unity: changing it changes nothing until it is assigned back.
        public Material[] materials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }

        internal override Component Copy()
        {
            var r = (Renderer)base.Copy();
            r.slots = materials;
            return r;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }
}
