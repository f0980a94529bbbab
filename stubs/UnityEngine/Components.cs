// Stand-in for the engine's other parts that src/ and example/ call: sound, animation and
// rendering components (no sound and no rendering: they print or keep what is set), the
// inspector's attributes, PlayerPrefs and Resources.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;

        public void Play() => System.Console.WriteLine("sound: " + clip?.name);

        public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("sound: " + clip.name);
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => System.Console.WriteLine(gameObject.name + " animation: " + name);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class LineRenderer : Component
    {
        private Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get => points.Length;
            set => System.Array.Resize(ref points, value);
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;

        internal override Component Copy()
        {
            var copy = (LineRenderer)base.Copy();
            copy.points = (Vector3[])points.Clone();
            return copy;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class SerializeField : System.Attribute
    {
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// Kept in a plain text file in the working folder, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        internal static void Reload() => values = null;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Not a Unity API: the host registers its assets here by path.
        /// </summary>
        public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.GetValueOrDefault(path);
    }
}
