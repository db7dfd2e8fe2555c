// Runs the game as the host does, one test at a time (the engine is static), with its log captured.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public static class Game
{
    public static StringWriter Log = new StringWriter();

    /// <summary>A fresh engine and log, with the statics a new process would have.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        PlatformSetup.b_InstanceFound = false;
        typeof( WebSquare ).GetField( "i_Count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static ).SetValue( null, 0 );
        Log = new StringWriter();
        System.Console.SetOut( Log );
    }

    /// <summary>Starts the program's own scenes and runs until the game is open.</summary>
    public static void Start( bool online = false, bool legacy = false )
    {
        Fresh();
        Host.Start( online, legacy, null );
        Engine.Run( 1.5f );
    }

    /// <summary>A scene that the test builds, opened as scene 0.</summary>
    public static void Open( System.Action build )
    {
        Engine.RegisterScene( 0, build );
        Engine.LoadScene( 0 );
    }

    public static void Do( params string[] lines )
    {
        foreach( string line in lines )
            Host.Do( line );
    }

    /// <summary>A finger on the named pad that slides a little each frame, for that long.</summary>
    public static void Slide( string name, float seconds )
    {
        Vector3 p;
        Host.ScreenPoint( name, out p );
        Engine.touches = new[] { new Touch { position = p, phase = TouchPhase.Began } };
        Engine.Step();
        for( int i = 0; i < seconds / Engine.frameTime; i++ )
        {
            p.y += ( i % 2 == 0 ) ? 1 : -1;
            Engine.touches = new[] { new Touch { position = p, phase = TouchPhase.Moved } };
            Engine.Step();
        }
        Engine.touches = new Touch[0];
    }

    /// <summary>Puts the truck at a place, at rest, and runs a frame.</summary>
    public static void Place( GameObject truck, Vector3 at )
    {
        truck.transform.position = at;
        truck.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Engine.Step();
    }

    public static T Get<T>( string name ) where T : class { return GameObject.Find( name ).GetComponent<T>(); }

    public static Level_Manager Levels { get { return Get<Level_Manager>( "LevelManager" ); } }
    public static Transform Truck { get { return Levels.Truck.transform; } }
    public static string Timer { get { return Levels.Text_TimeCounting.text; } }
    public static bool Shown( string name ) { return GameObject.Find( name ) != null; }

    /// <summary>Restarts into level N (1–20) as Replay does; the timer's text at its start.</summary>
    public static string TimeOf( int level )
    {
        Levels.currentLodedLevel = level - 1;
        Levels.DoRestart();
        Engine.Step();
        return Timer;
    }

    /// <summary>Plays level N (1–20) from the main menu, the tutorial closed; past level 1, as one who has played before.</summary>
    public static void Play( int level )
    {
        if( level > 1 )
            PlayerPrefs.SetInt( "DoneFirst", 1 );
        Do( "tap Button_Play", "wait 1" );
        if( level == 1 && Shown( "BTN_CloseTut" ) )
        {
            Do( "tap BTN_CloseTut" );
            return;
        }
        Do( "tap LVL_" + level, "wait 0.5" );
    }
}

/// <summary>Counts the messages a button sends it.</summary>
public class Receiver : MonoBehaviour
{
    public int hits = 0;

    void Hit() { hits++; }
}
