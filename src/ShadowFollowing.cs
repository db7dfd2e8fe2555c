/*
 * Keeps this object on the truck's x and z and turns it to the truck's yaw minus 90 degrees,
 * keeping its own height.
 */
using UnityEngine;

public class ShadowFollowing : MonoBehaviour {

	public Transform reference_Truck;

	private Vector3 temp_Position;
	private Vector3 temp_Rotation;


	private Transform myTransform;


	void Start () 
	{

		myTransform = transform;
		// Starts at once and repeats every 0.02 s, independent of frame rate.
		InvokeRepeating ("follow_Rotation_Position", 0f, 0.02f);
	}

	void Update () 
	{

	}

	void follow_Rotation_Position()
	{

		//Following Position
		temp_Position = reference_Truck.position;
		temp_Position.y = myTransform.position.y;

		myTransform.position = temp_Position;

		//Following Rotation

		temp_Rotation = myTransform.eulerAngles;
		temp_Rotation.y = reference_Truck.eulerAngles.y-90f;
		myTransform.eulerAngles = temp_Rotation;
	
	}
	
}
