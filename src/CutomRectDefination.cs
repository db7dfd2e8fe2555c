/*
 * Finds, once at start, the screen rectangle around the player's renderer bounds, then each frame
 * logs stationary touches that fall inside it. CalculateRectForQuad projects the eight bounds
 * corners through the main camera, flips y so the origin is top-left, takes their minimum and
 * maximum, and widens the result by margin. Update flips each touch the same way before testing it
 * against r.
 */
using UnityEngine;

public class CutomRectDefination : MonoBehaviour {

	private Rect r;
	private Vector3[] pts = new Vector3[8];
	public GameObject player;
	/// <summary>
	/// Screen pixels added on every side; with a box from x 100 to 200 and margin 10, r spans 90 to
	/// 210.
	/// </summary>
	public float margin;
	// Use this for initialization
	void Start () 
	{
		CalculateRectForQuad();
	}
	
	// Update is called once per frame
	void Update() {
		foreach ( Touch touch in Input.touches )
		{
			Vector2 temp = touch.position;
			// Touch y counts up from the bottom; on a screen 800 high, y 100 becomes 700, which
			// matches the flipped r.
			temp.y = Screen.height - temp.y; 
			
			if ( touch.phase == TouchPhase.Stationary && r.Contains( temp ) ) 
			{
				Debug.Log( "Rect Detecting Touch Input!!" );
			}
		}
	}

	void CalculateRectForQuad () {
		Bounds player_Bounds = player.renderer.bounds;
		Camera camera = Camera.main;
		// A bounds center behind the camera gives negative z, so r is left unchanged.
		if (camera.WorldToScreenPoint (player_Bounds.center).z < 0) 
		{
			return;
		}
		pts[0] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x + player_Bounds.extents.x, player_Bounds.center.y + player_Bounds.extents.y, player_Bounds.center.z + player_Bounds.extents.z));
		pts[1] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x + player_Bounds.extents.x, player_Bounds.center.y + player_Bounds.extents.y, player_Bounds.center.z - player_Bounds.extents.z));
		pts[2] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x + player_Bounds.extents.x, player_Bounds.center.y - player_Bounds.extents.y, player_Bounds.center.z + player_Bounds.extents.z));
		pts[3] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x + player_Bounds.extents.x, player_Bounds.center.y - player_Bounds.extents.y, player_Bounds.center.z - player_Bounds.extents.z));
		pts[4] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x - player_Bounds.extents.x, player_Bounds.center.y + player_Bounds.extents.y, player_Bounds.center.z + player_Bounds.extents.z));
		pts[5] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x - player_Bounds.extents.x, player_Bounds.center.y + player_Bounds.extents.y, player_Bounds.center.z - player_Bounds.extents.z));
		pts[6] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x - player_Bounds.extents.x, player_Bounds.center.y - player_Bounds.extents.y, player_Bounds.center.z + player_Bounds.extents.z));
		pts[7] = camera.WorldToScreenPoint (new Vector3 (player_Bounds.center.x - player_Bounds.extents.x, player_Bounds.center.y - player_Bounds.extents.y, player_Bounds.center.z - player_Bounds.extents.z));

		for (int i = 0; i < pts.Length; i++)
		{
			// Flipping before taking min and max keeps the rectangle in the same top-left space as
			// the touches.
			pts[i].y = Screen.height - pts[i].y;
		}
		
		Vector3 min = pts[0];
		Vector3 max = pts[0];
		
		for (int i = 1; i < pts.Length; i++)
		{
			min = Vector3.Min(min, pts[i]);
			max = Vector3.Max(max, pts[i]);
		}

		r = Rect.MinMaxRect (min.x, min.y, max.x, max.y);
		r.xMin -= margin;
		r.xMax += margin;
		r.yMin -= margin;
		r.yMax += margin;

	}
}
