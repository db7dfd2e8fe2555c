/*
 * Turns on-screen touches and device tilt into driving input for the CarController base class.
 * Start calls calculateRact once, which projects each button quad under perentOfAllButtons into a
 * screen rectangle with a top-left origin. GetInput then tests every touch still on the screen
 * against those rectangles. Brake and throttle are all-or-nothing, and steering comes from the
 * accelerometer.
 */
using UnityEngine;
using System;

public class Custom_MobileController : CarController
{
	
	#region Button Rects
	
	/// <summary>
	/// Only children named Quad_Arrow_Left, Quad_Arrow_Right, Quad_Break or Quad_Acclarator are
	/// used; a rectangle with no matching child keeps its default zero size.
	/// </summary>
	public GameObject perentOfAllButtons;
	/// <summary>
	/// upperLeft and bottomRight are helper transforms that are moved onto each button's corners so
	/// they can be projected; afterwards they stay at the last child's corners.
	/// </summary>
	public Transform upperLeft;
	public Transform bottomRight;
	Vector3 tempVector;
	Vector3 upperLeft_2D_Cordinates;
	Vector3 bottomRight_2D_Cordinates;
	
	/// <summary>
	/// This must be the camera that renders the button quads, or the rectangles will not line up
	/// with what the player sees.
	/// </summary>
	public Camera Rect_Camera;
	[HideInInspector]
	public Rect Rect_Arrow_Left;
	[HideInInspector]
	public Rect Rect_Arrow_Right;
	[HideInInspector]
	public Rect Rect_Break;
	[HideInInspector]
	public Rect Rect_Acclarater;
	
	public Drivetrain drivetrain;
	
	#endregion
	
	#region Override Method
	
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
	{
		clutchInput = 0;
		startEngineInput = false;
		
		// Negating y means that with acceleration.y at -0.4 the steer is 0.4, and -1.5 is clamped
		// to 1.
		steerInput = Mathf.Clamp(-Input.acceleration.y, -1, 1);
		throttleInput = 0;
		brakeInput = 0;
		handbrakeInput = 0;
		
		//Detecting AccTouches
		bool increaseGear = false;
		bool decreaseGear = false;
		Touch[] AccTouch = Input.touches;
		foreach (Touch touch in AccTouch)
		{
			Vector2 point = touch.position;
			// Touch positions start at the bottom-left and the rectangles at the top-left, so y is
			// flipped: at a screen height of 720, a touch at y 100 becomes 620.
			point.y = Screen.height - point.y;

			// Because this is an else-if chain, a touch inside overlapping rectangles counts only
			// for the first match.
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				if(Rect_Arrow_Left.Contains(point))
				{
					Debug.Log("Left Arrow Rect Detecting Touch Input!!");
				}
				else if(Rect_Arrow_Right.Contains(point))
				{
					Debug.Log("Right Arrow Rect Detecting Touch Input!!");
				}
				else if(Rect_Break.Contains(point))
				{
					Debug.Log("Break Rect Detecting Touch Input!!");
					brakeInput = 1F;
				}
				else if(Rect_Acclarater.Contains(point))
				{
					Debug.Log("Acclarator Rect Detecting Touch Input!!");
					throttleInput = 1F;
				}
			}
		}
		
		//Calculate target gear
		targetGear = drivetrain.gear;
		if(increaseGear && !decreaseGear)
			targetGear++;
		else if(decreaseGear && !increaseGear)
			targetGear--;
	}
	
	#endregion
	
	#region Custom Mthod and Start
	
	void calculateRact(){
		
		foreach(Transform child in perentOfAllButtons.transform)
		{
			// A button's corners are its centre plus or minus half its localScale, so the quad's
			// scale is taken as its world size.
			tempVector = child.transform.position;
			tempVector.x = tempVector.x-(child.transform.localScale.x)/2;
			tempVector.y = tempVector.y+(child.transform.localScale.y)/2;
			upperLeft.position = tempVector;
			
			tempVector = child.transform.position;
			tempVector.x = tempVector.x+(child.transform.localScale.x)/2;
			tempVector.y = tempVector.y-(child.transform.localScale.y)/2;
			bottomRight.position = tempVector;
			
			upperLeft_2D_Cordinates = Rect_Camera.WorldToScreenPoint (upperLeft.position);
			bottomRight_2D_Cordinates = Rect_Camera.WorldToScreenPoint (bottomRight.position);
			
			if(child.gameObject.name == "Quad_Arrow_Left")
			{
				// For an upper-left at (100, 300), a bottom-right at (200, 200) and a screen
				// height of 720, this gives Rect(100, 420, 100, 100).
				Rect_Arrow_Left = new Rect (upperLeft_2D_Cordinates.x, Screen.height - upperLeft_2D_Cordinates.y, bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x, upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y);
			}
			else if(child.gameObject.name == "Quad_Arrow_Right")
			{
				Rect_Arrow_Right = new Rect (upperLeft_2D_Cordinates.x, Screen.height - upperLeft_2D_Cordinates.y, bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x, upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y);
			}
			else if(child.gameObject.name == "Quad_Break")
			{
				Rect_Break = new Rect (upperLeft_2D_Cordinates.x, Screen.height - upperLeft_2D_Cordinates.y, bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x, upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y);
			}
			else if(child.gameObject.name == "Quad_Acclarator")
			{
				Rect_Acclarater = new Rect (upperLeft_2D_Cordinates.x, Screen.height - upperLeft_2D_Cordinates.y, bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x, upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y);
			}
		}
	}
	void Start()
	{
		// The rectangles are built only here, so buttons moved later or a change of screen size
		// are not picked up.
		calculateRact ();
	}
	
	#endregion
}
