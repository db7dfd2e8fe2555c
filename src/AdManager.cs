/*
 * Drives the loading of ADCP ads and the on-screen square ad. Start finds the tagged SquareAdBH
 * when a square is needed. Start also switches Update off unless ADCP exists, the game is online
 * and it runs on a device. Update waits for ADCP to report ready, requests the interstitial and
 * the square once, then polls until the square texture arrives and sets up m_SQ with it. The
 * static wrappers go through mgr, the instance stored by the latest Awake, so an AdManager must
 * have woken first. A PlayerPrefs AdStatus of 1 stops every load request below.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public SquareAdBH    m_SQ    = null;

    public bool b_Wait4ADCP     = false;
    //  Banner.
    public bool b_HasBanner     = false;
    public bool b_AutoShowBanner= false;
    private bool b_LoadingBanner= false;
    //  Square.
    public bool b_NeedSquare    = false;
    public bool b_AutoShowSquare= false;
    private bool b_LoadingSquare= false;
    //  Interstitial.
    public bool b_NeedInterstitial  = false;
    private bool b_LoadingInterstitial  = false;
    private bool b_InterstitialShown    = false;


    private static AdManager    mgr;

    void Awake()
    {
        mgr = this;
    }

    void FindSQ()
    {
        // Takes the first object tagged squareAD. With none, m_SQ stays null and every later
        // square step that checks m_SQ is skipped.
        m_SQ = ( GameObject.FindWithTag( "squareAD" ) != null ) ? GameObject.FindWithTag( "squareAD" ).GetComponent<SquareAdBH>() : null;

        if( m_SQ != null )
        {
            m_SQ.SetDefault();

            // Unless the square should show on its own, it stays hidden until ToggleSquare turns
            // it on.
            if( !b_AutoShowSquare )
                m_SQ.gameObject.SetActive( false );
        }
    }

	void Start ()
    {
        if( b_NeedSquare )
            FindSQ();

        // The manager keeps updating only on a device, online, with an ADCP instance;
        // otherwise Update is turned off here.
        if( ADCP.GetInstance() != null && PlatformSetup.b_Online && !Application.isEditor )
            return;

        enabled = false;
	}

    void Update()
    {
        //  If we need to wait for ADCP, do nothing until it's available!
        if( b_Wait4ADCP )
        {
            if( ADCP.IsReadyToLoad() )
            {
                St.Log( "adcp.IsReadyToLoad" );

                // The flag is cleared here, so the load requests below are made only once.
                b_Wait4ADCP = false;

                if( PlayerPrefs.GetInt( "AdStatus", 0 ) != 1 )
                {
                    ADCP.Log( "ADCP.IsReady() Loading ads!" );

                    if( b_NeedInterstitial )
                    {
                        // An interstitial is only requested when ADCP does not already hold a
                        // loaded one.
                        if( !ADCP.HasInterstitialAd( true ) )
                        {
                            St.Log( "Loading Interstitial" );

                            b_LoadingInterstitial = true;
                            ADCP.LoadInterstitialAd();
                        }
                        else
                        {
                            ADCP.Log( "ADCP.HasInterstitialAd!" );
                        }
                    }

                    if( b_NeedSquare )
                    {
                        St.Log( "LoadSquare" );
                        ADCP.Log( "LoadSquare" );
                        b_LoadingSquare = true;
                        ADCP.LoadSquareAd();
                    }
                }
            }
        }


        //
        //  When we are loading the square ad, check until we can use it!
        if( b_LoadingSquare )
        {
            // If AdStatus turns to 1 while loading, the square is abandoned instead of shown.
            if( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 )
                b_LoadingSquare = false;
            else if( ADCP.HasSquareAd( true ) )
            {
                b_LoadingSquare = false;

                if( m_SQ != null )
                {
                    // The square object is switched on for Setup. It is then either shown through
                    // Toggle or switched off again, the same b_AutoShowSquare rule that FindSQ
                    // uses.
                    m_SQ.gameObject.SetActive( true );
                    m_SQ.Setup( ADCP.GetSquareTexture(), ADCP.GetSquareURL() );

                    if( b_AutoShowSquare )
                        m_SQ.Toggle( true );
                    else
                        m_SQ.gameObject.SetActive( false );
                }
            }
        }
    }

    public void ToggleSquare( bool b )
    {
        m_SQ.gameObject.SetActive( b );
        m_SQ.Toggle( b );
    }

    public static void ToggleSquareAd( bool b )
    {
        mgr.ToggleSquare( b );
    }

    void HasSquare( GameObject go )
    {
        go.BroadcastMessage( "SetSquareAdStatus", false );
    }

    public static bool HasSquareAd()
    {
        return ADCP.HasSquareAd( true );
    }

    public static bool HasInterstitialAd()
    {
        return mgr.HasInterstitial();
    }

    public bool HasInterstitial()
    {
        return false;
    }

    void ShowInterstitialAd()
    {
        ShowInterstitial();
    }

    public static void ShowInterstitialAd( GameObject _go )
    {
        mgr.ShowInterstitial( _go);
    }

    /// <summary>
    /// Broadcasts OnInterstitialClosed to go and its children, or to this object when go is null,
    /// where the private handler below receives it.
    /// </summary>
    public void ShowInterstitial( GameObject go=null )
    {
        if( go == null )
            go = gameObject;

        go.BroadcastMessage( "OnInterstitialClosed" );
    }

    private void OnInterstitialClosed()
    {
        ADCP.Log( "AdManager OnInterstitialClosed fired!" );
    }
}
