/*
 * Runs a four-screen menu through SecondaryCamera. A click counts when the mouse press and release
 * raycast onto colliders with the same name, and screenCounter decides which button names apply.
 * LoadLevel shows one level and one destination, places the real truck and aims the arrow.
 * ResettingAtGameStart returns to the main screen, and ParkPosition calls levelCompletionProcess
 * when the truck has parked.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	
	/// <summary>
	/// The name is updated only when the press ray hits a collider; a press on empty space leaves
	/// the earlier name in place.
	/// </summary>
	string MouseButtonDownInfo;
	string MouseButtonUpInfo;	

	public Transform MainCamera_Obj;
	/// <summary>
	/// SecondaryCamera is moved between the four Sec_Cam_Position anchors. Its camera component
	/// also casts the click rays, so menu buttons need colliders that this camera can see.
	/// </summary>
	public Transform SecondaryCamera;
	
	public GameObject Truck;
	public GameObject Fake_Truck;
	/// <summary>
	/// LoadLevel moves this arrow's destinationPosition transform to the goal instead of assigning
	/// a new reference.
	/// </summary>
	public ArrowDirection Obj_arrowHadlar;

	/// <summary>
	/// SourcePosition is indexed by level number, so it needs at least 10 entries. LoadLevel also
	/// hides DestinationPositions 0 to 12, so that list needs at least 13 entries.
	/// </summary>
	public List<Transform> SourcePosition;
	public List<GameObject> DestinationPositions;	
	
	public List <GameObject> Level;
	
	public int levelNumbertoLoad;
	/// <summary>
	/// screenCounter is 0 until Start runs; unknown values fall to the default case and ignore
	/// clicks.
	/// </summary>
	int screenCounter;
	
	/* Screens Counters ::: 
	 * 1 - Main Screen 
	 * 2 - Level Selection Screen 
	 * 3 - Play Screen 
	 * 4 - Level Completion Screen 
	 */
	
	public Transform Sec_Cam_Position_MainScreen;
	public Transform Sec_Cam_Position_LevelSelectionScreen;
	public Transform Sec_Cam_Position_PlayAreaScreen;
	public Transform Sec_Cam_Position_LevelCompletionScreen;
	
	// Use this for initialization
	void Start () {
		ResettingAtGameStart ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {	
			RaycastHit hit;
			Ray ray = SecondaryCamera.camera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider != null) {
					MouseButtonDownInfo = hit.collider.name;
				}
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit hit;
			Ray ray = SecondaryCamera.camera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider != null) {
					MouseButtonUpInfo = hit.collider.name;
					
					// If the pointer is dragged onto a different button before release, the names
					// differ and no click happens.
					if (MouseButtonUpInfo == MouseButtonDownInfo) {
						
						switch (screenCounter) {
						case 1:
							if (MouseButtonUpInfo == "_Button_PlayGame") {
								screenCounter = 2;
								SecondaryCamera.position = Sec_Cam_Position_LevelSelectionScreen.position;
							}
							break;
						case 2:
							if (MouseButtonUpInfo == "Button_Back_To_Home") {
								screenCounter = 1;
								SecondaryCamera.position = Sec_Cam_Position_MainScreen.position;
							} else if (MouseButtonUpInfo == "LVL_1") {
								// Each LVL_n button maps to index n-1; for example, LVL_10 loads
								// 9.
								LoadLevel(0);
							} else if (MouseButtonUpInfo == "LVL_2") {
								LoadLevel(1);
							} else if (MouseButtonUpInfo == "LVL_3") {
								LoadLevel(2);
							} else if (MouseButtonUpInfo == "LVL_4") {
								LoadLevel(3);
							} else if (MouseButtonUpInfo == "LVL_5") {
								LoadLevel(4);
							} else if (MouseButtonUpInfo == "LVL_6") {
								LoadLevel(5);
							} else if (MouseButtonUpInfo == "LVL_7") {
								LoadLevel(6);
							} else if (MouseButtonUpInfo == "LVL_8") {
								LoadLevel(7);
							} else if (MouseButtonUpInfo == "LVL_9") {
								LoadLevel(8);
							} else if (MouseButtonUpInfo == "LVL_10") {
								LoadLevel(9);
							}
							break;
						case 3:
							// The play screen and the completion screen react only to
							// _Button_GoHome, which resets to the main screen.
							if (MouseButtonUpInfo == "_Button_GoHome") {
								ResettingAtGameStart();
							}
							break;
						case 4:
							if (MouseButtonUpInfo == "_Button_GoHome") {
								ResettingAtGameStart();
							}
							break;
						default:
							break;
						}
					}
				}
			}
		}
	}

	void LoadLevel(int levelToLoad){
		screenCounter = 3;
		SecondaryCamera.position = Sec_Cam_Position_PlayAreaScreen.position;
		
		Truck.SetActive (true);
		Fake_Truck.SetActive (false);
		
		// Every destination and level is hidden first, so only the chosen pair stays active. This
		// also clears whatever the previous level turned on.
		for (int i = 0; i<13; i++) {
			DestinationPositions[i].SetActive (false);
		}
		
		for (int i = 0; i<Level.Count; i++) {
			Level[i].SetActive (false);
		}
		
		// Each case uses the same index for the level and the source position, while the
		// destination comes from a fixed table. For case 0, that means Level[0],
		// SourcePosition[0], DestinationPositions[9] and a 90 degree yaw. Destination 10 serves
		// both case 1 and case 4. Any value outside 0 to 9 leaves everything hidden while the
		// truck stays active.
		switch (levelToLoad) {
		case 0:
			Level[0].SetActive (true);
			Truck.transform.position = SourcePosition[0].position; 
			DestinationPositions[9].SetActive (true);
			// ArrowDirection turns toward this moved transform on its next Update.
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[9].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 1:
			Level[1].SetActive (true);
			Truck.transform.position = SourcePosition[1].position; 
			DestinationPositions[10].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[10].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 0, 0);
			break;
		case 2:
			Level[2].SetActive (true);
			Truck.transform.position = SourcePosition[2].position; 
			DestinationPositions[7].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[7].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 3:
			Level[3].SetActive (true);
			Truck.transform.position = SourcePosition[3].position; 
			DestinationPositions[8].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[8].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 4:
			Level[4].SetActive (true);
			Truck.transform.position = SourcePosition[4].position; 
			DestinationPositions[10].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[10].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 5:
			Level[5].SetActive (true);
			Truck.transform.position = SourcePosition[5].position; 
			DestinationPositions[2].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[2].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, -90, 0);
			break;
		case 6:
			Level[6].SetActive (true);
			Truck.transform.position = SourcePosition[6].position; 
			DestinationPositions[0].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[0].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, -90, 0);
			break;
		case 7:
			Level[7].SetActive (true);
			Truck.transform.position = SourcePosition[7].position; 
			DestinationPositions[3].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[3].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
			break;
		case 8:
			Level[8].SetActive (true);
			Truck.transform.position = SourcePosition[8].position; 
			DestinationPositions[6].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[6].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, -90, 0);
			break;
		case 9:
			Level[9].SetActive (true);
			Truck.transform.position = SourcePosition[9].position; 
			DestinationPositions[5].SetActive (true);
			Obj_arrowHadlar.destinationPosition.position = DestinationPositions[5].transform.position;
			Truck.transform.eulerAngles = new Vector3 (0, 0, 0);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Start calls this method, as does _Button_GoHome. It puts the truck back at a fixed pose,
	/// hides it behind Fake_Truck, and moves the main camera to a fixed view.
	/// </summary>
	void ResettingAtGameStart(){
		screenCounter = 1;
		SecondaryCamera.position = Sec_Cam_Position_MainScreen.position;
		
		Truck.transform.position = new Vector3 (-158.4734F, 0.7164078F, 78.09042F); 
		Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
		
		Truck.SetActive (false);
		Fake_Truck.SetActive (true);
		
		MainCamera_Obj.position = new Vector3 (-162.7672F, 5.974228F, 65.97526F);
		MainCamera_Obj.eulerAngles = new Vector3 (0F, 18.56725F, 0F);
	}
	
	/// <summary>
	/// This is the same truck reset as ResettingAtGameStart, but it leaves the main camera where it
	/// is and shows the completion screen. _Button_GoHome on that screen then performs the full
	/// reset.
	/// </summary>
	public void levelCompletionProcess(){
		screenCounter = 4;
		SecondaryCamera.position = Sec_Cam_Position_LevelCompletionScreen.position;
		
		Truck.transform.position = new Vector3 (-158.4734F, 0.7164078F, 78.09042F); 
		Truck.transform.eulerAngles = new Vector3 (0, 90, 0);
		
		Truck.SetActive (false);
		Fake_Truck.SetActive (true);
	}
}
