/*
 * Holds inspector strings for sharing, invites and a more-games entry, and nothing here reads
 * them. It does no work on Activate.
 */
using UnityEngine;

public class FBSetup : CompSetup
{
    public bool     b_UseMoreGamesBTN   = false;
    public string   SD_AppName          = string.Empty;
    public string   SD_AppURL           = string.Empty;
    public string   SD_ImageURL         = string.Empty;
    public string   SD_AppDescription   = string.Empty;
    public string   SD_MoreGamesTitle   = string.Empty;
    public string   SD_MoreGamesURL     = string.Empty;
    public string   INV_Message         = string.Empty;

    /// <summary>
    /// Counts itself done at once; always ready, since there is nothing to wait on.
    /// </summary>
    public override void Setup()
    {
        PlatformSetup.Log( " FBSetup - CYRETIX_FB not declared." );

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
