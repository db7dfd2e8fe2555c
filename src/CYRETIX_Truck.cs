/*
 * Runs the in-level UI: the HUD, the pause, complete and fail screens, the tutorial, rotating tips
 * and the star rating. Awake stores the single Instance, hides every panel and fills the tip
 * texts. OnLoadLevel prepares each level, and ToggleMenu opens or closes the screens. Button
 * handlers change Time.timeScale and lvlMGR state, toggle the square ad through AdManager and hand
 * control back to lvlMGR. Update cycles the queued tips every few seconds and hides them after a
 * fixed time.
 */
using UnityEngine;
using System.Collections.Generic;

public class CYRETIX_Truck : MonoBehaviour
{
    public static CYRETIX_Truck    Instance    = null;
    private bool b_DEBUGMODE    = false;


    //  Public manager.
    public Level_Manager    lvlMGR;

    //  The Game Objects.
    public GameObject go_HUD;       //  Gameplay HUD.
    public GameObject go_Pause;     //  Pause menu.
    public GameObject go_Complete;  //  Level completed screen.
    public GameObject go_Fail;      //  Level failed screen. (used by CarRacer)  Includes a text box to show a reason for the failure.
    public GameObject go_Tip;       //  Various tips GameObject.
    public GameObject go_Tutorial;  //  Visual tutorial popup.


    //  Others.
    public GameObject go_BTN_Next; //  Needs to be toggled for last level.

    //  Others.
    public UILabel lbl_Fail;                    //  "Oh no! Blah Blah Blah! Go back into reverse to try again!"
    public UITexture                    t2d_Tip;             //  Contains different images, need to switch.
    public UILabel                      lbl_Tip;             //  Needs to show off different tips.
    private bool                        b_TipShown = false;  //  Is the tip shown?
    private float                       f_TipElapsed    = 0;


    /// <summary>
    /// Seconds the tip panel stays visible before Update hides it.
    /// </summary>
    private float   f_TipGoal       = 6;

    private int     i_TipCount      = 0;

    public GameObject go_Buttons;


    private float       f_elapsed           = 0;

    //  Level Complete Star Colors.
    private Color       c_DisabledColor     = Color.white;
    public UITexture    t_Star1             = null;
    public UITexture    t_Star2             = null;
    public UITexture    t_Star3             = null;

    public Texture2D[]  a_TipT2D;           //  Assign in inspector. Same lengths.
    public string[]     a_TipText;          //  Assign in Awake.
    public List< int>   l_TipIDs;           //  Indexes of images and texts to show.

    /// <summary>
    /// Seconds each tip stays before Update switches to the next queued tip.
    /// </summary>
    private float       f_goal          = 3f;

    public GameObject   go_CamBTN   = null;     //  The camera button.

    public GameObject   go_Wheel    = null;     //  The gameobject for the wheel.

    public GameObject               go_MenuBackBTN;

    void Awake()
    {
        Instance = this;

        ToggleButtons( false );
        go_HUD          .SetActive( false );
        go_Pause        .SetActive( false );
        go_Complete     .SetActive( false );
        go_Fail         .SetActive( false );
        go_Tip          .SetActive( false );
        go_Tutorial     .SetActive( false );
        go_MenuBackBTN  .SetActive( false );

        // The inspector color of the first star becomes the unlit color that SetStars resets all
        // three stars to.
        c_DisabledColor = t_Star1.color;

        // There are only two texts, so l_TipIDs may hold only 0 and 1 unless this array grows.
        a_TipText   = new string[]{ "Change views by\npressing C!", "Press & hold DOWN\nto reverse!" };
    }

    void Start()
    {
    }

    void OnGUI()
    {
    }

    public static bool IsDebugging()
    {
        return Instance.b_DEBUGMODE;
    }

    public void ToggleBackBTN( bool b )
    {
        go_MenuBackBTN.SetActive( b );
    }

    public void ToggleHUD( bool _b )
    {
        go_HUD.SetActive( _b );
    }

    public void ToggleButtons( bool b )
    {
        // In the editor and the web player the on-screen controls always stay hidden, whatever b
        // asks for.
        if( Application.isWebPlayer || Application.isEditor )
            b = false;

        go_Buttons.SetActive( b );
        go_CamBTN .SetActive( b );
        go_Wheel  .SetActive( b );
    }

    public void ToggleTutorial( bool b )
    {
        go_Tutorial.SetActive( b );
    }

    /** \brief	Used by the Level_Manager to loading of a level or hiding of a level. */
    public void ToggleMenu( string _name, bool _b )
    {
        // Only opening a menu shows the square ad. Closing leaves it up, so every handler except
        // the Home ones hides it itself.
        if( _b )
            AdManager.ToggleSquareAd( _b );

        switch( _name )
        {
            case "pause" :
                // A tip hidden by the pause menu comes back on resume only if it had not yet timed
                // out.
                if( b_TipShown )
                    go_Tip.SetActive( !_b );

                go_Pause.SetActive( _b );
                ToggleButtons( !_b );

                break;
            case "complete" :
                go_Complete.SetActive( _b );
                ToggleButtons( !_b );

                // Next is hidden on the last level, when the loaded level equals LastLevelCount.
                if( _b )
                    go_BTN_Next.SetActive( lvlMGR.currentLodedLevel != lvlMGR.LastLevelCount );

                break;
            case "fail" :
                ToggleButtons( !_b );
                go_Fail.SetActive( _b );

                break;
        }
    }

