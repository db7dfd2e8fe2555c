// The host: sets up the device (an Android phone, offline unless asked), opens scene 0 and turns a
// player's commands into frames and input. Each command runs the frames it takes.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>Prefs kept in this file (none: in memory).</summary>
    public static void Start( bool online, bool legacy, string prefsFile )
    {
        // Reset comes first so a second Start begins with no objects, timers or input left over;
        // it also points PlayerPrefs at memory, which is why the prefs file is loaded only
        // afterwards.
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        Application.isEditor = Application.isWebPlayer = false;
        // Only two states are ever set: carrier data when online, otherwise NotReachable.
        Application.internetReachability = online ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
        SystemInfo.deviceModel = "Phone";
        PlayerPrefs.Load( prefsFile );
        // Scenes must be registered before LoadScene, which looks the index up in a dictionary and
        // throws for one that was never registered.
        Scenes.Register( legacy );
        Engine.LoadScene( 0 );
    }

    /// <summary>Runs one command line; false when the run should end.</summary>
    public static bool Do( string line )
    {
        // Empty words are dropped, so a blank or all-space line yields no words and keeps the run
        // going.
        string[] w = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
        if( w.Length == 0 )
            return true;
        // An optional third word is a duration in seconds for key and hold; a missing or
        // unparsable one leaves 0, and the invariant culture makes a dot the decimal sign whatever
        // the machine's locale.
        float seconds = 0;
        if( w.Length > 2 )
            float.TryParse( w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds );

        switch( w[0] )
        {
            case "quit" :
                return false;
            case "wait" :
                if( w.Length > 1 )
                    Engine.Run( float.Parse( w[1], CultureInfo.InvariantCulture ) );
                return true;
            case "tilt" :
                if( w.Length > 1 )
                    Engine.acceleration = new Vector3( 0, float.Parse( w[1], CultureInfo.InvariantCulture ), 0 );
                return true;
            case "show" :
                Show();
                return true;
            case "key" :
                KeyCode k;
                // This Enum.TryParse overload matches case-sensitively, so 'Space' parses but
                // 'space' does not.
                if( w.Length < 2 || !Enum.TryParse( w[1], out k ) )
                {
                    Console.WriteLine( "unknown key: " + ( w.Length > 1 ? w[1] : "" ) );
                    return true;
                }
                Engine.keys.Add( k );
                // The key is held for at least one frame: with no duration Math.Max gives 0.02 and
                // Run makes 1 frame, while 'key Space 0.5' makes 25.
                Engine.Run( Math.Max( seconds, Engine.frameTime ) );
                Engine.keys.Remove( k );
                // One more frame with the key gone lets GetKeyUp see the release, since key state
                // is compared with the previous frame's; without it the release would only show on
                // the next command's first frame.
                Engine.Step();
                return true;
            case "tap" :
            case "hold" :
                Vector3 p;
                // Both commands find the point the same way; tap then presses for no time and
                // ignores any third word, while hold uses it.
                if( w.Length < 2 || !ScreenPoint( w[1], out p ) )
                {
                    Console.WriteLine( "no active object named " + ( w.Length > 1 ? w[1] : "" ) + " is on the screen" );
                    return true;
                }
                Press( p, w[0] == "tap" ? 0 : seconds );
                return true;
        }
        // Reached only by a first word no case matches, since every case returns.
        Console.WriteLine( "unknown command: " + line );
        return true;
    }

    /// <summary>A finger down on the point, held still for that long, then lifted.</summary>
    static void Press( Vector3 p, float seconds )
    {
        // The down frame sets both the mouse and a Began touch, so GetMouseButtonDown fires on
        // that Step because the mouse was not held the frame before.
        Engine.mousePosition = p;
        Engine.mouseHeld = true;
        Engine.touches = new[] { new Touch { position = p, phase = TouchPhase.Began } };
        Engine.Step();
        Engine.touches = new[] { new Touch { position = p, phase = TouchPhase.Stationary } };
        // The finger stays Stationary for the hold, and 0 seconds runs no frames; 'hold X 1' with
        // 0.02 s frames takes 52 frames: one Began, 50 Stationary, one Ended.
        Engine.Run( seconds );
        Engine.mouseHeld = false;
        // Letting go gets its own frame so GetMouseButtonUp fires, and the empty array afterwards
        // leaves later frames with no finger.
        Engine.touches = new[] { new Touch { position = p, phase = TouchPhase.Ended } };
        Engine.Step();
        Engine.touches = new Touch[0];
    }

    /// <summary>Where the named active object shows, through a camera whose ray reaches it first.</summary>
    public static bool ScreenPoint( string name, out Vector3 point )
    {
        point = Vector3.zero;
        bool seen = false;
        // Cameras are the outer loop, so the first camera in allCameras that reaches the object by
        // raycast wins, with objects tried in creation order.
        foreach( Camera cam in Camera.allCameras )
            foreach( GameObject go in Engine.Objects() )
            {
                Transform t = go.transform;
                if( t.name != name || !t.gameObject.activeInHierarchy )
                    continue;
                Vector3 s = cam.WorldToScreenPoint( t.position );
                // A z at or below zero is behind the camera; points outside the screen's pixel
                // rectangle are skipped as well.
                if( s.z <= 0 || s.x < 0 || s.y < 0 || s.x > Screen.width || s.y > Screen.height )
                    continue;
                RaycastHit hit;
                // Only a ray whose first hit is the object's own collider counts; a collider on a
                // child, or anything standing in front, does not.
                if( Physics.Raycast( cam.ScreenPointToRay( s ), out hit ) && hit.collider.gameObject == t.gameObject )
                {
                    point = s;
                    return true;
                }
                // An object with no collider can never be hit, so its first on-screen point is
                // kept as a fallback while the search goes on for a raycast match; one whose
                // collider is hidden behind another is never picked.
                if( !seen && t.GetComponent<Collider>() == null )
                {
                    point = s;
                    seen = true;
                }
            }
        return seen;
    }

    /// <summary>The place the menu camera stands at, or none.</summary>
    public static string MenuScreen()
    {
        // The first place in MenuPositions within 0.01 of the camera names the screen; while the
        // camera is between places, or no menu camera exists, the answer is none.
        if( Scenes.MenuCamera )
            foreach( Transform t in Scenes.MenuPositions )
                if( Vector3.Distance( t.position, Scenes.MenuCamera.position ) < 0.01f )
                    return t.name;
        return "none";
    }

    /// <summary>What the screen shows.</summary>
    public static void Show()
    {
        Console.WriteLine( "menu camera at: " + MenuScreen() );

        // Active objects are listed in creation order: each enabled widget with its label text,
        // newlines shown as \n, and its color only when not white; otherwise an active star object
        // is reported as lit.
        foreach( GameObject go in Engine.Objects() )
        {
            if( !go.activeInHierarchy )
                continue;
            UIWidget wd = go.GetComponent<UIWidget>();
            if( wd != null && wd.enabled )
            {
                string s = "  widget " + go.name;
                if( wd is UILabel )
                    s += " \"" + ( (UILabel)wd ).text.Replace( "\n", "\\n" ) + "\"";
                if( wd.color != Color.white )
                    s += " " + wd.color;
                Console.WriteLine( s );
            }
            else if( go.name.StartsWith( "Star_level_" ) )
                Console.WriteLine( "  lit " + go.name );
        }

        GameObject truck = GameObject.Find( "Scania Truck" );
        // Find giving null prints hidden; the heading is the yaw rounded to whole degrees.
        Console.WriteLine( truck == null ? "truck: hidden" : "truck: at " + truck.transform.position + " heading " + truck.transform.eulerAngles.y.ToString( "0" ) );
        Console.WriteLine( "timeScale: " + Time.timeScale );
    }
}
