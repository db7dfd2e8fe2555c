/*
 * Checks the scoring and timing rules through the Game harness: stars lit from a stored best time,
 * per-level best times kept only when higher, the starting timer for each group of levels and its
 * countdown text, parking completion needing four seconds on the spot, and the level-four tip
 * rotation. Each test calls Game.Start first, so no test sees another's state.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void StarsForTheBestTimeLeft()
    {
        Game.Start();
        // Paired by index, these pin every star threshold from both sides: 90 lights three and 89
        // two, 50 two and 49 one, 1 one and 0 none.
        int[] left  = { 90, 89, 50, 49, 1, 0 };
        int[] stars = { 3, 2, 2, 1, 1, 0 };
        for( int i = 0; i < left.Length; i++ )
        {
            PlayerPrefs.SetInt( "BestTime_Lvl_7", left[i] );
            // Each pass overwrites the same key before the stars are read back, so the lit count
            // reflects only that pass's value.
            Game.Levels.getScoreFromPrefs();
            int lit = System.Array.FindAll( Game.Levels.Star_level_7, s => s.activeSelf ).Length;
            Assert.True( stars[i] == lit, left[i] + " s left lit " + lit );
        }
    }

    [Fact]
    public void BestTimeIsKeptOnlyWhenBetter()
    {
        Game.Start();
        Level_Manager lm = Game.Levels;
        lm.setBestScoreInPrefs( 60, 0 );
        // 40 is below the stored 60 and is dropped. The second argument is a zero-based level, so
        // 0 writes BestTime_Lvl_1 and 19 writes BestTime_Lvl_20.
        lm.setBestScoreInPrefs( 40, 0 );
        Assert.Equal( 60, PlayerPrefs.GetInt( "BestTime_Lvl_1" ) );
        lm.setBestScoreInPrefs( 70, 0 );
        Assert.Equal( 70, PlayerPrefs.GetInt( "BestTime_Lvl_1" ) );
        lm.setBestScoreInPrefs( 30, 19 );
        Assert.Equal( 30, PlayerPrefs.GetInt( "BestTime_Lvl_20" ) );
    }

    [Fact]
    public void TimerStartsByItsGroupOfLevelsAndPadsItsSeconds()
    {
        Game.Start();
        Assert.Equal( "02 : 00", Game.TimeOf( 10 ) );
        Assert.Equal( "04 : 00", Game.TimeOf( 11 ) );
        Assert.Equal( "04 : 00", Game.TimeOf( 14 ) );
        Assert.Equal( "06 : 00", Game.TimeOf( 16 ) );
        Assert.Equal( "06 : 00", Game.TimeOf( 18 ) );
        Assert.Equal( "08 : 00", Game.TimeOf( 19 ) );
        Assert.Equal( "08 : 00", Game.TimeOf( 20 ) );
        // Level 20 starts at 08:00, which is 480 s. After 51 s, 429 s remain, shown as "07 : 09",
        // so the minutes roll over and the seconds keep a leading zero.
        Game.Do( "wait 51" );
        Assert.Equal( "07 : 09", Game.Timer );
        Game.Do( "wait 1" );
        Assert.Equal( "07 : 08", Game.Timer );
    }

    [Fact]
    public void LeavingTheSpotBeforeFourSecondsCancelsTheCompletionAndAReturnStartsItAgain()
    {
        Game.Start();
        Game.Play( 1 );
        // Four seconds of throttle carries the truck past z 28 and off the spot, so neither the
        // Next button nor a best time may appear.
        Game.Do( "hold Quad_Acclarator 4", "wait 10" );
        Assert.True( Game.Truck.position.z > 28 );
        Assert.False( Game.Shown( "Comp_BTNNext" ) );
        Assert.Equal( 0, PlayerPrefs.GetInt( "BestTime_Lvl_1" ) );
        Game.Place( Game.Levels.Truck, GameObject.Find( "ParkingSpot" ).transform.position );
        // 4.1 s is just over the four seconds the truck must stay placed on the spot.
        Game.Do( "wait 4.1" );
        Assert.True( Game.Shown( "Comp_BTNNext" ) );
    }

    [Fact]
    public void LevelFourTurnsBetweenTwoTipsForSixSeconds()
    {
        Game.Start();
        Game.Play( 4 );
        UILabel tip = Game.Get<UILabel>( "TipText" );
        Assert.Equal( "Change views by\npressing C!", tip.text );
        // The two tips swap after 3 s, and the tip is hidden once 6 s have passed.
        Game.Do( "wait 3" );
        Assert.Equal( "Press & hold DOWN\nto reverse!", tip.text );
        Assert.True( Game.Shown( "Tip" ) );
        Game.Do( "wait 3" );
        Assert.False( Game.Shown( "Tip" ) );
    }
}
