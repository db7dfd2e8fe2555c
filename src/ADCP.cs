/*
 * Gives the game static ad calls that all forward to the Ad_Base component on the ADCP's own
 * GameObject. Awake stores the instance and finds that component, Start has it load, and each
 * static call goes through the stored instance, so it needs an ADCP to have woken first; a later
 * Awake replaces the stored one.
 */
using UnityEngine;

using CYRETIX;

/** \brief	The ad front: answers the game's static ad calls through the Ad_Base on its GameObject. */
public class ADCP : MonoBehaviour
{
    private static ADCP adcp    = null;     //  Null until one has woken.
    private Ad_Base     m_Ads   = null;

    void Awake()
    {
        adcp    = this;
        m_Ads   = GetComponent<Ad_Base>();
    }

    void Start()
    {
        m_Ads.Load();
    }

    public static ADCP GetInstance()
    {
        return adcp;
    }

    public static bool IsReadyToLoad()
    {
        return adcp.m_Ads.IsReadyToLoad();
    }

    public static bool HasInterstitialAd( bool loaded )
    {
        return adcp.m_Ads.HasInterstitial( loaded );
    }

    public static void LoadInterstitialAd()
    {
        adcp.m_Ads.LoadInterstitial();
    }

    public static void LoadSquareAd()
    {
        adcp.m_Ads.LoadSquare();
    }

    public static bool HasSquareAd( bool loaded )
    {
        return adcp.m_Ads.HasSquare( loaded );
    }

    public static Texture2D GetSquareTexture()
    {
        return adcp.m_Ads.GetSquareTexture();
    }

    public static string GetSquareURL()
    {
        return adcp.m_Ads.GetSquareURL();
    }

    public static void Log( string _str )
    {
        St.Log( "[ADCP] "+_str );
    }
}
