// Stand-in for the Unity engine's device, OS and media parts: there is no phone, sound device or
// physics engine here, so they keep their state and print what a phone would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory; UseFile keeps them in a file between runs, as the phone would.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        /// <summary>A missing key reads as 0.</summary>
        public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() { values.Clear(); }

        /// <summary>For the host: reads the settings kept in this file, and saves to it.</summary>
        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')))
                values[pair[0]] = int.Parse(pair[1]);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Escape is the device back key: down during the one frame after it is pressed.</summary>
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.backDown; }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("Open URL " + url); }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.QuitRequested = true;
        }

        /// <summary>Only the boot scene is here: the name is printed and recorded.</summary>
        public static void LoadLevel(string name)
        {
            Console.WriteLine("Load level " + name);
            Engine.LoadedLevel = name;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>Nothing is drawn here, so there is nothing to play.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }

        public void Stop() { }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only the boot scene is here; the scripts import this namespace and call nothing in it.</summary>
    public static class SceneManager { }
}
