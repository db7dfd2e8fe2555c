/*
 * Runs the screen flow, level loading, countdown timer and star scores for a truck game from one
 * MonoBehaviour. Update raycasts clicks through the secondary camera and sends each button name to
 * LoadLevel, ResettingAtGameStart or a pause, choosing the handler by the screen held in
 * screenCounter. LoadLevel shows an interstitial and remembers the level. DoLoadLevel runs from
 * OnInterstitialClosed: it sets the time budget, starts the once-a-second timeCounting chain,
 * spawns the level prefab and places the truck. levelCompletionProcess and levelFailedProcess end
 * a run, and the best remaining time for each level is kept in PlayerPrefs and turned into zero to
 * three stars.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Level_Manager : MonoBehaviour {
	
	/// <summary>
	/// Holds the spawned level prefab so that the next load or a reset can destroy it before
	/// another one appears.
	/// </summary>
	GameObject Level_instance;
	public IndividualRect obj_IndividualRect;
	/// <summary>
	/// Name of the collider under the cursor at press time. A release counts as a click only when
	/// it hits a collider with the same name, so dragging from one button to another does nothing.
	/// </summary>
	private string MouseButtonDownInfo;
	private string MouseButtonUpInfo;
	
	/// <summary>
	/// Truck start points indexed by zero-based level number. DoLoadLevel reads index n for level n
	/// + 1, so all twenty cases need at least twenty entries here.
	/// </summary>
	public List<Transform> SourcePosition	= new List<Transform>();
	public List<GameObject> DestinationPositions	= new List<GameObject>();
	public List<GameObject> Level	= new List<GameObject>();
	
	
	
	/// <summary>
	/// Camera view selector that cycles 1, 2, 3 with the C key; ResettingAtGameStart puts it back
	/// to 1.
	/// </summary>
	int camViewBtnHandler = 1;
	/// <summary>
	/// Current screen: 1 main menu, 2 level selection, 3 playing, 4 level complete, 5 level failed,
	/// 6 paused. Update reacts only to the button names of this screen, and the C key works only
	/// while it is 3.
	/// </summary>
	public int screenCounter = 1;
	
	/// <summary>
	/// Showing a screen moves the secondary camera to the matching position here.
	/// </summary>
	public Transform Sec_Cam_Position_MainScreen;
	public Transform Sec_Cam_Position_LevelSelectionScreen;
	public Transform Sec_Cam_Position_PlayAreaScreen;
	public Transform Sec_Cam_Position_LevelCompletionScreen;
	public Transform Sec_Cam_Position_LevelFailedScreen;
	public Transform Sec_Cam_Position_LevelPausedScreen;
	
	public Transform Obj_TruckFocusPoint;
	
	/// <summary>
	/// Static so that other classes can read it. Only levelFailedProcess sets it true, and each
	/// load and reset clears it.
	/// </summary>
	public static bool islevelFailed = false;
	
	public Transform MainCamera_Obj;  //Assign Main Camera
	public Transform SecondaryCamera; 	//Assign Secondary Camera
	public GameObject Truck;			 //Assign Truck
	public GameObject nextButtonAtLevelCompletionScreen;
	public ArrowDirection Obj_arrowHadlar;
	public SmoothFollowCSharp Obj_SmoothFollow;
	public Drivetrain Obj_Drivetrain;
	public AxisCarController Obj_AxisCarController;
	public Transform camPositionAtMainScreen; 
	
	public int levelNumbertoLoad;
	/// <summary>
	/// Zero-based index of the last loaded level. Next and Replay reuse it, and it is compared with
	/// LastLevelCount to hide the Next button.
	/// </summary>
	public int currentLodedLevel;
	
	/// <summary>
	/// Seconds left in the current run. timeCounting counts it down and levelCompletionProcess
	/// saves it as the score.
	/// </summary>
	public int timeCount = 120;
	int sec;
	int min;
	/// <summary>
	/// Time budget of the last loaded level; resets refill timeCount from it.
	/// </summary>
	int totalTime = 120;
	public int LastLevelCount = 19;
	public UILabel Text_TimeCounting; 			//NGUI Text
	
	public TextMesh[] Text_LevelFailedMessage;
	
	/// <summary>
	/// Level index held between LoadLevel and OnInterstitialClosed; it stays -1 until the first
	/// LoadLevel.
	/// </summary>
	int i_LevelToLoad = -1;
	
	/// <summary>
	/// Seeds all twenty best-time keys with 0 on the first run. IsPrefsSet is created as 0 when
	/// missing and set to 1 inside the block, so the seeding happens once and not on every launch.
	/// </summary>
	void Awake ()
	{
		// Setting for PlayerPrefs ScoreBoard //
		if(!PlayerPrefs.HasKey("IsPrefsSet"))
		{	
			PlayerPrefs.SetInt("IsPrefsSet",0);
		}
		if(PlayerPrefs.GetInt("IsPrefsSet")==0)
		{
			PlayerPrefs.SetInt("IsPrefsSet",1);
			PlayerPrefs.SetInt("BestTime_Lvl_1",0);
			PlayerPrefs.SetInt("BestTime_Lvl_2",0);
			PlayerPrefs.SetInt("BestTime_Lvl_3",0);
			PlayerPrefs.SetInt("BestTime_Lvl_4",0);
			PlayerPrefs.SetInt("BestTime_Lvl_5",0);
			PlayerPrefs.SetInt("BestTime_Lvl_6",0);
			PlayerPrefs.SetInt("BestTime_Lvl_7",0);
			PlayerPrefs.SetInt("BestTime_Lvl_8",0);
			PlayerPrefs.SetInt("BestTime_Lvl_9",0);
			PlayerPrefs.SetInt("BestTime_Lvl_10",0);
			PlayerPrefs.SetInt("BestTime_Lvl_11",0);
			PlayerPrefs.SetInt("BestTime_Lvl_12",0);
			PlayerPrefs.SetInt("BestTime_Lvl_13",0);
			PlayerPrefs.SetInt("BestTime_Lvl_14",0);
			PlayerPrefs.SetInt("BestTime_Lvl_15",0);
			PlayerPrefs.SetInt("BestTime_Lvl_16",0);
			PlayerPrefs.SetInt("BestTime_Lvl_17",0);
			PlayerPrefs.SetInt("BestTime_Lvl_18",0);
			PlayerPrefs.SetInt("BestTime_Lvl_19",0);
			PlayerPrefs.SetInt("BestTime_Lvl_20",0);
			PlayerPrefs.Save();
		}
	}
	
	// Use this for initialization
	void Start () {
		// Index 0 is the default before any level is chosen. The reset then shows the main screen
		// with no level and the truck inactive, because b_NewLevel is still false and the cameras
		// move.
		currentLodedLevel = 0;  //At start of the game;
		ResettingAtGameStart();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each press of C changes the view once. This works only while playing (screen 3).
		if(Input.GetKeyDown(KeyCode.C) && screenCounter == 3)
		{
			// Wraps 3 back to 1, and the switch turns the focus point to 0, 180 or 90 degrees
			// about Y. From the start, three presses give 180, then 90, then 0 again.
			camViewBtnHandler++;
			if(camViewBtnHandler > 3)
			{
				camViewBtnHandler = 1;
			}
			
			switch(camViewBtnHandler)
			{
			case 1 : 
				Obj_TruckFocusPoint.localEulerAngles = new Vector3(0,0,0);
				break;
			case 2 : 
				Obj_TruckFocusPoint.localEulerAngles = new Vector3(0,180,0);
				break;
			case 3: 
				Obj_TruckFocusPoint.localEulerAngles = new Vector3(0,90,0);
				break;
			}	
		}
		
		// Press and release are each raycast through the secondary camera, and only the name of
		// the hit collider is kept.
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = SecondaryCamera.camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit)&& hit.collider != null)
			{
				MouseButtonDownInfo = (hit.collider.name);
			}
		}
		
		if(Input.GetMouseButtonUp( 0 ))
		{	
			RaycastHit hit;
			Ray ray = SecondaryCamera.camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit)&& hit.collider != null)
			{
				MouseButtonUpInfo = (hit.collider.name);
				
				// Works like a click. Press and release on LVL_3 loads index 2; press on LVL_3 and
				// release on LVL_4 does nothing.
				if(MouseButtonUpInfo == MouseButtonDownInfo)
				{
					switch(screenCounter)
					{
					case 1 : 
						//Button Interaction with PlayButton
						if(MouseButtonUpInfo == "Button_Play")
						{
							// Stars are refreshed from the saved best times before the level
							// selection screen can appear.
							getScoreFromPrefs();
							AdManager.ToggleSquareAd(false);
							CYRETIX_Truck.Instance.ToggleBackBTN(true);
							// The first Play ever skips level selection and goes straight into the
							// first level. Once the DoneFirst key exists, later Plays open the
							// selection screen.
							if(PlayerPrefs.HasKey("DoneFirst"))
							{
								screenCounter = 2;
								SecondaryCamera.position = Sec_Cam_Position_LevelSelectionScreen.position;
							}
							else
							{
								PlayerPrefs.SetInt("DoneFirst", 1);
								LoadLevel(0);
							}
						}	
						break;
						
					case 2 :
						//Button interaction at level Selection Screen
						
						if(MouseButtonUpInfo == "Button_Back_To_Home")
						{
							screenCounter = 1;
							SecondaryCamera.position = Sec_Cam_Position_MainScreen.position;
						} 
						else if(MouseButtonUpInfo == "LVL_1")
						{
							// Each LVL_n button loads the zero-based index n - 1.
							LoadLevel(0);
						}
						else if(MouseButtonUpInfo == "LVL_2")
						{
							LoadLevel(1);
						}
						else if(MouseButtonUpInfo == "LVL_3")
						{
							LoadLevel(2);
						}
						else if(MouseButtonUpInfo == "LVL_4")
						{
							LoadLevel(3);
						}
						else if(MouseButtonUpInfo == "LVL_5")
						{
							LoadLevel(4);
						}
						else if(MouseButtonUpInfo == "LVL_6")
						{
							LoadLevel(5);
						}
						else if(MouseButtonUpInfo == "LVL_7")
						{
							LoadLevel(6);
						}
						else if(MouseButtonUpInfo == "LVL_8")
						{
							LoadLevel(7);
						}
						else if(MouseButtonUpInfo == "LVL_9")
						{
							LoadLevel(8);
						}
						else if(MouseButtonUpInfo == "LVL_10")
						{
							LoadLevel(9);
						}
						else if(MouseButtonUpInfo == "LVL_11")
						{
							LoadLevel(10);
						}
						else if(MouseButtonUpInfo == "LVL_12")
						{
							LoadLevel(11);
						}
						else if(MouseButtonUpInfo == "LVL_13")
						{
							LoadLevel(12);
						}
						else if(MouseButtonUpInfo == "LVL_14")
						{
							LoadLevel(13);
						}
						else if(MouseButtonUpInfo == "LVL_15")
						{
							LoadLevel(14);
						}
						else if(MouseButtonUpInfo == "LVL_16")
						{
							LoadLevel(15);
						}
						else if(MouseButtonUpInfo == "LVL_17")
						{
							LoadLevel(16);
						}
						else if(MouseButtonUpInfo == "LVL_18")
						{
							LoadLevel(17);
						}
						else if(MouseButtonUpInfo == "LVL_19")
						{
							LoadLevel(18);
						}
						else if(MouseButtonUpInfo == "LVL_20")
						{
							LoadLevel(19);	
						}		
						break;	
						
					case 3 :
						//Button interaction at level Start Screen
						if(MouseButtonUpInfo == "_Button_Pause")
						{
							// Setting timeScale to 0 also halts the countdown, because Invoke
							// waits in scaled time. Each way out of the pause screen sets it back
							// to 1.
							screenCounter = 6;
							Time.timeScale = 0;
							CYRETIX_Truck.Instance.ToggleHUD(false);
							CYRETIX_Truck.Instance.ToggleMenu("pause",true);
						}
						break;
							
					case 4 :
						//Button interaction at level Completion Screen
						if(MouseButtonUpInfo == "_Button_GoHome")
						{
							ResettingAtGameStart();
						}
						// These are separate ifs, but the button names differ, so at most one
						// matches.
						if(MouseButtonUpInfo == "_Button_Next")
						{
							ResettingAtGameStart();
							// The reset runs first so that the old level, timer and truck state
							// are cleared before the next index is queued. The load itself waits
							// for the interstitial.
							LoadLevel(currentLodedLevel + 1);
						}
						if(MouseButtonUpInfo == "_Button_Replay")
						{
							ResettingAtGameStart();
							LoadLevel(currentLodedLevel);
						}
						break;
						
					case 5:
						//Button interaction as level fail Screen
						if(MouseButtonUpInfo == "_Button_GoHome")
						{
							ResettingAtGameStart();
						}
						if(MouseButtonUpInfo == "_Button_Replay")
						{
							ResettingAtGameStart();
							LoadLevel(currentLodedLevel);
						}	
						break;
						
					case 6:
						//Button interaction as level Pause Screen
						if(MouseButtonUpInfo == "_Button_Resume")
						{
							// Resume keeps the current run, and the timer chain continues from
							// where timeScale 0 froze it.
							Time.timeScale = 1;
							screenCounter = 3;
							SecondaryCamera.position = Sec_Cam_Position_PlayAreaScreen.position;
							
						}
						if(MouseButtonUpInfo == "_Button_Rstart")
						{
							Time.timeScale = 1;
							ResettingAtGameStart();
							LoadLevel(currentLodedLevel);
							
						}
						if(MouseButtonUpInfo == "_Button_GoHome")
						{
							Time.timeScale = 1;
							// levelCompletionProcess and levelFailedProcess turn this off when a
							// run ends. Leaving from pause ends the run without either of them, so
							// it is turned off here.
							obj_IndividualRect.enabled = false;
							ResettingAtGameStart();
						}
						
						break;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Queues a level instead of loading it: the index is stored, the back button is hidden and an
	/// interstitial is shown with this object passed in. Nothing else changes until
	/// OnInterstitialClosed runs, so screenCounter keeps its old value in between.
	/// </summary>
	void LoadLevel(int levelToLoad)
	{
		i_LevelToLoad = levelToLoad;
		CYRETIX_Truck.Instance.ToggleBackBTN(false);
		AdManager.ShowInterstitialAd(gameObject);
	}
	/// <summary>
	/// Loads whatever index LoadLevel stored last. If LoadLevel runs twice before this, only the
	/// second index is loaded.
	/// </summary>
	void OnInterstitialClosed()
	{
		DoLoadLevel(i_LevelToLoad);
	}
	void DoLoadLevel(int levelToLoad) {
		// selectedLevel is one-based. Levels 1 to 10 get 120 seconds, 11 to 15 get 240, 16 to 18
		// get 360 and 19 to 20 get 480.
		int selectedLevel = levelToLoad + 1;
		if(selectedLevel < 11)
		{
			totalTime = 120;
		}
		else
		{
			switch(selectedLevel) 
			{
			case 11 : case 12 : case 13 : case 14 : case 15 :
				totalTime = 240;
				break;
				
			case 16 : case 17 : case 18 :
				totalTime = 360;
				break;
				
			case 19 : case 20:
				totalTime = 480;
				break;
			}
		}
		
		timeCount = totalTime;
		// Shows the full budget before the first tick: 120 gives "02 : 00" and 480 gives "08 :
		// 00".
		Text_TimeCounting.text = "0" + timeCount / 60 +" : 0" + timeCount % 60;
		// Starts the countdown chain; timeCounting reschedules itself every second while time is
		// left.
		Invoke( "timeCounting" , 1 );
		
		obj_IndividualRect.enabled = true;
		ResetTruckCordinates();
		currentLodedLevel = levelToLoad;
		
		// The static completion flags are cleared here and in every reset, so a finished or failed
		// state from one run cannot carry into the next.
		ParkPositionChecker.isCompletedOnce = false;
		ParkPositionChecker.isinBound = false;
		islevelFailed = false;
		
		screenCounter = 3;
		SecondaryCamera.position = Sec_Cam_Position_PlayAreaScreen.position;
		
		CYRETIX_Truck.Instance.ToggleHUD(true);
		// The current index is passed on load, and every reset and end-of-run method passes -1.
		CYRETIX_Truck.Instance.OnLoadLevel(currentLodedLevel);
		
		// Removes the previous level before a new prefab is spawned, so only one level exists at a
		// time.
		Destroy(Level_instance);
		Obj_SmoothFollow.enabled = true;
		// Index n spawns the Resources prefab Level_(n+1) and puts the truck at SourcePosition[n],
		// copying both position and rotation. Indices outside 0 to 19 match no case, so no prefab
		// spawns and the truck stays where it was.
		switch(levelToLoad)
		{
		case 0 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_1")) as GameObject;
			Truck.transform.position = SourcePosition[0].position;
			Truck.transform.eulerAngles = SourcePosition[0].eulerAngles;
			break;
		case 1 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_2")) as GameObject;
			Truck.transform.position = SourcePosition[1].position;
			Truck.transform.eulerAngles = SourcePosition[1].eulerAngles;
			break;
		case 2 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_3")) as GameObject;
			Truck.transform.position = SourcePosition[2].position;
			Truck.transform.eulerAngles = SourcePosition[2].eulerAngles;
			break;
		case 3 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_4")) as GameObject;
			Truck.transform.position = SourcePosition[3].position;
			Truck.transform.eulerAngles = SourcePosition[3].eulerAngles;
			break;
		case 4 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_5")) as GameObject;
			Truck.transform.position = SourcePosition[4].position;
			Truck.transform.eulerAngles = SourcePosition[4].eulerAngles;
			break;
		case 5 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_6")) as GameObject;
			Truck.transform.position = SourcePosition[5].position;
			Truck.transform.eulerAngles = SourcePosition[5].eulerAngles;
			break;
		case 6 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_7")) as GameObject;
			Truck.transform.position = SourcePosition[6].position;
			Truck.transform.eulerAngles = SourcePosition[6].eulerAngles;
			break;
		case 7 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_8")) as GameObject;
			Truck.transform.position = SourcePosition[7].position;
			Truck.transform.eulerAngles = SourcePosition[7].eulerAngles;
			break;
		case 8 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_9")) as GameObject;
			Truck.transform.position = SourcePosition[8].position;
			Truck.transform.eulerAngles = SourcePosition[8].eulerAngles;
			break;
		case 9 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_10")) as GameObject;
			Truck.transform.position = SourcePosition[9].position;
			Truck.transform.eulerAngles = SourcePosition[9].eulerAngles;
			break;
		case 10 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_11")) as GameObject;
			Truck.transform.position = SourcePosition[10].position;
			Truck.transform.eulerAngles = SourcePosition[10].eulerAngles;
			break;
		case 11 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_12")) as GameObject;
			Truck.transform.position = SourcePosition[11].position;
			Truck.transform.eulerAngles = SourcePosition[11].eulerAngles;
			break;
		case 12 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_13")) as GameObject;
			Truck.transform.position = SourcePosition[12].position;
			Truck.transform.eulerAngles = SourcePosition[12].eulerAngles;
			break;
		case 13 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_14")) as GameObject;
			Truck.transform.position = SourcePosition[13].position;
			Truck.transform.eulerAngles = SourcePosition[13].eulerAngles;
			break;
		case 14 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_15")) as GameObject;
			Truck.transform.position = SourcePosition[14].position;
			Truck.transform.eulerAngles = SourcePosition[14].eulerAngles;
			break;
		case 15 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_16")) as GameObject;
			Truck.transform.position = SourcePosition[15].position;
			Truck.transform.eulerAngles = SourcePosition[15].eulerAngles;
			break;
		case 16 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_17")) as GameObject;
			Truck.transform.position = SourcePosition[16].position;
			Truck.transform.eulerAngles = SourcePosition[16].eulerAngles;
			break;
		case 17:
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_18")) as GameObject;
			Truck.transform.position = SourcePosition[17].position;
			Truck.transform.eulerAngles = SourcePosition[17].eulerAngles;
			break;	
		case 18 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_19")) as GameObject;
			Truck.transform.position = SourcePosition[18].position;
			Truck.transform.eulerAngles = SourcePosition[18].eulerAngles;
			break;
		case 19 :
			Level_instance = Instantiate(Resources.Load<GameObject>("Prefabs/Level_20")) as GameObject;
			Truck.transform.position = SourcePosition[19].position;
			Truck.transform.eulerAngles = SourcePosition[19].eulerAngles;
			break;
		}
		
		// Activated last, after placement, because resets and end-of-run methods leave the truck
		// inactive.
		Truck.SetActive(true);
	}
	
	
	/// <summary>
	/// Returns everything to the idle main-menu state: view angle, timer, level prefab, truck drive
	/// state, completion flags and screenCounter 1. Callers that load a level right after this
	/// depend on it clearing the old state first.
	/// </summary>
	public void ResettingAtGameStart()
	{
		camViewBtnHandler = 1;
		Obj_TruckFocusPoint.localEulerAngles = new Vector3(0,0,0);
		// Cancels any pending tick so an abandoned run cannot keep counting down or call
		// levelFailedProcess later.
		CancelInvoke("timeCounting");
		timeCount = totalTime;
		Text_TimeCounting.text = string.Empty;
		
		Destroy(Level_instance);
		ResetTruckCordinates();
		
		// Shown again on every reset, so hiding it after the last level does not carry over to
		// other levels.
		nextButtonAtLevelCompletionScreen.SetActive(true);
		
		ParkPositionChecker.isCompletedOnce = false;
		ParkPositionChecker.isinBound = false;
		islevelFailed = false;
		
		Obj_SmoothFollow.enabled = false;
		Truck.SetActive(false);
		
		// Passes -1 here, as the end-of-run methods do.
		CYRETIX_Truck.Instance.OnLoadLevel(-1);
		
		screenCounter = 1;
		// DoNext and DoRestart set this so the cameras stay where they are while the next level is
		// queued, and DoGoHome clears it. The buttons handled in Update leave it as it was last
		// set.
		if(b_NewLevel) {
			return;
		}
		SecondaryCamera.position = Sec_Cam_Position_MainScreen.position;
		MainCamera_Obj.position = camPositionAtMainScreen.position; 
		MainCamera_Obj.eulerAngles = camPositionAtMainScreen.eulerAngles;  

	}
	
	/// <summary>
	/// Ends a run in success. The remaining time is saved only if it beats the stored best, and the
	/// stars shown come from the saved best, not from this run: with a best of 95 and a run of 40,
	/// three stars are shown.
	/// </summary>
	public void levelCompletionProcess()
	{
		obj_IndividualRect.enabled = false;
		ResetTruckCordinates();
		
		// currentLodedLevel is zero-based, so LastLevelCount is an index too. With 19, the Next
		// button hides after the twentieth level.
		if(currentLodedLevel == LastLevelCount)
		{
			nextButtonAtLevelCompletionScreen.SetActive(false);
		}
		
		screenCounter = 4;
		// Stops the countdown so the clock cannot reach zero and call levelFailedProcess after the
		// level is won.
		CancelInvoke("timeCounting");
		Obj_SmoothFollow.enabled = false;
		Truck.SetActive(false);
		
		setBestScoreInPrefs(timeCount,currentLodedLevel);
		
		CYRETIX_Truck.Instance.ToggleHUD(false);
		CYRETIX_Truck.Instance.OnLoadLevel(-1);
		
		int level = currentLodedLevel + 1;
		// Adds 1 to match the one-based key names: index 4 reads BestTime_Lvl_5.
		int stars = countStarNo( PlayerPrefs.GetInt( "BestTime_Lvl_" + level ) );
		CYRETIX_Truck.Instance.SetStars(stars);
		CYRETIX_Truck.Instance.ToggleMenu("complete",true);
	}
	
	/// <summary>
	/// Ends a run in failure. If timeCount is zero or less, the clock ran out and one of two
	/// timeout messages is picked; any other value picks one of three crash messages.
	/// </summary>
	public void levelFailedProcess()
	{
		if(timeCount <= 0)
		{
			// Random.Range with ints leaves out its upper bound, so this gives 1 or 2 and the
			// later call gives 1, 2 or 3. Every case can be reached.
			int randNo = UnityEngine.Random.Range(1,3);
			switch(randNo)
			{
			case 1 :
				CYRETIX_Truck.Instance.SetFailText("TimeOut!!\nYou need to be FAST.");
				break;
			case 2 :
				CYRETIX_Truck.Instance.SetFailText("Hurry Up!!\nDon't Waste Time.");
				break;
			}
		}
		else
		{
			int randNo = UnityEngine.Random.Range(1,4);
			switch(randNo)
			{
			case 1:
				CYRETIX_Truck.Instance.SetFailText("Crashed!!\nYou need to be Safe.");
				break;
			case 2 :
				CYRETIX_Truck.Instance.SetFailText("Watch Out!!\nYou are driving like mad.");
				break;
			case 3 :
				CYRETIX_Truck.Instance.SetFailText("Oops!!\nBe careful!");
				break;
			}
		}
		obj_IndividualRect.enabled = false;
		ResetTruckCordinates();
		// Set after the message is chosen; the next load or reset clears it again.
		islevelFailed = true;
		screenCounter = 5;
		
		CYRETIX_Truck.Instance.ToggleHUD(false);
		CYRETIX_Truck.Instance.OnLoadLevel(-1);
		CYRETIX_Truck.Instance.ToggleMenu("fail",true);
		
		Obj_SmoothFollow.enabled = false;
		Truck.SetActive(false);
		
	}
	
	/// <summary>
	/// Stops the truck and puts its drive back in first gear at zero rpm. It does not move the
	/// truck; DoLoadLevel does that by setting its transform.
	/// </summary>
	void ResetTruckCordinates()
	{
		CarController.targetGear = 1;
		Truck.rigidbody.velocity = Vector3.zero;
		Obj_Drivetrain.gear = 1;
		Obj_Drivetrain.rpm = 0;
		
		Obj_AxisCarController.callCarController();
		
	}
	
	/// <summary>
	/// One tick of the countdown, called by Invoke once per second of scaled time. It decrements,
	/// redraws the time as mm : ss and schedules the next tick only while time is left, so the
	/// chain stops by itself at zero.
	/// </summary>
	void timeCounting()
	{
		timeCount--;
		
		min = ( timeCount / 60 );
		// With 65 seconds left, min is 1 and sec is 5, which shows "01 : 05"; 70 seconds shows "01
		// : 10".
		sec = ( timeCount % 60 );
		
		if(sec < 10)
		{
			Text_TimeCounting.text = "0" + min +" : 0" + sec;
		}
		else
		{
			Text_TimeCounting.text = "0" + min +" : " + sec;
		}
		
		if(timeCount > 0)
		{
			Invoke("timeCounting",1);
		}
		
		// Exactly zero starts the failure. The chain is not rescheduled at zero, so this runs once
		// per run.
		if(timeCount == 0)
		{
			levelFailedProcess();
		}
	}
	
	/// <summary>
	/// Keeps the highest remaining time for each level under the key BestTime_Lvl_(index+1). A
	/// lower or equal time leaves the stored value as it is. An index outside 0 to 19 writes
	/// nothing, but Save still runs.
	/// </summary>
	public void setBestScoreInPrefs(int TimeRemaining, int CompletedLevelNo)
	{
		switch(CompletedLevelNo)
		{
		case 0:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_1") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_1",TimeRemaining);
			}
			break;
			
		case 1:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_2") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_2",TimeRemaining);
			}
			break;
			
		case 2:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_3") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_3",TimeRemaining);
			}
			break;
			
		case 3:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_4") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_4",TimeRemaining);
			}
			break;
			
		case 4:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_5") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_5",TimeRemaining);
			}
			break;
			
		case 5:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_6") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_6",TimeRemaining);
			}
			break;
			
		case 6:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_7") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_7",TimeRemaining);
			}
			break;
			
		case 7:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_8") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_8",TimeRemaining);
			}
			break;
			
		case 8:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_9") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_9",TimeRemaining);
			}
			break;
			
		case 9:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_10") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_10",TimeRemaining);
			}
			break;
			
		case 10:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_11") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_11",TimeRemaining);
			}
			break;
			
		case 11:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_12") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_12",TimeRemaining);
			}
			break;
			
		case 12:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_13") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_13",TimeRemaining);
			}
			break;
		case 13:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_14") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_14",TimeRemaining);
			}
			break;
			
		case 14:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_15") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_15",TimeRemaining);
			}
			break;
			
		case 15:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_16") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_16",TimeRemaining);
			}
			break;
			
		case 16:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_17") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_17",TimeRemaining);
			}
			break;
			
		case 17:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_18") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_18",TimeRemaining);
			}
			break;
		case 18:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_19") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_19",TimeRemaining);
			}
			break;
			
		case 19:
			if(TimeRemaining > PlayerPrefs.GetInt("BestTime_Lvl_20") )
			{
				PlayerPrefs.SetInt("BestTime_Lvl_20",TimeRemaining);
			}
			break;		
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Refreshes the star display of all twenty level buttons from their saved best times.
	/// </summary>
	public void getScoreFromPrefs()
	{
		for(int i=1; i<=20; i++)
		{
			setStar(PlayerPrefs.GetInt("BestTime_Lvl_"+i),i);
		}
	}
	
	/// <summary>
	/// Star objects for each level, in the order they light up. setStar uses indices 0 to 2, so
	/// each array needs three entries.
	/// </summary>
	public GameObject[] Star_level_1;
	public GameObject[] Star_level_2;
	public GameObject[] Star_level_3;
	public GameObject[] Star_level_4;
	public GameObject[] Star_level_5;
	public GameObject[] Star_level_6;
	public GameObject[] Star_level_7;
	public GameObject[] Star_level_8;
	public GameObject[] Star_level_9;
	public GameObject[] Star_level_10;
	public GameObject[] Star_level_11;
	public GameObject[] Star_level_12;
	public GameObject[] Star_level_13;
	public GameObject[] Star_level_14;
	public GameObject[] Star_level_15;
	public GameObject[] Star_level_16;
	public GameObject[] Star_level_17;
	public GameObject[] Star_level_18;
	public GameObject[] Star_level_19;
	public GameObject[] Star_level_20;
	
	
	/// <summary>
	/// Lights the first n stars of a one-based level and hides the rest, where n comes from
	/// countStarNo. For a best of 60, stars 0 and 1 turn on and star 2 turns off. Levels outside 1
	/// to 20 are ignored.
	/// </summary>
	void setStar(int bestScore, int levelCount)
	{
		switch(levelCount) 
		{
		case 1:
			for (int i = 0; i < countStarNo(bestScore); i++) {
				Star_level_1[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_1[i].SetActive(false);
			}					
			break;
		case 2:
			for (int i = 0; i < countStarNo(bestScore); i++)
			{
				Star_level_2[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_2[i].SetActive(false);
			}					
			break;
		case 3:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{	
				Star_level_3[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_3[i].SetActive(false);
			}
			break;
		case 4:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_4[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_4[i].SetActive(false);
			}
			break;
		case 5:
			for (int i = 0; i < countStarNo(bestScore); i++)
			{	
				Star_level_5[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_5[i].SetActive(false);
			}
			break;
		case 6:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_6[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_6[i].SetActive(false);
			}
			break;
		case 7:
			for (int i = 0; i < countStarNo(bestScore); i++)  
			{
				Star_level_7[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_7[i].SetActive(false);
			}
			break;
		case 8:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_8[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_8[i].SetActive(false);
			}
			break;
		case 9:
			for (int i = 0; i < countStarNo(bestScore); i++) {
				Star_level_9[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_9[i].SetActive(false);
			}
			break;
		case 10:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_10[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_10[i].SetActive(false);
			}
			break;
		case 11:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_11[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_11[i].SetActive(false);
			}
			break;
		case 12:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_12[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_12[i].SetActive(false);
			}
			break;
		case 13:
			for (int i = 0; i < countStarNo(bestScore); i++)
			{	
				Star_level_13[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_13[i].SetActive(false);
			}
			break;
		case 14:
			for (int i = 0; i < countStarNo(bestScore); i++) {
				Star_level_14[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_14[i].SetActive(false);
			}
			break;
		case 15:
			for (int i = 0; i < countStarNo(bestScore); i++) {
				Star_level_15[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_15[i].SetActive(false);
			}
			break;
		case 16:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_16[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_16[i].SetActive(false);
			}
			break;
		case 17:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_17[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_17[i].SetActive(false);
			}
			break;
		case 18:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_18[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_18[i].SetActive(false);
			}
			break;	
		case 19:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_19[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_19[i].SetActive(false);
			}
			break;		
		case 20:
			for (int i = 0; i < countStarNo(bestScore); i++) 
			{
				Star_level_20[i].SetActive(true);
			}
			for(int i = countStarNo(bestScore); i<3; i++)
			{
				Star_level_20[i].SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// Maps a remaining-time score to stars: 90 and above gives 3, 50 to 89 gives 2 and 1 to 49
	/// gives 1. Zero or less, including the seeded 0 of a level never completed, gives 0.
	/// </summary>
	int countStarNo(int B_Score)
	{
		int returnStarCount;
		
		if(B_Score >= 90)
		{
			returnStarCount = 3;
		}
		else if(B_Score < 90 && B_Score >= 50)
		{
			returnStarCount = 2;
		}
		else if(B_Score < 50 && B_Score > 0 )
		{
			returnStarCount = 1;
		}
		else
		{
			returnStarCount =0;
		}
		
		return returnStarCount;
	}

	/// <summary>
	/// When true, ResettingAtGameStart skips moving both cameras back to the main screen.
	/// </summary>
	bool b_NewLevel = false;
	/// <summary>
	/// Goes to the next level after a win: it resets with the cameras held in place, then queues
	/// the following index.
	/// </summary>
	public void DoNext() {
		b_NewLevel = true;
		ResettingAtGameStart();
		LoadLevel(currentLodedLevel + 1);
	}
	/// <summary>
	/// Replays the current index. timeScale is set to 1 so the new run's timer ticks even if the
	/// game was paused.
	/// </summary>
	public void DoRestart() {
		b_NewLevel = true;
		Time.timeScale = 1;
		ResettingAtGameStart();
		LoadLevel(currentLodedLevel);
	}
	/// <summary>
	/// Returns to the main menu: the cameras move back, the square ad shows again and timeScale is
	/// restored.
	/// </summary>
	public void DoGoHome() {
		b_NewLevel = false;
		AdManager.ToggleSquareAd(true);
		Time.timeScale = 1;
		obj_IndividualRect.enabled = false;
		ResettingAtGameStart();
	}
	/// <summary>
	/// Leaves level selection for the main screen and hides the back button, undoing what the Play
	/// button set up.
	/// </summary>
	void BTN_BACK() {
		screenCounter = 1;
		SecondaryCamera.position = Sec_Cam_Position_MainScreen.position;
		CYRETIX_Truck.Instance.ToggleBackBTN(false);
		AdManager.ToggleSquareAd(true);
	}
	/// <summary>
	/// Unfreezes time, shows the HUD and hides the tutorial.
	/// </summary>
	void BTN_CloseTut() {
		Time.timeScale = 1;
		CYRETIX_Truck.Instance.ToggleHUD(true);
		CYRETIX_Truck.Instance.ToggleTutorial(false);
		
	}
}
