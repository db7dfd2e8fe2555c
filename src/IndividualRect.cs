/*
 * Holds four screen rectangles for the on-screen controls. They are computed from the quad
 * children of perentOfAllButtons when the component first starts, and again whenever calculateRact
 * is called. Each child's corners come from its position plus or minus half its localScale and
 * pass through the upperLeft and bottomRight markers and Rect_Camera. They become a rectangle with
 * a top-left origin, chosen by the child's name. Update does nothing.
 */
using UnityEngine;

public class IndividualRect : MonoBehaviour 
{

	public GameObject SteeringObject;
	public GameObject GearObject;
	public Transform GearObject_ForwardGearPosition;
	public Transform GearObject_NutralGearPosition;
	public Transform GearObject_ReverceGearPosition;
	public GameObject perentOfAllButtons;
	public Transform upperLeft;
	public Transform bottomRight;
	private Vector3 tempVector;
	private Vector3 upperLeft_2D_Cordinates;
	private Vector3 bottomRight_2D_Cordinates;
	public Camera Rect_Camera;
	/// <summary>
	/// Public for reading from code but hidden from the Inspector, since calculateRact overwrites
	/// them.
	/// </summary>
	[HideInInspector]
	public Rect Rect_Arrow_Left;
	[HideInInspector]
	public Rect Rect_Arrow_Right;
	[HideInInspector]
	public Rect Rect_Break;
	[HideInInspector]
	public Rect Rect_Acclarater;

	void Awake()
	{
		// Disabled from the start; Start runs once Level_Manager enables it for a level, and
		// calculateRact is public so it can be called again later.
		enabled = false;
	}
	// Use this for initialization
	void Start () 
	{
		calculateRact();

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Each call overwrites only the rectangles whose quad is found; a rectangle with no matching
	/// child keeps its last value.
	/// </summary>
	public void calculateRact()
	{
		foreach (Transform child in perentOfAllButtons.transform )
		{
			tempVector = child.transform.position;
			tempVector.x = tempVector.x - ((child.transform.localScale.x) / 2);
			tempVector.y = tempVector.y + ((child.transform.localScale.y) / 2);
			upperLeft.position = tempVector;
			
			tempVector = child.transform.position;
			tempVector.x = tempVector.x + ((child.transform.localScale.x) / 2);
			tempVector.y = tempVector.y - ((child.transform.localScale.y) / 2);
			bottomRight.position = tempVector;
			
			// Screen points count y up from the bottom, so the upper-left has the larger y, and
			// the height is upper y minus lower y.
			upperLeft_2D_Cordinates = Rect_Camera.WorldToScreenPoint(upperLeft.position);
			bottomRight_2D_Cordinates = Rect_Camera.WorldToScreenPoint(bottomRight.position);
			
			if(child.gameObject.name == "Quad_Arrow_Left")
			{
				// The top is Screen.height minus the upper-left y: on a screen 720 high, a corner
				// at y 620 gives a top of 100.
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
