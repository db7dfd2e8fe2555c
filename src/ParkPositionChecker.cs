using UnityEngine;

public class ParkPositionChecker : MonoBehaviour 
{

	public Level_Manager obj_levelManager_Script;
	public static bool isCompletedOnce = false;
	public static bool isinBound;

	// Use this for initialization
	void Start () 
	{
		isCompletedOnce = false;
		isinBound = false;
		obj_levelManager_Script = GameObject.Find("LevelManager").GetComponent("Level_Manager") as Level_Manager;
	}
	
	  void OnTriggerEnter(Collider other)
	{

		// An entry by the object named "Scania Truck" starts the timer; once the level completes,
		// the static flag stays set, so later entries are ignored until a new Start resets it.
		if (other.name == "Scania Truck" && !isCompletedOnce) 
		{
			isCompletedOnce = true;
			isinBound = true;
			// The truck must stay inside for 4 seconds; leaving cancels the pending check.
			Invoke("checkForLevelCompletion",4f);
			


		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.name == "Scania Truck") 
		{
			// Leaving before the check lets a return start it again.
			if (isinBound)
				isCompletedOnce = false;
			isinBound = false;
			CancelInvoke("checkForLevelCompletion");
		}
	}

	void checkForLevelCompletion()
	{
		// A failed level blocks completion even when the truck is still inside.
		if(isinBound && !Level_Manager.islevelFailed)
		{
			isinBound = false;
			obj_levelManager_Script.levelCompletionProcess();
			
		}
	}
}
