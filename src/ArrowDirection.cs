using UnityEngine;

/// <summary>
/// Points this object at destinationPosition, which LevelManager moves for each level.
/// </summary>
public class ArrowDirection : MonoBehaviour {
	public Transform destinationPosition;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		 transform.LookAt (destinationPosition.position);
	}
}
