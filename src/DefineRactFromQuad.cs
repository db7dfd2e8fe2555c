/*
 * Builds four screen rectangles at start from the quad children of perentOfAllButtons, then each
 * frame logs which one a stationary touch lies in. calculateRact places the upperLeft and
 * bottomRight marker transforms at each child's corners, projects them through Rect_Camera and
 * stores the rectangle in the field matching the child's name. Update flips touch y to the same
 * top-left origin before testing.
 */
using UnityEngine;

public class DefineRactFromQuad : MonoBehaviour 
{

	public GameObject perentOfAllButtons;
	public GameObject demoQuad;
	public Transform upperLeft;
	public Transform bottomRight;
	private Vector3 tempVector;
	private Vector3 upperLeft_2D_Cordinates;
	private Vector3 bottomRight_2D_Cordinates;
	public Camera Rect_Camera;
	[HideInInspector]
	public Rect Rect_Arrow_Left;
	[HideInInspector]
	public Rect Rect_Arrow_Right;
	[HideInInspector]
	public Rect Rect_Break;
	[HideInInspector]
	public Rect Rect_Acclarater;

	public Texture2D textureDemo;
	private Vector4 toDraw;

	// Use this for initialization
	void Start () 
	{
		calculateRact();

	}
	
	// Update is called once per frame
	void Update () 
	{

		int Someonepressed = 0;



		foreach (Touch touch in Input.touches )
		{
			Vector2 temp = touch.position;
			temp.y = Screen.height - temp.y; 
			
			if(touch.phase!= TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				Someonepressed++;
			}


			if ( touch.phase == TouchPhase.Stationary ) 
			{
				// Because of the else-if chain, a touch inside overlapping rectangles is reported
				// only for the first match in this order.
				if(Rect_Arrow_Left.Contains( temp ))
				{
					Debug.Log( "Left Arrow Rect Detecting Touch Input!!" );

				}
				else if(Rect_Arrow_Right.Contains( temp ))
				{
					Debug.Log( "Right Arrow Rect Detecting Touch Input!!" );

				}
				else if(Rect_Break.Contains( temp ))
				{
					Debug.Log( "Break Rect Detecting Touch Input!!" );

				}
				else if(Rect_Acclarater.Contains( temp ))
				{
					Debug.Log( "Acclarator Rect Detecting Touch Input!!" );

				}



			}




		}
	
	}
	/// <summary>
	/// Runs only from Start, so the rectangles do not follow later moves of the quads or changes in
	/// screen size.
	/// </summary>
	void calculateRact()
	{
		foreach (Transform child in perentOfAllButtons.transform )
		{
			tempVector = child.transform.position;
			// Uses half of localScale as the quad's half-width and half-height, ignoring parent
			// scale and rotation.
			tempVector.x = tempVector.x - ((child.transform.localScale.x) / 2);
			tempVector.y = tempVector.y + ((child.transform.localScale.y) / 2);
			// The markers are moved in the scene and end up at the last child's corners.
			upperLeft.position = tempVector;
			
			tempVector = child.transform.position;
			tempVector.x = tempVector.x + ((child.transform.localScale.x) / 2);
			tempVector.y = tempVector.y - ((child.transform.localScale.y) / 2);
			bottomRight.position = tempVector;
			
			upperLeft_2D_Cordinates = Rect_Camera.WorldToScreenPoint(upperLeft.position);
			bottomRight_2D_Cordinates = Rect_Camera.WorldToScreenPoint(bottomRight.position);

			// Children with any other name still move the markers but set no rectangle; a
			// rectangle with no matching child stays all zero.
			if(child.gameObject.name == "Quad_Arrow_Left")
			{
				// Example: on a screen 600 high, upper-left at (100, 500) and bottom-right at
				// (200, 400) give Rect(100, 100, 100, 100).
				Rect_Arrow_Left = new Rect( upperLeft_2D_Cordinates.x, Screen.height - (upperLeft_2D_Cordinates.y),
				                           (bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x), 
				                           (upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y));
				
			}
			else if(child.gameObject.name == "Quad_Arrow_Right")
			{
				Rect_Arrow_Right = new Rect( upperLeft_2D_Cordinates.x, Screen.height - (upperLeft_2D_Cordinates.y),
				                            (bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x), 
				                            (upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y));
				
			}
			else if(child.gameObject.name == "Quad_Break")
			{
				Rect_Break = new Rect( upperLeft_2D_Cordinates.x, Screen.height - (upperLeft_2D_Cordinates.y),
				                            (bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x), 
				                            (upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y));
				
			}
			else if(child.gameObject.name == "Quad_Acclarator")
			{
				Rect_Acclarater = new Rect( upperLeft_2D_Cordinates.x, Screen.height - (upperLeft_2D_Cordinates.y),
				                           (bottomRight_2D_Cordinates.x - upperLeft_2D_Cordinates.x), 
				                           (upperLeft_2D_Cordinates.y - bottomRight_2D_Cordinates.y));
				
			}
	}


	}
}
