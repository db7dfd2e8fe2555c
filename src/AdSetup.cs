/*
 * Holds per-platform banner and interstitial IDs and a more-games ID set in the inspector. Setup
 * only logs and counts itself done with PlatformSetup, Activate does nothing, and IsReady is
 * always true.
 */
using UnityEngine;

public class AdSetup : CompSetup
{
    public string   GPlay_BannerID          = string.Empty;
    public string   GPlay_InterstitialID    = string.Empty;
    public string   IOS_BannerID            = string.Empty;
    public string   IOS_InterstitialID      = string.Empty;
    public string   Amazon_BannerID         = string.Empty;
    public string   Amazon_InterstitialID   = string.Empty;
    public string   WP8_BannerID            = string.Empty;
    public string   WP8_InterstitialID      = string.Empty;
    public string   MoreGamersID            = string.Empty;

    public override void Setup()
    {
        PlatformSetup.Log( "AdSetup - CYRETIX_ADS not declared." );

        PlatformSetup.AddToTotal();
    }

    public override void Activate()
    {
    }

    public override bool IsReady()
    {
        return true;
    }
}
