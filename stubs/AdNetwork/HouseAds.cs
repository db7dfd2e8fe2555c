// Stand-in for the ad network behind CYRETIX.Ad_Base: it serves an interstitial and a square ad, is
// ready to load at once, and marks an ad Loaded when asked to load it. Its square ad is a blank
// texture with the page address that the scene sets. It shows nothing.
using System.Collections.Generic;
using UnityEngine;
using CYRETIX;

public class HouseAds : Ad_Base
{
    public string   str_SquareURL   = string.Empty;
    private Texture2D t_Square      = null;

    void Awake()
    {
        l_AdTypes = new List< AdType>{ AdType.Interstitial, AdType.Square };
        PrepareStatuses();
    }

    public override void Load()
    {
        b_ReadyToLoad = true;
    }

    public override void LoadInterstitial()
    {
        SetAdStatus( AdType.Interstitial, AdStatus.Loaded );
    }

    public override void LoadSquare()
    {
        t_Square = new Texture2D( 300, 250 );
        SetAdStatus( AdType.Square, AdStatus.Loaded );
    }

    public override Texture2D GetSquareTexture() { return t_Square; }

    public override string GetSquareURL() { return str_SquareURL; }
}
