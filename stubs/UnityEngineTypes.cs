// Stand-in for the engine's (UnityEngine) value types, services and built-in components, with only
// the members that the scripts in src/ call. Nothing is rendered, simulated or played: a component
// keeps what it is given, so that the example and the tests can read it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>A rotation of angle degrees about axis.</summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double half = angle * Math.PI / 360.0;
            float s = (float)Math.Sin(half) / length;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }
    }

    public static class Time
    {
        public static float unscaledDeltaTime { get { return EngineHost.frameTime; } }
        public static float realtimeSinceStartup { get { return (float)EngineHost.realtime; } }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public struct LayerMask
    {
        /// <summary>
        /// The layer's number from the project's layer settings (ProjectSettings/TagManager.asset
        /// beside the program): its place in the layers list. -1 for a name that is not there.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            bool inLayers = false;
            int layer = 0;
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")))
            {
                if (inLayers && line.TrimStart().StartsWith("-"))
                {
                    if (line.TrimStart().Substring(1).Trim() == layerName)
                    {
                        return layer;
                    }
                    layer++;
                }
                else
                {
                    inLayers = line.Trim() == "layers:";
                }
            }
            return -1;
        }
    }

    public static class Resources
    {
        /// <summary>The file Resources/path.* beside the program as a TextAsset, or null.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0])) { name = path };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    /// <summary>Saved preferences, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public enum TextAlignment { Left, Right }

    public enum TextAnchor { UpperLeft, MiddleRight }

    public class TextMesh : Component
    {
        public string text;
        public TextAlignment alignment;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Plays no clips: it keeps its speed and the triggers set, in order.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;

        public List<int> triggersSet { get; } = new List<int>();

        public void SetTrigger(int id) { triggersSet.Add(id); }

        public static int StringToHash(string name) { return name.GetHashCode(); }
    }

    public enum ForceMode { Impulse }

    /// <summary>No physics is simulated: an impulse adds to the velocity, with a mass of 1; a torque turns nothing.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;

        public Vector3 velocity { get; private set; }

        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }

        public void AddRelativeTorque(float x, float y, float z, ForceMode mode) { }
    }

    /// <summary>There is no sound device: it keeps the clips played, in order.</summary>
    public class AudioSource : Behaviour
    {
        public List<AudioClip> played { get; } = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public TextAnchor alignment;
    }

    public class Image : Behaviour { }
}
