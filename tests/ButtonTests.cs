/*
 * Checks the button components end to end. Scene builds a fresh scene with an orthographic
 * UICamera, an AudioStore holding a clip named Click, a Receiver target and a sprite carrying the
 * button type under test. Each test then taps or holds the sprite and reads the Receiver's hits,
 * the log, or the button's scale, alpha or sprite name.
 */
using UnityEngine;
using Xunit;

/// <summary>The NGUI buttons, clicked through the event camera.</summary>
public class ButtonTests
{
    /// <summary>
    /// Every Scene call replaces this, so a test may read it only after its own Scene.
    /// </summary>
    static Receiver target;

    static T Scene<T>( ASMBTN_AnimType anim ) where T : CYRETIXButton, new()
    {
        Game.Fresh();
        T button = null;
        // button is assigned inside this callback, so the returned value is set only once the
        // callback has run by the time Engine.Step returns.
        Game.Open( () =>
        {
            Camera cam = new GameObject( "UICamera" ).AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 360;
            cam.transform.position = new Vector3( 0, 0, -100 );
            cam.gameObject.AddComponent<UICamera>();
            GameObject audio = new GameObject( "Audio" );
            audio.AddComponent<AudioSource>();
            audio.AddComponent<AudioStore>().a_Clips = new AudioClip[] { new AudioClip { name = "Click" } };
            target = new GameObject( "Target" ).AddComponent<Receiver>();
            UISprite sprite = new GameObject( "BTN" ).AddComponent<UISprite>();
            button = sprite.gameObject.AddComponent<T>();
            button.go_Target = target.gameObject;
            button.str_Command = "Hit";
            button.str_SoundToPlay = "Click";
            button.m_AnimType = anim;
        } );
        Engine.Step();
        return button;
    }

    [Fact]
    public void WithoutAnimationTheCommandArrivesAtOnceWithItsSound()
    {
        Scene<CYRETIXButton>( ASMBTN_AnimType.NONE );
        Game.Do( "tap BTN" );
        Assert.Equal( 1, target.hits );
        Assert.Contains( "Sound: Click", Game.Log.ToString() );
    }

    [Fact]
    public void WithItsBounceTheCommandArrivesOnlyAfterTheTween()
    {
        CYRETIXButton b = Scene<CYRETIXButton>( ASMBTN_AnimType.TOUCH_BOUNCE );
        Game.Do( "tap BTN", "wait 0.2" );
        Assert.Equal( 0, target.hits );
        Assert.True( b.transform.localScale.x < 1 );
        // Counting the 0.2 s before, 0.5 s has now passed, so the bounce and its command both end
        // between 0.2 s and 0.5 s after the tap; precision 3 compares the scale to three decimals.
        Game.Do( "wait 0.3" );
        Assert.Equal( 1, target.hits );
        Assert.Equal( 1, b.transform.localScale.x, 3 );
    }

    [Fact]
    public void AnInactiveButtonTakesNoClick()
    {
        CYRETIXButton b = Scene<CYRETIXButton>( ASMBTN_AnimType.NONE );
        b.ToggleActive( false );
        Game.Do( "tap BTN" );
        Assert.Equal( 0, target.hits );
        Assert.Equal( 0.25f, b.GetComponent<UIWidget>().alpha );
        b.ToggleActive( true );
        Game.Do( "tap BTN" );
        Assert.Equal( 1, target.hits );
    }

    [Fact]
    public void SelectableButtonSendsOneMessageAClickAndNoneWhileSelected()
    {
        SelectableBTN b = Scene<SelectableBTN>( ASMBTN_AnimType.TOUCH_BOUNCE );
        // The one-second waits let each bounce finish, so a missing hit after the second tap comes
        // from the selected state and not from an unfinished tween.
        Game.Do( "tap BTN", "wait 1" );
        Assert.Equal( 1, target.hits );
        b.ToggleSelected( true );
        Game.Do( "tap BTN", "wait 1" );
        Assert.Equal( 1, target.hits );
    }

    [Fact]
    public void SpriteButtonShowsItsPressedSpriteWhileHeld()
    {
        SpriteBTN b = Scene<SpriteBTN>( ASMBTN_AnimType.NONE );
        b.spriteNames = new[] { "up", "down" };
        Vector3 p;
        Host.ScreenPoint( "BTN", out p );
        Engine.mousePosition = p;
        Engine.mouseHeld = true;
        // A held press shows the pressed sprite but sends nothing; the release on the next Step
        // restores the up sprite and delivers the command.
        Engine.Run( 0.1f );
        Assert.Equal( "down", b.GetComponent<UISprite>().spriteName );
        Assert.Equal( 0, target.hits );
        Engine.mouseHeld = false;
        Engine.Step();
        Assert.Equal( "up", b.GetComponent<UISprite>().spriteName );
        Assert.Equal( 1, target.hits );
    }
}
