using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

// The scripts and the stand-in keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the pieces of a scene as the editor would join them. Each test class derives from it,
// so each test starts from a fresh engine and fresh static fields of the scripts.
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        foreach (Type t in typeof(menu).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
    }

    // A new object holding script T, with fresh objects for its empty reference fields.
    public static T Make<T>(Vector3 position = default) where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        T script = go.AddComponent<T>();
        Fill(script);
        return script;
    }

    public static void Fill(object script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(script) != null) continue;
            Type t = f.FieldType;
            if (t == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
            else if (t == typeof(Transform)) f.SetValue(script, new GameObject(f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(script, Add(new GameObject(f.Name), t));
            else if (typeof(UnityEngine.Object).IsAssignableFrom(t)) f.SetValue(script, Activator.CreateInstance(t));
        }
    }

    static Component Add(GameObject go, Type t)
    {
        var c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        if (c is Volume v)
        {
            v.profile.Add<Bloom>();
            v.profile.Add<ChromaticAberration>();
            v.profile.Add<MotionBlur>();
        }
        return c;
    }

    // A trigger box around the script's object.
    public static T Zone<T>(Vector3 position, float size = 2) where T : MonoBehaviour, new()
    {
        T script = Make<T>(position);
        BoxCollider box = script.gameObject.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        return script;
    }

    // A player as the game's scenes join it: tagged "Player", standing on a floor of layer 6
    // (top at y 0), with a ground-check point at its feet and a "MainCamera" child whose trigger
    // box walks into the interactables.
    public static PlayerMovement Player(Vector3 position = default)
    {
        var floor = new GameObject("floor") { layer = 6 };
        floor.transform.position = new Vector3(0, -0.5f, 0);
        floor.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);

        var go = new GameObject("player") { tag = "Player" };
        go.transform.position = position + new Vector3(0, 1.81f, 0);
        CharacterController controller = go.AddComponent<CharacterController>();
        controller.height = 3.62f;
        PlayerMovement p = go.AddComponent<PlayerMovement>();
        p.controller = controller;
        Fill(p);
        p.speed = 6;
        p.gravity = -19.62f;
        p.jumpHeight = 1;
        p.groundDistance = 0.4f;
        p.groundMask = 1 << 6;
        p.groundDetect.parent = p.transform;
        p.groundDetect.localPosition = new Vector3(0, -1.81f, 0);
        p.playerCam.parent = p.transform;
        p.playerCam.localPosition = new Vector3(0, 1.5f, 0);
        p.playerCam.tag = "MainCamera";
        p.playerCam.gameObject.AddComponent<Camera>();
        BoxCollider cam = p.playerCam.gameObject.AddComponent<BoxCollider>();
        cam.isTrigger = true;
        cam.size = new Vector3(0.5f, 0.5f, 0.5f);
        return p;
    }

    // The player's view alone: tagged "MainCamera", with a trigger box that walks into interactables.
    public static GameObject MainCamera()
    {
        var cam = new GameObject("camera") { tag = "MainCamera" };
        cam.AddComponent<BoxCollider>().isTrigger = true;
        return cam;
    }

    public static void Off(params GameObject[] objects)
    {
        foreach (GameObject o in objects) o.SetActive(false);
    }

    public static void Frames(float seconds) => Engine.Run(seconds);
    public static void Frame() => Engine.Frame(1f / 60);
    // Runs frames for the given time: the scene must not load before its end, and must load at it.
    public static void LoadsAfter(string scene, float seconds)
    {
        Frames(seconds - 0.1f);
        Assert.Equal("", Loaded);
        Frames(0.2f);
        Assert.Equal(scene, Loaded);
    }

    public static string Loaded => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // Presses a key or mouse button for one frame, then lets it go.
    public static void Tap(KeyCode key)
    {
        Engine.Press(key);
        Frame();
        Engine.Release(key);
    }
}
