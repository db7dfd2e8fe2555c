/*
 * Holds per-platform rating URLs. It reports ready only after PlatformSetup has called Activate,
 * which happens once every CompSetup on the object has counted itself done.
 */
using UnityEngine;

public class AppRatingSetup : CompSetup
{
    public string   Android_URL     = string.Empty;
    public string   IOS_URL         = string.Empty;
    public string   Amazon_URL      = string.Empty;
    public string   WP8_URL         = string.Empty;

    public override void Setup()
    {
        PlatformSetup.Log( "AppRatingSetup - CYRETIX_APPRATING not declared." );

        PlatformSetup.AddToTotal();
    }

    public override void Activate()
    {
        PlatformSetup.Log( "AppRatingSetup Activate" );

        b_Ready = true;
    }

    public override bool IsReady()
    {
        return b_Ready;
    }
}
