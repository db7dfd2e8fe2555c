/*
 * Keeps one persistent object that works out the running platform and coordinates the CompSetup
 * components attached beside it. Awake picks the platform, records connectivity, then calls Setup
 * on each component. Each component reports back through AddToTotal, and the call that brings the
 * count to the total runs Activate on every component and then OnReady. IsReady then asks each
 * component in turn. The static helpers read ps, so they only work after this Awake has run.
 */
using UnityEngine;

using CYRETIX;

/** \brief	Contains Platform specific stuff, like flags and MGR. */
public class PlatformSetup : MonoBehaviour
{
    public bool DEBUGMODE               = false;    //  Enable debugging for this class.

    public static bool b_InstanceFound  = false;    //  Is there already an instance of this class?
    public static PlatformSetup ps;

    public PlatformType m_Platform;                 //  The platform we're building for.

    private CompSetup[]     m_Comps;                //  All compoenents that need managing.
    private int             i_SetupComp     = 0;    //  How many components have we setup?
    private int             i_TotalComps    = 0;    //  How many components total?
    private bool            b_DoingSetup    = false;//  Are we setting up the components?
    private bool            b_Wait4Ready    = false;//  Are we waiting for ready?
    public static string    PlatformName    = string.Empty;
    public static string    BundleID        = string.Empty;
    public static string    BundleVersion   = string.Empty;
    public static string    FBAppURL        = string.Empty;
    public static string    TwitterAppURL   = string.Empty;
    public static bool      b_Online        = true;         //  Is it online?

    /** \brief	Am I this platform? */
    public static bool IsPlatform( PlatformType pt)
    {
        return GetPlatform() == pt;
    }

    /** \brief	What platform am I? */
    public static PlatformType GetPlatform()
    {
        return ps.m_Platform;
    }

    /** \brief	A DEBUGMODE log(). */
    public static void Log( string _str )
    {
        if( ps.DEBUGMODE )
            St.Log( "[PlatformSetup] "+_str );
    }

    /** \brief	Awake is called when our app launches. */
    void Awake()
    {
        // A second copy, such as one in a reloaded scene, destroys itself so the first stays the
        // only one.
        if( b_InstanceFound )
        {
            Destroy( gameObject );
            return;
        }
        b_InstanceFound = true;

        ps = this;

        DontDestroyOnLoad( gameObject );

        // Checked first, so a device model containing Amazon overrides what Application.platform
        // reports.
        if( SystemInfo.deviceModel.Contains( "Amazon" ) )
        {
            PlatformName    = "Amazon";
            m_Platform      = PlatformType.Amazon;
        }
        else
        {
            switch( Application.platform )
            {
                case RuntimePlatform.Android :
                    PlatformName    = "GPlay";
                    m_Platform      = PlatformType.GPlay;
                    break;
                case RuntimePlatform.IPhonePlayer :
                    PlatformName    = "iOS";
                    m_Platform      = PlatformType.IOS;
                    break;
                // The Windows editor is treated as WP8, while the macOS editor gets its own OSX
                // type.
                case RuntimePlatform.WindowsEditor :
                case RuntimePlatform.WP8Player :
                    PlatformName    = "WP8";
                    m_Platform      = PlatformType.WP8;
                    break;
                // Web players get no PlatformName, so it stays empty.
                case RuntimePlatform.WindowsWebPlayer :
                case RuntimePlatform.OSXWebPlayer :
                    m_Platform      = PlatformType.Web;
                    break;
                case RuntimePlatform.OSXEditor :
                    PlatformName    = "OSXEditor";
                    m_Platform      = PlatformType.OSX;
                    break;
                default :
                    // Any platform not listed stops Awake here, before any component is set up.
                    throw new UnityException( "PlatformSetup: Platform "+Application.platform+" Not Supported" );
            }
        }

        b_Online    = CYRETIX.ConnectionMGR.HasInternet;

        //
        //  Setup our components.
        St.Log( "b_DoingSetup" );
        b_DoingSetup    = true;

        i_SetupComp = 0;
        // The total must be known before any Setup runs. A Setup that calls AddToTotal at once
        // would otherwise compare against 0 and never trigger activation.
        i_TotalComps    = gameObject.GetComponents<CompSetup>().Length;

        m_Comps = gameObject.GetComponents<CompSetup>();

        for( int i=0; i<m_Comps.Length; i++ )
        {
            m_Comps[i].Setup();
        }
    }

    void OnGUI()
    {
    }

    void Update()
    {
    }

    public static void AddToTotal()
    {
        // Activation fires only on the call that matches the total exactly. With three components,
        // the third call makes 3 == 3 and activates all of them; a fourth call would not repeat
        // it.
        ps.i_SetupComp++;

        if( ps.i_SetupComp == ps.i_TotalComps )
        {
            Log( "AddToTotal done! Activating" );

            CompSetup[] comps = ps.gameObject.GetComponents<CompSetup>();

            for( int i=0; i<comps.Length; i++ )
            {
                comps[i].Activate();
            }

            ps.OnReady();
        }
    }

    public static bool IsReady()
    {
        // Editor and offline runs count as ready without asking any component.
        if( Application.isEditor || !b_Online )
            return true;

        // Returns true only when the last component is reached with every one before it ready.
        // With no components the loop is skipped and the result is false.
        for( int i=0; i<ps.m_Comps.Length; i++ )
        {
            if( !ps.m_Comps[i].IsReady() )
                return false;
            else if( i == ps.m_Comps.Length-1 )
                return true;
        }

        return false;
    }

    private void OnReady()
    {
    }
}
