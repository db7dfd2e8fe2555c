using UnityEngine;

/// <summary>
/// Makes this tire copy ReferenceTyre's world rotation every frame.
/// </summary>
public class FakeTireRotation : MonoBehaviour {
	public Transform ReferenceTyre;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = ReferenceTyre.eulerAngles;
	}
}
