using UnityEngine;

public class ParkPosition : MonoBehaviour {

	public GameObject LevelCompletion_Text;
	public LevelManager obj_levelManager_Script;
	bool isCompletedOnce;
	bool isinBound;

	// Use this for initialization, each time a level turns the spot on
	void OnEnable () {
		isCompletedOnce = false;
		isinBound = false;
	}

	/// <summary>
	/// The truck must stay inside the trigger for three seconds. Leaving before then cancels the
	/// pending check, and a return starts it again.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.name == "Scania Truck" && !isCompletedOnce) {
			isCompletedOnce = true;
			isinBound = true;
			Invoke("checkForLevelCompletion" , 3F);
		}
	}
	
	void OnTriggerExit(Collider other) {
		// The truck is matched by its GameObject name, so renaming it breaks detection.
		if (other.name == "Scania Truck") {
			if (isinBound)
				isCompletedOnce = false;
			isinBound = false;
			CancelInvoke("checkForLevelCompletion");
		}
	}

	void checkForLevelCompletion(){
		if (isinBound) {
			isinBound = false;
			obj_levelManager_Script.levelCompletionProcess();
		}
	}
}