    public void SetFailText( string _str )
    {
        lbl_Fail.text = _str;
    }

    public void OnLoadLevel( int currentLodedLevel )
    {
        // Tips default to off; only level 3 queues any.
        b_TipShown = false;

        if( l_TipIDs == null )
            l_TipIDs = new List< int>();
        else
            l_TipIDs.Clear();


        switch( currentLodedLevel )
        {
            case 0 :
                // Level 0 nearly freezes time behind the tutorial. At a scale of 0.01, one real
                // second advances play by 0.01 s.
                Time.timeScale = .01f;
                ToggleHUD( false );
                ToggleTutorial( true );
                break;
            case 3 :
                b_TipShown    = true;
                l_TipIDs.Add(   0   );
                l_TipIDs.Add(   1   );
                break;
        }

        if( b_TipShown )
        {
            i_TipCount  = 0;
            f_elapsed   = 0;
            f_TipElapsed = 0;
            SetTip();
        }

        go_Tip.SetActive( b_TipShown );
    }

    private void SetTip()
    {
        // Both arrays are indexed by the same queued ID.
        t2d_Tip.mainTexture = a_TipT2D[ l_TipIDs[ i_TipCount ] ];
        lbl_Tip.text        = a_TipText[ l_TipIDs[ i_TipCount ] ];
    }

    void Update()
    {
        if( b_TipShown )
        {
            // While the tip panel is hidden, for example behind the pause menu, neither timer
            // advances.
            if( !go_Tip.activeInHierarchy )
                return;

            // Time.deltaTime follows Time.timeScale, so a paused or slowed level slows these
            // timers too. With tips 0 and 1 queued, tip 0 shows for about 3 s and tip 1 for the
            // next 3 s. The panel closes once 6 s have passed.
            if( f_TipElapsed < f_TipGoal )
                f_TipElapsed += Time.deltaTime;
            else
            {
                b_TipShown = false;
                go_Tip.SetActive( false );
            }


            if( f_elapsed < f_goal )
                f_elapsed += Time.deltaTime;
            else
            {
                f_elapsed = 0;

                // A single tip never rotates. With more than one, the index wraps back to 0 after
                // the last tip.
                if( l_TipIDs.Count > 1 )
                {
                    i_TipCount++;

                    if( i_TipCount == l_TipIDs.Count )
                        i_TipCount = 0;

                    SetTip();
                }
            }
        }
    }


    #region Hud Button Functions.
    /// <summary>
    /// The HUD and menu handlers are private and are reached by name through SendMessage, as
    /// CYRETIXButton's BM sends str_Command or the button's object name. Renaming a handler breaks
    /// the button that calls it.
    /// </summary>
    private void BTN_Pause()
    {
        lvlMGR.screenCounter    = 6;
        // A time scale of 0 stops play and the tip timers until Resume restores it to 1.
        Time.timeScale          = 0;
        ToggleHUD( false );
        ToggleMenu( "pause", true );
    }
    #endregion

    #region Pause Menu Button Functions.
    private void Pause_BTNResume()
    {
        lvlMGR.screenCounter    = 3;
        Time.timeScale          = 1;
        ToggleHUD( true );
        ToggleMenu( "pause", false );
        AdManager.ToggleSquareAd( false );
    }

    private void Pause_BTNRestart()
    {
        ToggleMenu( "pause", false );
        AdManager.ToggleSquareAd( false );
        lvlMGR.DoRestart();
    }

    private void Pause_BTNHome()
    {
        ToggleMenu( "pause", false );
        lvlMGR.DoGoHome();
    }
    #endregion

    #region Level Complete Screen Button Functions.
    private void Comp_BTNNext()
    {
        ToggleMenu( "complete", false );
        AdManager.ToggleSquareAd( false );
        lvlMGR.DoNext();
    }

    private void Comp_BTNReplay()
    {
        ToggleMenu( "complete", false );
        AdManager.ToggleSquareAd( false );
        lvlMGR.DoRestart();
    }

    private void Comp_BTNHome()
    {
        ToggleMenu( "complete", false );
        lvlMGR.DoGoHome();
    }
    #endregion

    #region Level Fail Screen Button Functions.
    private void Fail_BTNReplay()
    {
        ToggleMenu( "fail", false );
        AdManager.ToggleSquareAd( false );
        lvlMGR.DoRestart();
    }

    private void Fail_BTNHome()
    {
        ToggleMenu( "fail", false );
        lvlMGR.DoGoHome();
    }
    #endregion





    /// <summary>
    /// Resets all three stars to the unlit color, then lights the first i. A value outside 1 to 3
    /// leaves all three unlit. For i = 2, stars 1 and 2 turn white and star 3 stays unlit.
    /// </summary>
    public void SetStars( int i )
    {
        t_Star1.color = c_DisabledColor;
        t_Star2.color = c_DisabledColor;
        t_Star3.color = c_DisabledColor;

        if( i == 3 )
        {
            t_Star1.color = Color.white;
            t_Star2.color = Color.white;
            t_Star3.color = Color.white;
        }

        if( i == 2 )
        {
            t_Star1.color = Color.white;
            t_Star2.color = Color.white;
        }

        if( i == 1 )
        {
            t_Star1.color = Color.white;
        }
    }
}
