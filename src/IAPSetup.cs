/*
 * Holds per-platform in-app purchase ID lists from the inspector. Its setup finishes at once and
 * it is always ready, so it never holds back PlatformSetup.
 */
using UnityEngine;

public class IAPSetup : CompSetup
{
    //  Tokens for each os/platform,'s IAPs.
    public string[] IAP_GameIDs;
    public string[] GPlay_IAPs;
    public string[] IOS_IAPs;
    public string[] Amazon_IAPs;

    public override void Setup()
    {
        PlatformSetup.Log( "IAPSetup - CYRETIX_IAP not declared." );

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
