using UnityEngine;

public class AnimateSteearing : MonoBehaviour 
{
	public AnimationClip AntiClock;
	public float rotateSpeed;
	private Vector3 tempRotation;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			// A new RotateTo on key down or key up starts a 1 second tween toward plus or minus 40
			// degrees or back to 0.
			iTween.RotateTo (this.gameObject, new Vector3 (0f, 0f, 40), 1f);

		}

		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			iTween.RotateTo (this.gameObject, new Vector3 (0f, 0f, -40), 1f);
		}

		if(Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow))
		{
			iTween.RotateTo (this.gameObject, new Vector3 (0f,0f,0f), 1f);
		}

	}

	public void AnimateAntiClock()
	{

		// eulerAngles.z lies in 0..360, so counter-clockwise turning stops at 39 degrees on the
		// 0..180 side; a clockwise turn (180..360) can come back.
		if(transform.eulerAngles.z >= 39f && transform.eulerAngles.z < 180f)
		{
			return;
		}

		transform.Rotate(Vector3.forward * Time.deltaTime * rotateSpeed);

	}

	public void AnimateClock()
	{

		// Clockwise turning wraps below 360; it stops at 320, which is -40 degrees, on the 180..360
		// side, so it can start from rest at 0.
		if(transform.eulerAngles.z <= 320f && transform.eulerAngles.z > 180f)
		{
			return;
		}
		transform.Rotate(Vector3.back * Time.deltaTime * rotateSpeed);
		
	}
}
