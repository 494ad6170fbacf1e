// Stand-in for the Standard Assets pieces the scripts use (CrossPlatformInputManager, MouseLook)
// and for Unity namespaces that the scripts name but do not call (Advertisements, EventSystems,
// UnityStandardAssets.Utility). The host sets the input axes and buttons.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> eksenler = new Dictionary<string, float>();
        static readonly HashSet<string> basilanlar = new HashSet<string>();

        public static float GetAxis(string name) { return eksenler.TryGetValue(name, out float v) ? v : 0f; }
        public static bool GetButtonDown(string name) { return basilanlar.Contains(name); }
        public static void SetAxis(string name, float value) { eksenler[name] = value; }
        public static void SetButtonDown(string name) { basilanlar.Add(name); }

        // A press lasts one frame; the engine calls this after Update.
        internal static void KareBitti() { basilanlar.Clear(); }
        internal static void Sifirla() { eksenler.Clear(); basilanlar.Clear(); }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    [System.Serializable]
    public class MouseLook
    {
        Transform karakter, kamera;
        public void Init(Transform character, Transform camera)
        {
            karakter = character;
            kamera = camera;
        }
    }
}

namespace UnityStandardAssets.Utility
{
    internal static class Bos { }
}

namespace UnityEngine.Advertisements
{
    internal static class Bos { }
}

namespace UnityEngine.EventSystems
{
    internal static class Bos { }
}
