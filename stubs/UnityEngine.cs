// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement), written from what
// src/ calls. It does the engine's part plainly: objects and their destruction, components with
// Awake/OnEnable and SendMessage, asset bundles read from a folder, PNG sizes, scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> loaded = new List<Object>();
        private bool destroyed;

        public Object() { loaded.Add(this); }

        public virtual string name { get; set; }

        internal static IEnumerable<Object> Loaded => loaded;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                foreach (Component component in go.components.ToList())
                    Destroy(component);
            obj.destroyed = true;
            loaded.Remove(obj);
        }

        private static bool IsNull(Object obj) => obj is null || obj.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => !IsNull(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>On an active object the new component wakes at once: Awake, then OnEnable.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.Where(c => c).OfType<T>().FirstOrDefault();

        /// <summary>Activating an inactive object wakes the components added while it slept.</summary>
        public void SetActive(bool value)
        {
            bool waking = value && !activeSelf;
            activeSelf = value;
            if (waking)
                foreach (Component component in components.ToList())
                    Wake(component);
        }

        /// <summary>Runs the named method, private ones too, on each of the object's components.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList())
                component.Call(methodName);
        }

        private static void Wake(Component component)
        {
            if (!component.awake)
            {
                component.awake = true;
                component.Call("Awake");
            }
            component.Call("OnEnable");
        }
    }

    public class Component : Object
    {
        internal bool awake;

        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string methodName)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>No coroutines run on this stand-in, so there is none to stop.</summary>
        public void StopAllCoroutines() { }
    }

    public class ScriptableObject : Object { }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class Font : Object { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>Takes the width and height from the PNG header; other data is refused.</summary>
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature))
                return false;
            width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public static class Resources
    {
        /// <summary>Every object the engine has loaded and not destroyed.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.Loaded.OfType<T>().ToArray();
    }

    /// <summary>A bundle here is a folder; each asset is named after its file without the extension.</summary>
    public class AssetBundle : Object
    {
        private string folder;

        public static AssetBundle LoadFromFile(string path) => Directory.Exists(path) ? new AssetBundle { folder = path } : null;

        public T LoadAsset<T>(string name) where T : Object
        {
            string file = Path.Combine(folder, name);
            if (!File.Exists(file))
                return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllText(file)) : (Object)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileNameWithoutExtension(name);
            return (T)asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The scene's objects are the host's to make; this only tells who listens.</summary>
        public static void LoadScene(string sceneName) => sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
    }
}
