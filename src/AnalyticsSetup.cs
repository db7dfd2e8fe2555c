/*
 * Holds per-platform analytics IDs and names from the inspector. Setup logs and counts itself done
 * with PlatformSetup at once. b_Ready is set only by the Activate call that follows once that
 * count is complete.
 */
using UnityEngine;

public class AnalyticsSetup : CompSetup
{
    private GameObject go_Analytics;

    public string   Android_ID      = string.Empty;
    public string   Android_Name    = string.Empty;
    public string   IOS_ID          = string.Empty;
    public string   IOS_Name        = string.Empty;
    public string   Amazon_ID       = string.Empty;
    public string   Amazon_Name     = string.Empty;
    public string   WP8_ID          = string.Empty;
    public string   WP8_Name        = string.Empty;

    public override void Setup()
    {
        PlatformSetup.Log( " AnalyticsSetup - CYRETIX_ANALYTICS not declared." );

        PlatformSetup.AddToTotal();
    }

    public override void Activate()
    {
        b_Ready = true;
    }

    /// <summary>
    /// Online on a device, readiness depends on b_Ready, which Activate sets once every component
    /// has finished setup.
    /// </summary>
    public override bool IsReady()
    {
        // In the editor or when offline it reports ready even before Activate has run.
        if( PlatformSetup.b_Online && !Application.isEditor )
            return b_Ready;
        else
            return true;
    }
}
