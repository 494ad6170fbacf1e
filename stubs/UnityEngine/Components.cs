// Stand-in for the rest of UnityEngine that the scripts call: camera, audio, light, animator,
// renderers and materials, textures and sprites, WWW, the Android bridge and the immediate-mode
// GUI. Nothing is drawn and no clip plays; each member keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum KeyCode { None, LeftShift }
    public enum LightShadows { None, Hard, Soft }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.InScene && o.activeInHierarchy && o.CompareTag("MainCamera"))
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }

    // Remembers the triggers it was given; the host calls the animation events.
    public class Animator : Behaviour
    {
        internal readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Canvas : Behaviour { }

    public class Material : Object
    {
        internal Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] malzemeler = new Material[0];
        // A copy, as in Unity: the scripts change it and assign it back.
        public Material[] materials { get { return (Material[])malzemeler.Clone(); } set { malzemeler = (Material[])value.Clone(); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] pikseller;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pikseller = new byte[width * height * 4];
        }

        // Nothing is drawn here, so the screen read back is black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                {
                    int i = ((destY + y) * width + destX + x) * 4;
                    pikseller[i] = pikseller[i + 1] = pikseller[i + 2] = 0;
                    pikseller[i + 3] = 255;
                }
        }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WritePng(pikseller, width, height, ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        internal Sprite(string name) { this.name = name; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite("sprite") { texture = texture }; }
    }

    // There is no network here: a request ends at once with an error and nothing downloaded.
    public class WWW
    {
        public WWW(string url) { this.url = url; Debug.Log("WWW " + url + ": " + error); }
        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public string error { get { return "no network"; } }
        public int size { get { return 0; } }
        public Texture2D texture { get { return null; } }
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, byte[]> dosyalar = new Dictionary<string, byte[]>();
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { dosyalar[fieldName] = contents; }
    }

    // The device: each call is logged, and a call that returns a Java object returns one that
    // stands for its result.
    public class AndroidJavaObject
    {
        readonly string sinif;
        public AndroidJavaObject(string className, params object[] args)
        {
            sinif = className;
            Debug.Log("AndroidJavaObject new " + className + Yaz(args));
        }
        protected AndroidJavaObject(string className, bool log) { sinif = className; }

        static string Yaz(object[] args) { return "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")"; }
        static T Sonuc<T>(string isim) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(isim, false) : default(T); }

        public void Call(string methodName, params object[] args) { Debug.Log(sinif + "." + methodName + Yaz(args)); }
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return Sonuc<T>(sinif + "." + methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return Sonuc<T>(sinif + "." + methodName); }
        public T GetStatic<T>(string fieldName)
        {
            Debug.Log(sinif + "." + fieldName);
            return typeof(T) == typeof(string) ? (T)(object)fieldName : Sonuc<T>(sinif + "." + fieldName);
        }
        public override string ToString() { return sinif; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { Debug.Log("AndroidJavaClass " + className); }
    }

    public class GUIStyle { }
    public class GUILayoutOption { }

    // A button is clicked by the host (Engine.guiClick) and answers true in the next OnGUI.
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            Engine.gui.Add("[" + text + "]");
            return Engine.guiClick == text;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Engine.gui.Add(text); }
    }
}
