/*
 * Sizes a GUITexture to 200 by 84 times the GUI scale; at scale 1.5 on a 960-pixel-high screen its
 * y is 960 - 126 - 270 = 564.
 */
using UnityEngine;

[System.Serializable]
public class NGBack : MonoBehaviour {
	public GUITexture tex;
	// Use this for initialization
	public void Start () {
		
		float scale = GUIScaleDetector.GetAppropriateScale();
		
		float width = 200 * scale;
		float height = 84 * scale;
		float x = 10 * scale;
		float y = Screen.height - height - (180 * scale);
		tex.pixelInset = new Rect(x,y,width,height);
	}
	
	public void Main () {
	
	}
}
