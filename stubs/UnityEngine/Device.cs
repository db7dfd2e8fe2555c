// Stand-in for the Unity engine's device and services: Application, Input, Time, Screen, SystemInfo,
// PlayerPrefs, Resources, Debug, the asset types and the enums the scripts name. What Unity reads
// from the device, the host sets. No sound output: a played clip prints its name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WP8Player }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ThreadPriority { Low, BelowNormal, Normal, High }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    /// <summary>
    /// Only these keys exist here, numbered from zero; Unity's KeyCode has many more, with Space at
    /// 32.
    /// </summary>
    public enum KeyCode { None, C, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public class UnityException : Exception
    {
        public UnityException( string message ) : base( message ) { }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu( string menuName ) { }
    }

    public sealed class HideInInspector : Attribute { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D( int width, int height ) { this.width = width; this.height = height; }
    }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the clip's name and ignores the volume; Unity plays the clip at that volume
        /// scale.
        /// </summary>
        public void PlayOneShot( AudioClip clip, float volume ) { Debug.Log( "Sound: " + clip.name ); }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
    }

    /// <summary>
    /// Carries only a position and a phase; Unity's Touch also has fingerId, deltaPosition and
    /// more.
    /// </summary>
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Reads what the host set for this frame; a Down or Up is true on one frame only.</summary>
    public static class Input
    {
        public static Touch[] touches { get { return Engine.touches; } }
        public static Vector3 acceleration { get { return Engine.acceleration; } }
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        /// <summary>
        /// Only button 0 ever reports here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown( int b ) { return b == 0 && Engine.mouseHeld && !Engine.s_MouseWasHeld; }
        public static bool GetMouseButtonUp( int b ) { return b == 0 && !Engine.mouseHeld && Engine.s_MouseWasHeld; }
        public static bool GetKey( KeyCode k ) { return Engine.keys.Contains( k ); }
        public static bool GetKeyDown( KeyCode k ) { return Engine.keys.Contains( k ) && !Engine.s_PrevKeys.Contains( k ); }
        public static bool GetKeyUp( KeyCode k ) { return !Engine.keys.Contains( k ) && Engine.s_PrevKeys.Contains( k ); }
    }

    public static class Time
    {
        internal static double s_Time;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless the host sets it; Unity reports the device's screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class SystemInfo
    {
        public static string deviceModel = string.Empty;
    }

    public sealed class AsyncOperation
    {
        internal int m_Scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isEditor;
        public static bool isWebPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

        /// <summary>Opens the page: here, prints its address.</summary>
        public static void OpenURL( string url ) { Debug.Log( "OpenURL: " + url ); }

        /// <summary>Loads over the next frames; progress stops at 0.9 until allowSceneActivation.</summary>
        public static AsyncOperation LoadLevelAsync( int index )
        {
            AsyncOperation op = new AsyncOperation { m_Scene = index };
            Engine.s_Loads.Add( op );
            return op;
        }
    }

    public static class Resources
    {
        public static T Load<T>( string path ) where T : Object { return Engine.LoadAsset( path ) as T; }
    }

    public static class Debug
    {
        public static void Log( object message ) { Console.WriteLine( message ); }
        public static void LogException( Exception e ) { Console.WriteLine( "Exception: " + e ); }
    }

    /// <summary>Kept in a file that the host names (in memory when it names none).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();
        static string s_Path;

        public static void Load( string path )
        {
            s_Path = path;
            s_Ints.Clear();
            if( path == null || !File.Exists( path ) )
                return;
            foreach( string line in File.ReadAllLines( path ) )
            {
                int eq = line.LastIndexOf( '=' );
                if( eq > 0 )
                    s_Ints[line.Substring( 0, eq )] = int.Parse( line.Substring( eq + 1 ) );
            }
        }

        public static bool HasKey( string key ) { return s_Ints.ContainsKey( key ); }
        public static int GetInt( string key ) { return GetInt( key, 0 ); }
        public static int GetInt( string key, int defaultValue ) { int v; return s_Ints.TryGetValue( key, out v ) ? v : defaultValue; }
        public static void SetInt( string key, int value ) { s_Ints[key] = value; }

        /// <summary>
        /// Writes only when Save is called; Unity also writes the prefs when the application quits.
        /// </summary>
        public static void Save()
        {
            if( s_Path == null )
                return;
            List<string> lines = new List<string>();
            foreach( KeyValuePair<string, int> p in s_Ints )
                lines.Add( p.Key + "=" + p.Value );
            File.WriteAllLines( s_Path, lines );
        }
    }
}
