/*
 * Regression tests for earlier bugs: level fifteen's timer must not depend on the level timed
 * before it, Next must show after fifteen but not after twenty, one C press turns the view once,
 * the steering wheel must stop at its limits both ways, and online the loading screen waits for
 * ads before opening the game.
 */
using UnityEngine;
using Xunit;

/// <summary>Slips once seen by use: each test fails should its slip come back.</summary>
public class SlipTests
{
    [Fact]
    public void LevelFifteenHasFourMinutesWhicheverLevelCameBefore()
    {
        Game.Start();
        // Timing level 19 and then level 1 first checks that neither carries over into level
        // fifteen's 04:00.
        Game.TimeOf( 19 );
        Assert.Equal( "04 : 00", Game.TimeOf( 15 ) );
        Game.TimeOf( 1 );
        Assert.Equal( "04 : 00", Game.TimeOf( 15 ) );
    }

    /// <summary>
    /// Returns whether Next is shown, after first asserting that Replay always appears once the
    /// level completes.
    /// </summary>
    static bool NextShownAfter( int level )
    {
        Game.TimeOf( level );
        Game.Do( "hold Quad_Acclarator 2", "wait 10" );
        Assert.True( Game.Shown( "Comp_BTNReplay" ) );
        return Game.Shown( "Comp_BTNNext" );
    }

    [Fact]
    public void NextShowsAfterLevelFifteenAndHidesAfterLevelTwenty()
    {
        Game.Start();
        Assert.True( NextShownAfter( 15 ) );
        Game.Do( "tap Comp_BTNNext", "wait 1" );
        Assert.True( Game.Shown( "Level_16(Clone)" ) );
        // Level twenty is the last, so completing it must not offer Next.
        Assert.False( NextShownAfter( 20 ) );
    }

    [Fact]
    public void OnePressOfCTurnsTheViewOnce()
    {
        Game.Start();
        Game.Play( 1 );
        Game.Do( "key C 0.1" );
        // One tenth of a second of C must give exactly half a turn, checked to one decimal place.
        Assert.Equal( 180, GameObject.Find( "FocusPoint" ).transform.localEulerAngles.y, 1 );
    }

    [Fact]
    public void SteeringWheelTurnsEachWayFromRestAndStopsAtItsEnd()
    {
        Game.Fresh();
        AnimateSteearing wheel = null;
        Game.Open( () => { wheel = new GameObject( "Wheel" ).AddComponent<AnimateSteearing>(); wheel.rotateSpeed = 60; } );
        // One engine step lets the wheel start up before AnimateClock and AnimateAntiClock are
        // called directly.
        Engine.Step();
        for( int i = 0; i < 100; i++ )
            wheel.AnimateClock();
        // A hundred calls each way leave the wheel clamped at about forty degrees either side of
        // rest, near 320 and near 40.
        Assert.InRange( wheel.transform.eulerAngles.z, 318.7f, 320 );
        for( int i = 0; i < 100; i++ )
            wheel.AnimateAntiClock();
        Assert.InRange( wheel.transform.eulerAngles.z, 39, 40.3f );
    }

    [Fact]
    public void OnlineOnAPhoneTheLoadingScreenOpensTheGameAfterTheAdWait()
    {
        Game.Start( online: true );
        // After 5 s the screen still reads Loading. Two more seconds bring the ad timeout, and
        // then LevelManager is shown.
        Engine.Run( 5 );
        Assert.StartsWith( "Loading", Game.Get<UILabel>( "LoadingText" ).text );
        Assert.Contains( "Loading ads now!", Game.Log.ToString() );
        Engine.Run( 2 );
        Assert.Contains( "Ad timeout", Game.Log.ToString() );
        Assert.True( Game.Shown( "LevelManager" ) );
    }
}
