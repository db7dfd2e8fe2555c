// Starts the game as a phone would: `dotnet run --project example [-- --online] [-- legacy]`, then
// reads a player's commands, one a line, from standard input (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main( string[] args )
    {
        Host.Start( Array.IndexOf( args, "--online" ) >= 0, Array.IndexOf( args, "legacy" ) >= 0, "PlayerPrefs.txt" );
        string line;
        while( ( line = Console.ReadLine() ) != null && Host.Do( line ) )
        {
        }
        PlayerPrefs.Save();
    }
}
