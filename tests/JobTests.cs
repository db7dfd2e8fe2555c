/*
 * Plays whole jobs of the game through Host, Game and Engine. Each test starts a fresh game, then
 * taps, holds, slides, tilts or presses keys on named objects for given seconds. It then checks
 * objects in the scene, the menu screen that Host.MenuScreen names, Time.timeScale, the timer
 * text, PlayerPrefs and the log.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, through the program's own scenes and commands.</summary>
public class JobTests
{
    static string Screen { get { return Host.MenuScreen(); } }

    [Fact]
    public void LoadingScreenCyclesItsDotsThenOpensTheGame()
    {
        Game.Fresh();
        Host.Start( false, false, null );
        UILabel label = Game.Get<UILabel>( "LoadingText" );
        Transform wheel = GameObject.Find( "LoadingWheel" ).transform;
        // At 0.5 s the text shows two dots and the wheel has turned, and by 1 s LevelManager is
        // shown; Assert.False(label) relies on a destroyed UnityEngine.Object converting to false.
        Engine.Run( 0.5f );
        Assert.Equal( "Loading..", label.text );
        Assert.NotEqual( 0, wheel.eulerAngles.z );
        Assert.False( Game.Shown( "LevelManager" ) );
        Engine.Run( 0.5f );
        Assert.True( Game.Shown( "LevelManager" ) );
        Assert.False( label );
    }

    [Fact]
    public void PlatformSetupIsReadyAndKeptAndASecondOneRemovesItself()
    {
        Game.Start();
        PlatformSetup first = PlatformSetup.ps;
        Assert.Equal( PlatformType.GPlay, PlatformSetup.GetPlatform() );
        Assert.True( PlatformSetup.IsReady() );
        Assert.True( first.GetComponent<AppRatingSetup>().IsReady() );
        Assert.True( Game.Shown( "CYRETIX" ) );
        // Reloading scene 0 brings a second PlatformSetup, yet exactly one object may still carry
        // one, and the static ps must stay the first.
        Engine.LoadScene( 0 );
        Engine.Step();
        Assert.Single( System.Array.FindAll( Engine.Objects(), go => go.GetComponent<PlatformSetup>() != null ) );
        Assert.Same( first, PlatformSetup.ps );
    }

    [Fact]
    public void FirstPlayGoesToLevelOneLaterPlaysToLevelSelectWithItsStars()
    {
        Game.Start();
        Game.Do( "tap Button_Play", "wait 0.5" );
        Assert.Equal( GameObject.Find( "LevelStart_1" ).transform.position, Game.Truck.position );
        Assert.True( Game.Shown( "BTN_CloseTut" ) );
        // While the tutorial panel is up, the game runs at 0.01 of normal speed rather than
        // stopping.
        Assert.Equal( 0.01f, Time.timeScale );
        Game.Do( "tap BTN_CloseTut", "tap BTN_Pause", "wait 0.5", "tap Pause_BTNHome", "wait 0.5" );
        Assert.Equal( "MenuPos_Main", Screen );

        // A best time of 60 on level 2 must light exactly two of its stars, and level 1, played
        // but never completed, gets none; this second Play opens level select.
        PlayerPrefs.SetInt( "BestTime_Lvl_2", 60 );
        Game.Do( "tap Button_Play", "wait 0.5" );
        Assert.Equal( "MenuPos_LevelSelect", Screen );
        Assert.True( Game.Shown( "Star_level_2_2" ) );
        Assert.False( Game.Shown( "Star_level_2_3" ) || Game.Shown( "Star_level_1_1" ) );
        Game.Do( "tap BTN_BACK", "wait 0.5" );
        Assert.Equal( "MenuPos_Main", Screen );
    }

    [Fact]
    public void LevelLoadSpawnsTheLevelAndPlacesTheTruck()
    {
        Game.Start();
        Game.Play( 1 );
        Game.Do( "tap BTN_Pause", "wait 0.5", "tap Pause_BTNHome", "wait 0.5" );
        // Only level 3's clone may remain, with the clock back at 02 : 00 and time at normal
        // speed.
        Game.Play( 3 );
        Assert.True( Game.Shown( "Level_3(Clone)" ) );
        Assert.False( Game.Shown( "Level_1(Clone)" ) );
        Assert.Equal( GameObject.Find( "LevelStart_3" ).transform.position, Game.Truck.position );
        Assert.Equal( "02 : 00", Game.Timer );
        Assert.True( Game.Shown( "BTN_Pause" ) );
        Assert.Equal( 1f, Time.timeScale );
    }

    [Fact]
    public void TouchPadsDriveBrakeReverseAndSteerTheTruck()
    {
        Game.Start();
        Game.Play( 1 );
        GameObject lever = GameObject.Find( "GearLever" );
        Game.Do( "hold Quad_Acclarator 1" );
        Assert.True( Game.Truck.position.z > 1 );
        Assert.True( lever.transform.position.y > GameObject.Find( "Gear_Neutral" ).transform.position.y );
        // Angles read 0..360, so the wheel's 320..325 means 35 to 40 degrees the negative way; it
        // must settle at 0, rounded to one decimal, within a further second.
        Game.Do( "hold Quad_Arrow_Right 1" );
        float heading = Game.Truck.eulerAngles.y;
        Assert.InRange( heading, 20, 60 );
        Transform wheel = GameObject.Find( "SteeringWheel" ).transform;
        Assert.InRange( wheel.eulerAngles.z, 320, 325 );
        Game.Do( "wait 1" );
        Assert.Equal( 0, wheel.eulerAngles.z, 1 );
        Game.Do( "hold Quad_Break 3" );
        Assert.True( Vector3.Dot( Game.Truck.GetComponent<Rigidbody>().velocity, Game.Truck.forward ) < 0 );

        //  The camera, the shadow and the arrow follow.
        Assert.True( Vector3.Distance( Camera.main.transform.position, Game.Truck.position ) < 15 );
        Transform shadow = GameObject.Find( "TruckShadow" ).transform;
        Assert.Equal( Game.Truck.position.x, shadow.position.x, 1 );
        // The shadow's yaw sits 90 degrees behind the heading; DeltaAngle keeps this true across
        // the 0/360 wrap, and precision 0 rounds to whole degrees.
        Assert.Equal( 0, Mathf.DeltaAngle( heading - 90, shadow.eulerAngles.y ), 0 );
        Transform arrow = GameObject.Find( "Arrow" ).transform;
        // A dot above 0.99 between unit vectors keeps the arrow within about 8 degrees of the line
        // to ParkingSpot.
        Assert.True( Vector3.Dot( arrow.forward, ( GameObject.Find( "ParkingSpot" ).transform.position - arrow.position ).normalized ) > 0.99f );

        //  A finger that slides a little on a pad drives as a still one does.
        Game.Slide( "Quad_Acclarator", 3 );
        Assert.True( Vector3.Dot( Game.Truck.GetComponent<Rigidbody>().velocity, Game.Truck.forward ) > 0 );
    }

    [Fact]
    public void ArrowKeysDriveAndCChangesTheViewAndACrashIsLogged()
    {
        Game.Start();
        Game.Play( 1 );
        Transform focus = GameObject.Find( "FocusPoint" ).transform;
        // A press of C with no hold turns FocusPoint about y to face backwards.
        Game.Do( "key C 0" );
        Assert.Equal( 180, focus.localEulerAngles.y, 1 );
        Game.Do( "key UpArrow 1", "key LeftArrow 0.5" );
        Assert.True( Game.Truck.position.z > 1 );
        // Left turns give a positive wheel angle; since headings read 0..360, a heading above 300
        // means up to 60 degrees left of 0.
        Assert.InRange( GameObject.Find( "SteeringWheel" ).transform.eulerAngles.z, 10, 40 );
        Assert.True( Game.Truck.eulerAngles.y > 300 );
        // Six seconds in reverse must reach ConstraintColliderCube, whose name the crash log
        // carries.
        Game.Do( "key DownArrow 6" );
        Assert.Contains( "Truck Crashed With : ConstraintColliderCube", Game.Log.ToString() );
    }

    [Fact]
    public void TimerCountsDownStandsStillWhilePausedAndFailsAtZero()
    {
        Game.Start();
        Game.Play( 3 );
        // 1.1 s from 02 : 00 reads 01 : 59; the pause then freezes the clock through 10 s.
        Game.Do( "wait 1.1" );
        Assert.Equal( "01 : 59", Game.Timer );
        Game.Do( "tap BTN_Pause", "wait 0.5" );
        string paused = Game.Timer;
        Game.Do( "wait 10" );
        Assert.Equal( paused, Game.Timer );
        // 1.1 s before the pause plus 119 s after it makes 120.1 s, past two minutes, so the clock
        // shows 00 : 00, the level fails with one of two messages, and the truck is hidden.
        Game.Do( "tap Pause_BTNResume", "wait 119" );
        Assert.Equal( "00 : 00", Game.Timer );
        Assert.True( Level_Manager.islevelFailed );
        string fail = Game.Get<UILabel>( "FailText" ).text;
        Assert.True( fail == "TimeOut!!\nYou need to be FAST." || fail == "Hurry Up!!\nDon't Waste Time.", fail );
        Assert.False( Game.Shown( "Scania Truck" ) );

        Game.Do( "tap Fail_BTNReplay", "wait 0.5" );
        Assert.Equal( "02 : 00", Game.Timer );
        // Level 3 reports 2, so currentLodedLevel counts from 0, as Next from level 1 giving 1
        // shows below.
        Assert.Equal( 2, Game.Levels.currentLodedLevel );
        Game.Do( "wait 121", "tap Fail_BTNHome", "wait 0.5" );
        Assert.Equal( "MenuPos_Main", Screen );
    }

    [Fact]
    public void ParkingFourSecondsCompletesWithStarsBestTimeAndItsMenu()
    {
        Game.Start();
        Game.Play( 1 );
        // 2 s of driving plus 3 s is not yet enough, but 4 s more completes; a best time of
        // 100..115 fits seconds left of 120, roughly 9 used leaving about 111.
        Game.Do( "hold Quad_Acclarator 2", "wait 3" );
        Assert.False( Game.Shown( "Comp_BTNNext" ) );
        Game.Do( "wait 4" );
        Assert.True( Game.Shown( "Comp_BTNNext" ) );
        Assert.Equal( Color.white, Game.Get<UITexture>( "Star3" ).color );
        int best = PlayerPrefs.GetInt( "BestTime_Lvl_1" );
        Assert.InRange( best, 100, 115 );

        Game.Do( "tap Comp_BTNNext", "wait 1" );
        Assert.Equal( 1, Game.Levels.currentLodedLevel );
        Assert.Equal( GameObject.Find( "LevelStart_2" ).transform.position, Game.Truck.position );
        // Waiting 61 s first uses about 73 s, which earns two stars, not three; the quick replay
        // after it must leave BestTime_Lvl_2 in 100..115.
        Game.Do( "wait 61", "hold Quad_Acclarator 2", "wait 10" );
        Assert.Equal( Color.grey, Game.Get<UITexture>( "Star3" ).color );
        Assert.Equal( Color.white, Game.Get<UITexture>( "Star2" ).color );
        Game.Do( "tap Comp_BTNReplay", "wait 1" );
        Assert.Equal( "02 : 00", Game.Timer );
        Game.Do( "hold Quad_Acclarator 2", "wait 10", "tap Comp_BTNHome", "wait 1" );
        Assert.Equal( "MenuPos_Main", Screen );
        Assert.InRange( PlayerPrefs.GetInt( "BestTime_Lvl_2" ), 100, 115 );
    }

    [Fact]
    public void PauseStopsTimeAndResumesRestartsOrGoesHome()
    {
        Game.Start();
        Game.Play( 3 );
        Game.Do( "hold Quad_Acclarator 1", "tap BTN_Pause", "wait 0.5" );
        // Paused at timeScale 0, the truck, still rolling from the accelerator, must not move over
        // 2 s.
        Assert.Equal( 0f, Time.timeScale );
        Assert.True( Game.Shown( "Pause_BTNResume" ) );
        Vector3 at = Game.Truck.position;
        Game.Do( "wait 2" );
        Assert.Equal( at, Game.Truck.position );
        Game.Do( "tap Pause_BTNResume" );
        Assert.Equal( 1f, Time.timeScale );
        Assert.True( Game.Shown( "BTN_Pause" ) && !Game.Shown( "Pause_BTNResume" ) );
        // Restart puts the truck back at LevelStart_3 at full speed, and Home brings the square ad
        // back.
        Game.Do( "tap BTN_Pause", "wait 0.5", "tap Pause_BTNRestart", "wait 0.1" );
        Assert.Equal( GameObject.Find( "LevelStart_3" ).transform.position, Game.Truck.position );
        Assert.Equal( 1f, Time.timeScale );
        Game.Do( "tap BTN_Pause", "wait 0.5", "tap Pause_BTNHome", "wait 0.1" );
        Assert.Equal( "MenuPos_Main", Screen );
        Assert.True( Game.Get<SquareAdBH>( "SquareAD" ).b_Shown );
    }

    [Fact]
    public void SquareAdShowsOnMenusTurnsItsImagesAndOpensItsPage()
    {
        // Once online, the ad shows after 6 s, hides during play, and returns on the pause menu
        // with its background and a different image.
        Game.Start( online: true );
        Engine.Run( 6 );
        SquareAdBH sq = Game.Get<SquareAdBH>( "SquareAD" );
        Assert.True( sq.b_Shown );
        Texture image = sq.AD.mainTexture;
        Game.Play( 3 );
        Assert.False( Game.Shown( "SquareAD" ) );
        Game.Do( "tap BTN_Pause", "wait 0.5" );
        Assert.True( sq.b_Shown && sq.BG.enabled );
        Assert.NotSame( image, sq.AD.mainTexture );
        Game.Do( "tap SquareAD", "tap MoreGames", "wait 0.5" );
        Assert.Contains( "Ad clicked!\nOpenURL: http://www.games.example/", Game.Log.ToString() );
        Assert.Contains( "OpenURL: http://www.games-portal.example/", Game.Log.ToString() );
    }

    [Fact]
    public void LegacyFlowPlaysItsLevelOneToTheCompletionScreen()
    {
        Game.Start( legacy: true );
        Game.Do( "hold Fake_Truck 0.5" );
        Assert.Contains( "Rect Detecting Touch Input!!", Game.Log.ToString() );
        Game.Do( "tap _Button_PlayGame", "tap LVL_1" );
        Assert.Equal( "MenuPos_Play", Screen );
        // This flow's level 1 shows Destination_10 but not 11, and the truck starts at Source_1.
        Assert.True( Game.Shown( "Destination_10" ) && !Game.Shown( "Destination_11" ) );
        GameObject truck = GameObject.Find( "Scania Truck" );
        Vector3 start = GameObject.Find( "Source_1" ).transform.position;
        Assert.Equal( start, truck.transform.position );
        //  Into the spot and out again before 3 s: a return starts the check again.
        Game.Place( truck, start + truck.transform.forward * 20 );
        Game.Place( truck, start );
        Game.Do( "hold Quad_Acclarator 2", "wait 5" );
        Assert.Contains( "Acclarator Rect Detecting Touch Input!!", Game.Log.ToString() );
        Assert.Equal( "MenuPos_Complete", Screen );
        Assert.False( Game.Shown( "Scania Truck" ) );
        Game.Do( "tap _Button_GoHome" );
        Assert.Equal( "MenuPos_Main", Screen );
        //  The same spot completes the level a second time.
        Game.Do( "tap _Button_PlayGame", "tap LVL_1" );
        Game.Place( truck, start + truck.transform.forward * 20 );
        // Placed straight into the spot, 3.1 s of standing completes the level.
        Game.Do( "wait 3.1" );
        Assert.Equal( "MenuPos_Complete", Screen );
    }

    [Fact]
    public void LegacyTruckSteersByTilt()
    {
        Game.Start( legacy: true );
        Game.Do( "tap _Button_PlayGame", "tap LVL_1" );
        //  A finger that slides a little on the pad drives as a still one does.
        Transform truck = GameObject.Find( "Scania Truck" ).transform;
        Vector3 start = truck.position;
        // Half a second of sliding must move the truck over 0.5 units; a tilt of 0.5 while driving
        // 1.5 s turns it 45 to 89 degrees.
        Game.Slide( "Quad_Acclarator", 0.5f );
        Assert.True( Vector3.Distance( start, truck.position ) > 0.5f );
        Game.Do( "tilt 0.5", "hold Quad_Acclarator 1.5" );
        Assert.InRange( truck.eulerAngles.y, 45, 89 );
    }
}
