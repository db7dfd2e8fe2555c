using UnityEngine;

/** \brief	The game's log. */
public class St
{
    public static void Log( string _str )
    {
        Debug.Log( _str );
    }
}
