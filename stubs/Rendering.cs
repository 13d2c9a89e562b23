// Stand-in for Unity's render pipeline volumes and localization packages (UnityEngine.Rendering,
// UnityEngine.Rendering.Universal, UnityEngine.Localization), written for this project: not the packages.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class VolumeComponent
    {
        public bool active = true;
    }

    public class VolumeProfile
    {
        readonly List<VolumeComponent> components = new List<VolumeComponent>();

        // The host adds the overrides that the scene's profile holds.
        public T Add<T>() where T : VolumeComponent, new()
        {
            var c = new T();
            components.Add(c);
            return c;
        }

        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            foreach (VolumeComponent c in components)
                if (c is T t) { component = t; return true; }
            component = null;
            return false;
        }
    }

    public class Volume : Behaviour
    {
        public VolumeProfile profile = new VolumeProfile();
        public float weight = 1;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Bloom : VolumeComponent { }
    public class ChromaticAberration : VolumeComponent { }
    public class MotionBlur : VolumeComponent { }
}

namespace UnityEngine.Localization
{
    public class Locale
    {
        public string LocaleName;
    }
}

namespace UnityEngine.Localization.Settings
{
    public class LocalesProvider
    {
        public List<Locale> Locales = new List<Locale>();
    }

    public static class LocalizationSettings
    {
        // The game's two locales, English first and Czech second.
        public static LocalesProvider AvailableLocales { get; } = new LocalesProvider
        {
            Locales = { new Locale { LocaleName = "English (en)" }, new Locale { LocaleName = "Czech (cs)" } }
        };

        public static Locale SelectedLocale;
    }
}
