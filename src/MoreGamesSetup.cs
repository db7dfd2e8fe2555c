/*
 * Holds more-games options and per-platform URLs from the inspector. Setup only logs and counts
 * itself done, and it is always ready.
 */
using UnityEngine;

public class MoreGamesSetup : CompSetup
{
    public bool AutoGenerate    = false;
    public bool Has_mFOG        = false;

    public string  GPlay_URL        = string.Empty;
    public string  IOS_URL          = string.Empty;
    public string  Amazon_URL       = string.Empty;
    public string  WP8_URL          = string.Empty;

    public override void Setup()
    {
        PlatformSetup.Log( "MoreGamesSetup - CYRETIX_MOREGAMES not declared." );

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
