// The engine's part that scene files would play: scene 0 (loading), scene 1 (the game, or the legacy
// flow) and the Prefabs/Level_N assets, built in code from the game's own components with the names
// and wiring the scripts look for. Art is blank: textures and clips are empty placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The UI root sits at x 10000 and the touch pads at x 20000, far from the levels at x 100 to
    /// 2000, with the menu set raised to y 1000, so the menus, UI, pads and driving area stay well
    /// apart in one world.
    /// </summary>
    public const float UIX = 10000, PadsX = 20000, MenuY = 1000;

    /// <summary>The menu camera and the places it can stand, for the host's 'show'.</summary>
    public static Transform MenuCamera;
    /// <summary>
    /// Filled by MenuPosition and emptied by Menu each time a scene builds it, so it holds only the
    /// places of the scene now open.
    /// </summary>
    public static readonly List<Transform> MenuPositions = new List<Transform>();

    public static void Register( bool legacy )
    {
        // Scene 0 always builds the loading screen; scene 1 is the game or, with legacy, the older
        // LevelManager flow.
        Engine.RegisterScene( 0, Loading );
        Engine.RegisterScene( 1, legacy ? (Action)Legacy : Game );
        for( int n = 1; n <= 20; n++ )
        {
            // A fresh copy per pass is needed because C# shares one for-loop variable across
            // passes, so lambdas capturing n would all build level 21.
            int k = n;
            Engine.RegisterAsset( "Prefabs/Level_" + n, () => LevelPrefab( k ) );
        }
    }

    static GameObject Make( string name, GameObject parent, float x = 0, float y = 0, float z = 0 )
    {
        GameObject go = new GameObject( name );
        if( parent != null )
            go.transform.parent = parent.transform;
        // The local position is set after parenting, so x, y and z are relative to the parent, or
        // world coordinates for a root.
        go.transform.localPosition = new Vector3( x, y, z );
        return go;
    }

    static T Widget<T>( string name, GameObject parent, float x, float y, int w = 160, int h = 80 ) where T : UIWidget, new()
    {
        // Every widget gets its own GameObject; its size defaults to 160 by 80.
        T wd = Make( name, parent, x, y ).AddComponent<T>();
        wd.width = w;
        wd.height = h;
        return wd;
    }

    /// <summary>An NGUI button that sends its own name to the target after its animation.</summary>
    static T Button<T>( string name, GameObject parent, float x, float y, GameObject target, ASMBTN_AnimType anim ) where T : CYRETIXButton, new()
    {
        // The visible part is a UISprite widget, and the button component goes on that same
        // object.
        GameObject go = Widget<UISprite>( name, parent, x, y ).gameObject;
        T b = go.AddComponent<T>();
        b.go_Target = target;
        b.m_AnimType = anim;
        // The sound name must match a clip in AudioStore's a_Clips or Play only logs it; the game
        // scene's store holds just Click.
        b.str_SoundToPlay = "Click";
        return b;
    }

    static GameObject Box( string name, GameObject parent, float x, float y, float z, Vector3 size, bool trigger = false )
    {
        GameObject go = Make( name, parent, x, y, z );
        // The collider is centred on the object; triggers are used for parking spots and
        // destinations, solid boxes for the menu buttons.
        BoxCollider c = go.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = trigger;
        return go;
    }

    static Camera MakeCamera( string name, GameObject parent, Vector3 pos, bool ortho, float size )
    {
        Camera c = Make( name, parent, pos.x, pos.y, pos.z ).AddComponent<Camera>();
        c.orthographic = ortho;
        // orthographicSize only matters for orthographic cameras; the perspective ones here just
        // pass 5.
        c.orthographicSize = size;
        return c;
    }

    /// <summary>
    /// A 1 by 1 texture for slots that need a Texture2D but carry no art.
    /// </summary>
    static Texture2D Blank() { return new Texture2D( 1, 1 ); }

    // ---------------------------------------------------------------- Scene 0: loading.
    static void Loading()
    {
        GameObject ui = Make( "UI Root", null, UIX );
        UILabel label = Widget<UILabel>( "LoadingText", ui, 0, -200 );
        GameObject wheel = Widget<UISprite>( "LoadingWheel", ui, 0, 0 ).gameObject;

        GameObject adm = Make( "AdManager", null );
        AdManager am = adm.AddComponent<AdManager>();
        am.b_Wait4ADCP = am.b_NeedInterstitial = am.b_NeedSquare = true;
        // Being inactive, the ad manager is skipped when LoadScene wakes the scene; its Awake runs
        // only once something activates it, and DynamicLoading is given the object through
        // goAdMGR.
        adm.SetActive( false );

        DynamicLoading dl = Make( "Loader", null ).AddComponent<DynamicLoading>();
        dl.guit = label;
        dl.wheel = wheel.transform;
        dl.goAdMGR = adm;

        GameObject cy = Make( "CYRETIX", null );
        // The setup components share one object with ADCP, whose Awake looks for an Ad_Base on
        // that same object.
        cy.AddComponent<PlatformSetup>().DEBUGMODE = true;
        cy.AddComponent<AdSetup>();
        cy.AddComponent<AnalyticsSetup>();
        cy.AddComponent<AppRatingSetup>();
        cy.AddComponent<FBSetup>();
        cy.AddComponent<IAPSetup>();
        cy.AddComponent<MoreGamesSetup>();
        cy.AddComponent<ADCP>();
        cy.AddComponent<HouseAds>().str_SquareURL = "http://www.games.example/square";
    }

    // ---------------------------------------------------------------- Scene 1: the game.
    static void Game()
    {
        //  NGUI first, so its event camera handles a press before the widgets' own Update.
        GameObject ui = Make( "UI Root", null, UIX );
        // Screen.height / 2 is integer division, 360 on a 720-pixel screen, so the orthographic
        // view is 720 units tall and one unit matches one pixel.
        MakeCamera( "UICamera", ui, new Vector3( 0, 0, -100 ), true, Screen.height / 2 ).gameObject.AddComponent<UICamera>();

        GameObject audio = Make( "AudioStore", null );
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioStore>().a_Clips = new AudioClip[] { new AudioClip { name = "Click" } };

        GameObject lmGO = Make( "LevelManager", null );
        GameObject ctGO = Make( "CYRETIX_Truck", null );
        Level_Manager lm = lmGO.AddComponent<Level_Manager>();
        CYRETIX_Truck ct = ctGO.AddComponent<CYRETIX_Truck>();
        // The level manager and the truck controller live on separate objects and meet only
        // through lvlMGR.
        ct.lvlMGR = lm;

        ct.go_HUD = Make( "HUD", ui );
        // HUD, pause, complete and fail buttons all target the CYRETIX_Truck object.
        Button<CYRETIXButton>( "BTN_Pause", ct.go_HUD, 560, 300, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE );
        lm.Text_TimeCounting = Widget<UILabel>( "Timer", ct.go_HUD, 0, 320 );

        //  Time stands still behind the pause menu, so its buttons answer at once.
        ct.go_Pause = Make( "PauseMenu", ui );
        Button<CYRETIXButton>( "Pause_BTNResume", ct.go_Pause, 0, 100, ctGO, ASMBTN_AnimType.NONE );
        Button<CYRETIXButton>( "Pause_BTNRestart", ct.go_Pause, 0, 0, ctGO, ASMBTN_AnimType.NONE );
        Button<CYRETIXButton>( "Pause_BTNHome", ct.go_Pause, 0, -100, ctGO, ASMBTN_AnimType.NONE );

        ct.go_Complete = Make( "CompleteMenu", ui );
        ct.t_Star1 = Widget<UITexture>( "Star1", ct.go_Complete, -100, 150 );
        ct.t_Star2 = Widget<UITexture>( "Star2", ct.go_Complete, 0, 150 );
        ct.t_Star3 = Widget<UITexture>( "Star3", ct.go_Complete, 100, 150 );
        // The three completion stars start grey.
        ct.t_Star1.color = ct.t_Star2.color = ct.t_Star3.color = Color.grey;
        ct.go_BTN_Next = Button<CYRETIXButton>( "Comp_BTNNext", ct.go_Complete, 200, -150, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE ).gameObject;
        // One Next button is shared: the truck controller and the level manager both hold it.
        lm.nextButtonAtLevelCompletionScreen = ct.go_BTN_Next;
        Button<CYRETIXButton>( "Comp_BTNReplay", ct.go_Complete, 0, -150, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE );
        Button<CYRETIXButton>( "Comp_BTNHome", ct.go_Complete, -200, -150, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE );

        ct.go_Fail = Make( "FailMenu", ui );
        ct.lbl_Fail = Widget<UILabel>( "FailText", ct.go_Fail, 0, 100 );
        Button<CYRETIXButton>( "Fail_BTNReplay", ct.go_Fail, 100, -100, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE );
        Button<CYRETIXButton>( "Fail_BTNHome", ct.go_Fail, -100, -100, ctGO, ASMBTN_AnimType.TOUCH_BOUNCE );

        ct.go_Tip = Make( "Tip", ui );
        ct.t2d_Tip = Widget<UITexture>( "TipImage", ct.go_Tip, -150, 200 );
        ct.lbl_Tip = Widget<UILabel>( "TipText", ct.go_Tip, 50, 200 );
        ct.a_TipT2D = new Texture2D[] { Blank(), Blank() };

        //  Time runs at a hundredth behind the tutorial, so its button answers at once.
        ct.go_Tutorial = Make( "Tutorial", ui );
        Widget<UITexture>( "TutorialImage", ct.go_Tutorial, 0, 50, 600, 300 );
        // The tutorial's close button, like BTN_BACK below, targets the LevelManager object rather
        // than the truck controller.
        Button<CYRETIXButton>( "BTN_CloseTut", ct.go_Tutorial, 0, -200, lmGO, ASMBTN_AnimType.NONE );

        ct.go_MenuBackBTN = Button<CYRETIXButton>( "BTN_BACK", ui, -560, 300, lmGO, ASMBTN_AnimType.TOUCH_BOUNCE ).gameObject;
        ct.go_Buttons = Make( "Controls", ui );
        ct.go_CamBTN = Widget<UISprite>( "BTN_Camera", ui, 560, -100 ).gameObject;
        ct.go_Wheel = Widget<UISprite>( "Wheel", ui, -560, -100 ).gameObject;

        //  Ads: the square ad and the More Games button, shown on the menus (the pause menu too, so
        //  the button answers at once).
        GameObject adm = Make( "AdManager", ui );
        AdManager am = adm.AddComponent<AdManager>();
        am.b_Wait4ADCP = am.b_NeedInterstitial = am.b_NeedSquare = am.b_AutoShowSquare = true;
        GameObject sq = Make( "SquareAD", adm, 400, 0 );
        sq.tag = "squareAD";
        // The AD texture is 300 by 250, and its BG sprite is 15 wider and 12.5 taller on each
        // side.
        Widget<UITexture>( "AD", sq, 0, 0, 300, 250 );
        Widget<UISprite>( "BG", sq, 0, 0, 330, 275 );
        sq.AddComponent<SquareAdBH>();
        sq.AddComponent<WebSquare>().a_Images = new Texture2D[] { Blank(), Blank(), Blank() };
        CYRETIXButton more = Button<CYRETIXButton>( "MoreGames", adm, -400, 250, null, ASMBTN_AnimType.NONE );
        more.gameObject.AddComponent<MoreGamesBTN>();
        more.go_Target = more.gameObject;
        // The target is set only after MoreGamesBTN is added, pointing the button back at its own
        // object, with AdClicked as its str_Command.
        more.str_Command = "AdClicked";

        //  The truck and what follows it.
        GameObject truck = Make( "Scania Truck", null, -50, 0.5f, 0 );
        truck.AddComponent<Rigidbody>();
        // The collider is longest on z, the axis each level heads along.
        truck.AddComponent<BoxCollider>().size = new Vector3( 2.5f, 3, 6 );
        lm.Obj_Drivetrain = truck.AddComponent<Drivetrain>();
        lm.Obj_AxisCarController = truck.AddComponent<AxisCarController>();
        MobileCarController mobile = truck.AddComponent<MobileCarController>();
        truck.AddComponent<CheckForCresh>();
        lm.Truck = truck;
        // FocusPoint, 1 m above the truck's centre, is what the smooth follow on the main camera
        // chases.
        lm.Obj_TruckFocusPoint = Make( "FocusPoint", truck, 0, 1, 0 ).transform;
        GameObject tyre = Make( "Tyre", truck, 1, -0.5f, 2 );
        // FakeTyre sits exactly where Tyre does and gets Tyre's transform as its reference.
        Make( "FakeTyre", truck, 1, -0.5f, 2 ).AddComponent<FakeTireRotation>().ReferenceTyre = tyre.transform;
        // The shadow is a root object just above the ground, given the truck's transform to follow
        // rather than parented to it.
        Make( "TruckShadow", null, -50, 0.01f, 0 ).AddComponent<ShadowFollowing>().reference_Truck = truck.transform;

        Camera main = MakeCamera( "Main Camera", null, new Vector3( -50, 4, -12 ), false, 5 );
        main.tag = "MainCamera";
        lm.MainCamera_Obj = main.transform;
        // CamPos_MainScreen is at the main camera's start.
        lm.camPositionAtMainScreen = Make( "CamPos_MainScreen", null, -50, 4, -12 ).transform;
        lm.Obj_SmoothFollow = main.gameObject.AddComponent<SmoothFollowCSharp>();
        lm.Obj_SmoothFollow.target = lm.Obj_TruckFocusPoint;

        //  The menu camera and the 3D buttons it looks at.
        lm.SecondaryCamera = Menu( out lm.Sec_Cam_Position_MainScreen, out lm.Sec_Cam_Position_LevelSelectionScreen, out lm.Sec_Cam_Position_PlayAreaScreen );
        // Menu places stand 10 m in front of these buttons at z 0: Play faces the main place at x
        // 0, and the back button sits 4 m below the level select place at x 100.
        Box( "Button_Play", null, 0, MenuY, 0, new Vector3( 3, 1.5f, 0.5f ) );
        Box( "Button_Back_To_Home", null, 100, MenuY - 4, 0, new Vector3( 3, 1, 0.5f ) );
        for( int n = 1; n <= 20; n++ )
        {
            Vector3 at = LevelButton( n ).transform.position;
            GameObject[] stars = new GameObject[3];
            for( int k = 0; k < 3; k++ )
            {
                // Stars are 0.6 apart, centred on the button, 0.5 below it and 0.3 toward the
                // camera, and start hidden; level 1's are at x 93.4, 94 and 94.6, y 1002.5.
                stars[k] = Make( "Star_level_" + n + "_" + ( k + 1 ), null, at.x - 0.6f + 0.6f * k, at.y - 0.5f, -0.3f );
                stars[k].SetActive( false );
            }
            // GetField without binding flags sees only public fields, so Level_Manager needs a
            // public Star_level_N for each N; a missing one makes SetValue throw a
            // NullReferenceException.
            typeof( Level_Manager ).GetField( "Star_level_" + n ).SetValue( lm, stars );
        }

        //  Each level starts heading +z, its parking spot 20 m ahead.
        for( int n = 1; n <= 20; n++ )
            lm.SourcePosition.Add( Make( "LevelStart_" + n, null, n * 100, 0.5f, 0 ).transform );
        // SourcePosition now holds level N's start at index N-1, at x N·100; this box stands at
        // level 1's x, 9 m behind its start.
        Box( "ConstraintColliderCube", null, 100, 0.5f, -9, new Vector3( 4, 2, 1 ) );

        //  The touch pads, seen by their own camera, with the steering wheel and gear lever.
        IndividualRect ir = Make( "TouchControls", null ).AddComponent<IndividualRect>();
        // One IndividualRect is shared by the level manager and the mobile controller.
        lm.obj_IndividualRect = mobile.obj_DefineRect = ir;
        // Pads fills the rect's corner transforms and camera through out parameters.
        ir.perentOfAllButtons = Pads( out ir.upperLeft, out ir.bottomRight, out ir.Rect_Camera );
        ir.SteeringObject = Make( "SteeringWheel", null, PadsX, -3.5f, 0 );
        ir.SteeringObject.AddComponent<AnimateSteearing>().rotateSpeed = 60;
        ir.GearObject = Make( "GearLever", null, PadsX + 2, -3.5f, 0 );
        ir.GearObject_ForwardGearPosition = Make( "Gear_Forward", null, PadsX + 2, -3, 0 ).transform;
        // The lever starts on the neutral place, with forward 0.5 above and reverse 0.5 below, all
        // 2 m right of the steering wheel at the pads' centre x.
        ir.GearObject_NutralGearPosition = Make( "Gear_Neutral", null, PadsX + 2, -3.5f, 0 ).transform;
        ir.GearObject_ReverceGearPosition = Make( "Gear_Reverse", null, PadsX + 2, -4, 0 ).transform;
    }

    static Transform MenuPosition( string name, float x )
    {
        // Every place is at the menu height, 10 m in front of the menu buttons, and is recorded
        // for MenuScreen.
        Transform t = Make( name, null, x, MenuY, -10 ).transform;
        MenuPositions.Add( t );
        return t;
    }

    /// <summary>The menu camera, at the main screen, and its places.</summary>
    static Transform Menu( out Transform main, out Transform select, out Transform play )
    {
        // Emptied first so a rebuilt scene keeps no places from the scene before, whose transforms
        // are gone.
        MenuPositions.Clear();
        main = MenuPosition( "MenuPos_Main", 0 );
        select = MenuPosition( "MenuPos_LevelSelect", 100 );
        play = MenuPosition( "MenuPos_Play", 200 );
        // The camera starts on the main place and is kept in MenuCamera for MenuScreen.
        return MenuCamera = MakeCamera( "MenuCamera", null, main.position, false, 5 ).transform;
    }

    /// <summary>Level select's button N, five to a row.</summary>
    static GameObject LevelButton( int n )
    {
        // Columns run 3 apart from x 94 and rows 1.5 apart down from y 1003, centred on the level
        // select place at x 100; integer division picks the row, so n 7 lands at (97, 1001.5) and
        // 20 buttons fill four rows.
        return Box( "LVL_" + n, null, 100 - 6 + 3 * ( ( n - 1 ) % 5 ), MenuY + 3 - 1.5f * ( ( n - 1 ) / 5 ), 0, new Vector3( 2.4f, 1.2f, 0.5f ) );
    }

    /// <summary>The four pads: unit quads scaled 2, in the bottom corners of their camera's view.</summary>
    static GameObject Pads( out Transform upperLeft, out Transform bottomRight, out Camera cam )
    {
        GameObject pads = Make( "Pads", null, PadsX, 0, 0 );
        // At orthographic size 5 the camera sees y -5 to 5 and, on a 1280 by 720 screen, x about
        // -8.9 to 8.9; each pad spans 1 either side of its centre, so the outer ones reach x ±8.5
        // and all reach down to y -4.5.
        float[] xs = { -7.5f, -4.5f, 4.5f, 7.5f };
        string[] names = { "Quad_Arrow_Left", "Quad_Arrow_Right", "Quad_Break", "Quad_Acclarator" };
        for( int i = 0; i < 4; i++ )
            Make( names[i], pads, xs[i], -3.5f, 0 ).transform.localScale = new Vector3( 2, 2, 1 );
        // The corner transforms are made at the world origin; nothing here places them.
        upperLeft = Make( "UpperLeft", null ).transform;
        bottomRight = Make( "BottomRight", null ).transform;
        cam = MakeCamera( "ControlsCamera", null, new Vector3( PadsX, 0, -10 ), true, 5 );
        return pads;
    }

    /// <summary>Level N: its parking spot 20 m ahead of its start, and an arrow that points at it.</summary>
    static GameObject LevelPrefab( int n )
    {
        // Built inside Engine.LoadAsset, once per path and then cached, while asset mode keeps
        // Engine.Register from adding these objects to the scene; the root stays at the origin, so
        // the positions below are world positions, and level 3's spot is at (300, 1, 20).
        GameObject level = Make( "Level_" + n, null );
        // The spot is a 6 by 4 by 10 trigger whose 10 m side lies along the heading.
        GameObject spot = Box( "ParkingSpot", level, n * 100, 1, 20, new Vector3( 6, 4, 10 ), true );
        spot.AddComponent<ParkPositionChecker>();
        // The arrow stands 5 m above the level's start at x N·100, z 0.
        Make( "Arrow", level, n * 100, 5, 0 ).AddComponent<ArrowDirection>().destinationPosition = spot.transform;
        return level;
    }

    // ---------------------------------------------------------------- Scene 1, legacy: LevelManager.
    static void Legacy()
    {
        LevelManager lm = Make( "LevelManager", null ).AddComponent<LevelManager>();

        // The showroom truck below sits about 4.3 m right of this camera and 12.1 m ahead of it.
        Camera main = MakeCamera( "Main Camera", null, new Vector3( -162.7672f, 5.974228f, 65.97526f ), false, 5 );
        main.tag = "MainCamera";
        lm.MainCamera_Obj = main.transform;

        lm.SecondaryCamera = Menu( out lm.Sec_Cam_Position_MainScreen, out lm.Sec_Cam_Position_LevelSelectionScreen, out lm.Sec_Cam_Position_PlayAreaScreen );
        // A fourth place, for the completion screen at x 300, joins MenuPositions so MenuScreen
        // can report it.
        lm.Sec_Cam_Position_LevelCompletionScreen = MenuPosition( "MenuPos_Complete", 300 );
        Box( "_Button_PlayGame", null, 0, MenuY, 0, new Vector3( 3, 1.5f, 0.5f ) );
        Box( "Button_Back_To_Home", null, 100, MenuY - 4, 0, new Vector3( 3, 1, 0.5f ) );
        // Two boxes share the name _Button_GoHome, one below the play place and one below the
        // completion place; a tap by that name takes whichever a camera's ray reaches first.
        Box( "_Button_GoHome", null, 200, MenuY - 3, 0, new Vector3( 3, 1, 0.5f ) );
        Box( "_Button_GoHome", null, 300, MenuY - 3, 0, new Vector3( 3, 1, 0.5f ) );
        // Only ten level buttons here, laid out as in the game scene.
        for( int n = 1; n <= 10; n++ )
            LevelButton( n );

        // This truck starts at the world origin.
        GameObject truck = Make( "Scania Truck", null );
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<BoxCollider>().size = new Vector3( 2.5f, 3, 6 );
        Custom_MobileController cmc = truck.AddComponent<Custom_MobileController>();
        cmc.drivetrain = truck.AddComponent<Drivetrain>();
        lm.Truck = truck;
        //  The showroom truck, in the main camera's view: a touch held on it is logged.
        lm.Fake_Truck = Make( "Fake_Truck", null, -158.4734f, 0.7164078f, 78.09042f );
        lm.Fake_Truck.AddComponent<MeshRenderer>();
        lm.Fake_Truck.AddComponent<CutomRectDefination>().player = lm.Fake_Truck;
        // The arrow rides 4 m above the truck and points at ArrowTarget, made at the origin.
        lm.Obj_arrowHadlar = Make( "Arrow", truck, 0, 4, 0 ).AddComponent<ArrowDirection>();
        lm.Obj_arrowHadlar.destinationPosition = Make( "ArrowTarget", null ).transform;

        //  The pads, read by the controller and logged by DefineRactFromQuad.
        GameObject pads = Pads( out cmc.upperLeft, out cmc.bottomRight, out cmc.Rect_Camera );
        cmc.perentOfAllButtons = pads;
        DefineRactFromQuad dr = pads.AddComponent<DefineRactFromQuad>();
        dr.perentOfAllButtons = pads;
        dr.upperLeft = cmc.upperLeft;
        dr.bottomRight = cmc.bottomRight;
        dr.Rect_Camera = cmc.Rect_Camera;

        //  Level i starts 20 m behind its spot, heading the way LevelManager turns it.
        int[] spot = { 9, 10, 7, 8, 10, 2, 0, 3, 6, 5 };
        // spot[i] picks level i+1's destination and yaw[i] its heading; the start is 20 m back
        // along that heading at y 0.5. Level 1: destination 9 at x 1540, yaw 90 faces +x, so it
        // starts at (1520, 0.5, 500); yaw 0 faces +z and -90 faces -x.
        float[] yaw = { 90, 0, 90, 90, 90, -90, -90, 90, -90, 0 };
        lm.DestinationPositions = new List<GameObject>();
        lm.SourcePosition = new List<Transform>();
        lm.Level = new List<GameObject>();
        for( int k = 0; k < 13; k++ )
        {
            // Thirteen destinations run 60 m apart on x from 1000 at z 500, each a trigger linked
            // back to the LevelManager; levels 2 and 5 share destination 10 but start from
            // different sides.
            GameObject d = Box( "Destination_" + ( k + 1 ), null, 1000 + 60 * k, 1, 500, new Vector3( 10, 4, 10 ), true );
            d.AddComponent<ParkPosition>().obj_levelManager_Script = lm;
            lm.DestinationPositions.Add( d );
        }
        for( int i = 0; i < 10; i++ )
        {
            Vector3 fwd = Quaternion.Euler( 0, yaw[i], 0 ) * Vector3.forward;
            Vector3 p = lm.DestinationPositions[spot[i]].transform.position - fwd * 20;
            lm.SourcePosition.Add( Make( "Source_" + ( i + 1 ), null, p.x, 0.5f, p.z ).transform );
            // Each level gets an empty Level_N object, in the same order as its start.
            lm.Level.Add( Make( "Level_" + ( i + 1 ), null ) );
        }
    }
}
