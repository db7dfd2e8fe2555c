/*
 * Builds small scenes to test start-up services. PlatformSetup picks a platform from the runtime
 * and the device model, and stays not ready until every setup component on the shared object has
 * counted itself, except when offline or in the editor. The ad tests wire ADCP, HouseAds,
 * AdManager and a square ad together, and check that loading reaches the square ad unless the
 * AdStatus pref is set. Both helpers reset with Game.Fresh and build inside Game.Open, so each
 * test's asserts see only its own scene.
 */
using UnityEngine;
using Xunit;

/// <summary>PlatformSetup and the ad front, in small scenes.</summary>
public class ServiceTests
{
    /// <summary>
    /// withUncounted adds CompSetup, the component that never counts itself.
    /// </summary>
    static void Platform( RuntimePlatform platform, string model, bool online, bool withUncounted = false )
    {
        Game.Fresh();
        Application.platform = platform;
        SystemInfo.deviceModel = model;
        Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Game.Open( () =>
        {
            // The tests later find these components again under this object name.
            GameObject go = new GameObject( "CYRETIX" );
            go.AddComponent<PlatformSetup>();
            go.AddComponent<AdSetup>();
            go.AddComponent<AppRatingSetup>();
            if( withUncounted )
                go.AddComponent<CompSetup>();
        } );
    }

    [Fact]
    public void PlatformIsTheDeviceModelsAmazonElseTheRuntimes()
    {
        // An "Amazon" device model wins even on the iPhone runtime. Otherwise Android maps to
        // GPlay and WindowsEditor to WP8.
        Platform( RuntimePlatform.Android, "Phone", false );
        Assert.Equal( PlatformType.GPlay, PlatformSetup.GetPlatform() );
        Platform( RuntimePlatform.IPhonePlayer, "Amazon Kindle Fire", false );
        Assert.True( PlatformSetup.IsPlatform( PlatformType.Amazon ) );
        Assert.Equal( "Amazon", PlatformSetup.PlatformName );
        Platform( RuntimePlatform.WindowsEditor, "PC", false );
        Assert.Equal( PlatformType.WP8, PlatformSetup.GetPlatform() );
    }

    [Fact]
    public void UnsupportedPlatformStopsStartUp()
    {
        // LinuxPlayer throws a UnityException, and b_DoingSetup never reaches the log, so setup
        // does not begin.
        Platform( RuntimePlatform.LinuxPlayer, "PC", false );
        Assert.Contains( "UnityException: PlatformSetup: Platform LinuxPlayer Not Supported", Game.Log.ToString() );
        Assert.DoesNotContain( "b_DoingSetup", Game.Log.ToString() );
    }

    [Fact]
    public void ComponentsActivateOnlyOnceAllAreCounted()
    {
        Platform( RuntimePlatform.Android, "Phone", true );
        Assert.True( GameObject.Find( "CYRETIX" ).GetComponent<AppRatingSetup>().IsReady() );
        Assert.True( PlatformSetup.IsReady() );

        //  A component that never counts itself holds back the activation.
        Platform( RuntimePlatform.Android, "Phone", true, true );
        Assert.False( GameObject.Find( "CYRETIX" ).GetComponent<AppRatingSetup>().IsReady() );
        Assert.False( PlatformSetup.IsReady() );
    }

    [Fact]
    public void OfflineOrInTheEditorComponentsAreNotAsked()
    {
        Platform( RuntimePlatform.Android, "Phone", false, true );
        Assert.True( PlatformSetup.IsReady() );
        Platform( RuntimePlatform.WindowsEditor, "PC", true, true );
        // The flag is cleared again afterwards so later tests do not inherit editor mode.
        Application.isEditor = true;
        Assert.True( PlatformSetup.IsReady() );
        Application.isEditor = false;
    }

    /// <summary>
    /// adsOff writes AdStatus before Game.Open, so the pref is already in place when the services
    /// start.
    /// </summary>
    static SquareAdBH Ads( bool adsOff )
    {
        Game.Fresh();
        PlatformSetup.b_Online = true;      //  An online phone: AdManager keeps updating.
        if( adsOff )
            PlayerPrefs.SetInt( "AdStatus", 1 );
        SquareAdBH sq = null;
        Game.Open( () =>
        {
            GameObject net = new GameObject( "Ads" );
            net.AddComponent<ADCP>();
            net.AddComponent<HouseAds>().str_SquareURL = "http://ads.example/page";
            AdManager am = new GameObject( "AdManager" ).AddComponent<AdManager>();
            // The chained assignment sets all four flags to true.
            am.b_Wait4ADCP = am.b_NeedInterstitial = am.b_NeedSquare = am.b_AutoShowSquare = true;
            GameObject go = new GameObject( "SquareAD" );
            go.tag = "squareAD";
            // The AD and BG children give SquareAdBH its texture and background. The test expects
            // BG at 330 wide around this 300-wide texture.
            UITexture ad = new GameObject( "AD" ).AddComponent<UITexture>();
            ad.width = 300;
            ad.height = 250;
            ad.transform.parent = go.transform;
            new GameObject( "BG" ).AddComponent<UISprite>().transform.parent = go.transform;
            sq = go.AddComponent<SquareAdBH>();
            // A single 1×1 texture is enough to give WebSquare one image.
            go.AddComponent<WebSquare>().a_Images = new[] { new Texture2D( 1, 1 ) };
        } );
        // 0.1 s of engine time lets the ad load and the square setup run before any asserts.
        Engine.Run( 0.1f );
        return sq;
    }

    [Fact]
    public void AdManagerLoadsAndSetsUpTheSquareAdThroughADCP()
    {
        SquareAdBH sq = Ads( false );
        Assert.True( ADCP.HasInterstitialAd( true ) );
        Assert.True( AdManager.HasSquareAd() );
        Assert.True( sq.b_Setup && sq.b_Shown && sq.BG.enabled );
        // Same checks reference identity: the square shows the very texture held by ADCP.
        Assert.Same( ADCP.GetSquareTexture(), sq.AD.mainTexture );
        Assert.DoesNotContain( "Exception", Game.Log.ToString() );
        Assert.Equal( 330, sq.BG.width );
        // A click opens the HouseAds square URL, which shows up in the log.
        sq.SendMessage( "OnClick" );
        Assert.Contains( "OpenURL: http://ads.example/page", Game.Log.ToString() );
    }

    [Fact]
    public void AdStatusPrefStopsTheAds()
    {
        SquareAdBH sq = Ads( true );
        Assert.False( ADCP.HasInterstitialAd( true ) );
        Assert.False( AdManager.HasSquareAd() );
        // Even a forced toggle leaves the ad, its background and the shown flag off.
        AdManager.ToggleSquareAd( true );
        Assert.False( sq.b_Shown || sq.BG.enabled || sq.AD.enabled );
    }
}
