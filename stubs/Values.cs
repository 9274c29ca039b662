// Stand-in for the Unity engine (Unity 4 API shapes): the value types, the clock, input and the services
// that the scripts call. Sign-in and reports print a line; the settings live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;
        
        public Vector2 (float x, float y) { this.x = x; this.y = y; }
        
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        
        public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }
    
    public struct Vector3 {
        public float x;
        public float y;
        public float z;
        
        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        
        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }
    
    public struct Quaternion {
        public static Quaternion identity { get { return new Quaternion(); } }
    }
    
    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;
        
        public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }
    
    public struct Bounds {
        public Vector3 center;
        public Vector3 size;
        
        public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }
    
    public static class Mathf {
        public const float Deg2Rad = (float)Math.PI / 180;
        
        public static float Abs (float f) { return Math.Abs(f); }
        public static float Floor (float f) { return (float)Math.Floor(f); }
        public static float Sign (float f) { return f >= 0 ? 1 : -1; }
        public static float Sin (float f) { return (float)Math.Sin(f); }
        public static float Cos (float f) { return (float)Math.Cos(f); }
    }
    
    public static class Random {
        private static System.Random generator = new System.Random();
        
        /// <summary>A whole number from min up to max - 1.</summary>
        public static int Range (int min, int max) { return generator.Next(min, max); }
    }
    
    public struct LayerMask {
        // The engine's layers, then the project's own.
        private static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Clouds1", "Clouds2" };
        
        public static int NameToLayer (string layerName) { return Array.IndexOf(layers, layerName); }
    }
    
    public class WaitForSeconds {
        internal float seconds;
        
        public WaitForSeconds (float seconds) { this.seconds = seconds; }
    }
    
    public static class Time {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Here every frame lasts a fixed 0.02 s; Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }
    
    /// <summary>
    /// Only these four keys exist here; Unity's KeyCode names every key.
    /// </summary>
    public enum KeyCode { None, UpArrow, RightArrow, LeftArrow }
    
    /// <summary>The host sets the key and the pointer for the frame in which they go down or up.</summary>
    public static class Input {
        public static KeyCode keyDown;
        public static bool mouseDown;
        public static bool mouseUp;
        public static Vector3 mousePosition;
        
        /// <summary>
        /// Only one key can be down per frame here; in Unity any number can.
        /// </summary>
        public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
        public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
    }
    
    public static class PlayerPrefs {
        private static Dictionary<string, float> values = new Dictionary<string, float>();
        
        public static float GetFloat (string key) { return values.GetValueOrDefault(key); }
        public static void SetFloat (string key, float value) { values[key] = value; }
        /// <summary>
        /// Values stay in memory for this run only; Unity's PlayerPrefs keeps them on disk between
        /// runs.
        /// </summary>
        public static int GetInt (string key, int defaultValue) { return (int)values.GetValueOrDefault(key, defaultValue); }
        public static void SetInt (string key, int value) { values[key] = value; }
    }
    
    public static class Application {
        public static string loadedLevelName;
        
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel (string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// This stub prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL (string url) { Console.WriteLine("open " + url); }
    }
    
    public static class Social {
        /// <summary>The answer to a sign-in: yes unless a test says no.</summary>
        public static bool signInAnswer = true;
        public static LocalUser localUser = new LocalUser();
        
        public static void ShowLeaderboardUI () { Console.WriteLine("leaderboard shown"); }
        public static void ShowAchievementsUI () { Console.WriteLine("achievements shown"); }
        
        public static void ReportProgress (string id, double progress, Action<bool> callback) {
            Console.WriteLine("achievement " + id + " " + progress + "%");
            // Here the callback comes at once with success; in Unity the active social platform
            // decides the result.
            callback(true);
        }
    }
    
    public class LocalUser {
        public void Authenticate (Action<bool> callback) {
            Console.WriteLine(Social.signInAnswer ? "signed in" : "sign-in refused");
            // The answer comes at once and is fixed by signInAnswer; in Unity it comes from the
            // active social platform.
            callback(Social.signInAnswer);
        }
    }
}
