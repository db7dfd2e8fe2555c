using UnityEngine;


/** \brief	Holds, and toggles, the comepany's self-made Square Ad. */


public class SquareAdBH : MonoBehaviour
{
    //  Properties
    public Texture2D t_DefaultImage;
    protected  Texture2D tImage;
    protected  string    sURL;
    public bool          b_Setup    = false;
    public bool          b_Shown    = false;
    public UIWidget      BG         = null;
    public UITexture     AD         = null;
    private Rect        PI;

    protected virtual void Awake()
    {
        // The prefab must have children named "AD" and "BG" or this throws.
        AD          = transform.Find( "AD" ).GetComponent< UITexture>();
        BG      = transform.Find( "BG" ).GetComponent< UIWidget>();

        if( GetComponent<BoxCollider>() == null )
            gameObject.AddComponent<BoxCollider>();

        GetComponent<BoxCollider>().isTrigger = true;
    }

    void Start()
    {
        SetDefault();
    }

    /** \brief	Logs that the default setup was requested. */
    public void SetDefault()
    {
         St.Log( "SquareAdBH SetDefault" );
    }

    /** \brief	When this class is 'setup' after loading or whatever, call this. */
    public virtual void Setup( Texture2D t2d, string url )
    {
        tImage = t2d;
        sURL = url;

        if( tImage != null )
        {
            AD.mainTexture = tImage;
        }

        // The background is 10% larger than the ad, e.g. 300x250 gives 330x275, truncated to whole
        // pixels.
        float fWidth    = AD.width * 1.1f;
        float fHeight   = AD.height * 1.1f;

        BG.width        = (int) fWidth;
        BG.height       = (int) fHeight;

        GetComponent<BoxCollider>().size  = new Vector3( AD.width, AD.height, 1 );

        b_Setup = true;
    }

    /** \brief	INPUT: Click. */
    private void OnClick()
    {
        AdClick();
    }

    /** \brief	What do we do if we're clicked? */
    protected virtual void AdClick()
    {
         St.Log( "Ad clicked!" );

        FOG.API.GoToURL( sURL );
    }

    /** \brief	Togges the Square Ad on/off. */
    public virtual void Toggle( bool b )
    {
        // Requires a WebSquare component on the same object.
        transform.GetComponent<WebSquare>().OnToggle( b );
        St.Log( "toggle "+b );

        // Stays hidden when ads are turned off by the pref or before Setup has run.
        if( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 || !b_Setup )
            b = false;

        BG      .enabled    = b;
        AD      .enabled    = b;
        GetComponent<BoxCollider>() .enabled = b;

        b_Shown     = b;
    }
}
