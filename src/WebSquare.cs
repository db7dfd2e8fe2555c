using UnityEngine;

public class WebSquare : MonoBehaviour {
	
	public Texture2D[] a_Images;
	
	SquareAdBH sq;
	int i_Limit = 3;
	
	public string strURL = "http://www.games.example/";
	
	static int i_Count = 0;
	
	void Awake () {
		sq = GetComponent<SquareAdBH>();
		i_Limit = a_Images.Length;
	}
	
	void Start () {
		// Integer Range excludes the upper bound, so the index stays below the image count. A shared
		// count already past this square's images starts from 0, as OnToggle wraps it.
		int i_Rnd = Random.Range(i_Count < i_Limit ? i_Count : 0, i_Limit);
		
		sq.Setup(a_Images[i_Rnd], strURL);
	}

	void Update () {
	
	}
	
	public void OnToggle (bool b) {

		if(!b) {
			i_Count++;
			
			if(i_Count >= i_Limit)
				i_Count = 0;
			
			sq.Setup(a_Images[i_Count], strURL);
		}
		
	}
}
