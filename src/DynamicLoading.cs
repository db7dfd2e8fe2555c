/*
 * Shows a loading screen while scene 1 loads in the background with activation held back, then
 * lets the scene activate. A coroutine sets b_LevelLoaded once progress reaches 0.9. Update spins
 * the wheel, animates dots on the label, and waits for both that flag and PlatformSetup readiness.
 * Online and outside the editor, it enables the ad manager and waits for both ad types or a
 * six-second timeout. In a web player it activates as soon as the level is loaded.
 */
using UnityEngine;
using System.Collections;

public class DynamicLoading : MonoBehaviour {

	AsyncOperation lvlasync;
	public UILabel guit;
	public Transform wheel;
	public GameObject goAdMGR;

	int dotcounter = 0;
	float DOTelapsed = 0;
	float DOTgoal = 0.2f;
	
	public string LoadText = string.Empty;
	
	public bool b_LevelLoaded = false;
	public bool b_CYRETIXLoaded = false;
	public bool b_LoadingAds = false;
	public bool b_AdLoaded = false;
	
	float ADelapsed = 0;
	float ADgoal = 6;
	
	public bool b_GotAll = false;

	public bool b_ReadyForNextLevel = false;
	
	void Start () {

		LoadText = "Loading";
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		lvlasync = Application.LoadLevelAsync(1);
		// With activation held, progress stops at 0.9 and never reaches isDone, which is why the
		// coroutine tests 0.9.
		lvlasync.allowSceneActivation = false;
		StartCoroutine(LoadLevelProgress(lvlasync));
	}
	
	void Log (string _str) {
		St.Log (_str);
	}

	void OnGUI () {
	}

	
	IEnumerator LoadLevelProgress (AsyncOperation async) {
			
		while(!async.isDone) {
			
			if(async.progress >= 0.9f) {
				b_LevelLoaded = true;	
				Log ("b_LevelLoaded");
				break;
			}
			
			yield return null;
		}
	}
	
	void Update () {

		if(Application.isWebPlayer) {
			if(b_LevelLoaded)
				lvlasync.allowSceneActivation = true;
			
			return;
		}
		
		if(b_GotAll)
			return;
		
		if(!b_CYRETIXLoaded && PlatformSetup.IsReady() && !b_LoadingAds) {
			Log ("b_CYRETIXLoaded");
			b_CYRETIXLoaded = true;
		}
			
		wheel.Rotate (0, 0, -2);
		
		if(DOTelapsed < DOTgoal)
			DOTelapsed += Time.deltaTime;
		else {
						
			DOTelapsed = 0;
			
			dotcounter ++;
			string dots = string.Empty + LoadText;
			
			// The counter cycles 1, 2, 3, 0, so the label shows one, two, then three dots, then
			// none, changing every 0.2 seconds.
			if(dotcounter == 4)
				dotcounter = 0;
			
			if(dotcounter > 0) {
				for(int i = 0; i < dotcounter; i ++) {
					dots+=".";	
				}
			}
			
			
			guit.text = dots;
		}
		
		
		if(b_CYRETIXLoaded && b_LevelLoaded) {
			// Clearing both flags makes this branch run once.
			b_CYRETIXLoaded = false;
			b_LevelLoaded = false;
					
			if(!Application.isEditor && PlatformSetup.b_Online) {
				b_LoadingAds = true;
				
				Log ("Loading ads now!");
				goAdMGR.SetActive(true);
			} else {
				ReadyToNextLevel();
			}
		}
		else if(b_LoadingAds) {
			
			if(AdManager.HasInterstitialAd() && AdManager.HasSquareAd()) {
				b_LoadingAds = false;
				Log ("DynamicLoading Ads Loaded!!!!!!");
				ReadyToNextLevel();
			} else {
				// After six seconds of frame time without both ads, the scene activates anyway.
				if(ADelapsed < ADgoal)
					ADelapsed += Time.deltaTime;
				else {
					ADelapsed = 0;
					Log ("Ad timeout");
					ReadyToNextLevel();
					
				}
					
			}	
		}
	}

	void ReadyToNextLevel () {
		Log ("ReadyToNextLevel");
		lvlasync.allowSceneActivation = true;
	}
}
