using UnityEngine;

/// <summary>
/// Only collisions with objects named ConstraintColliderCube are logged. Nothing else reacts to
/// them.
/// </summary>
public class CheckForCresh : MonoBehaviour {

	string CollisionName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision other) {
		CollisionName = other.gameObject.name;
		
		if (CollisionName == "ConstraintColliderCube") {
			print ("Truck Crashed With : " + other.gameObject.name);
		}
	}
}
