/*
 * Sizes a GUITexture to 200 by 180 times the GUI scale; scale 2 on a 1080-pixel-high screen gives
 * height 360 and y 720.
 */
using UnityEngine;

[System.Serializable]
public class QuotaBack : MonoBehaviour {
	public GUITexture tex;
	// Use this for initialization
	public void Start () {
		
		float scale = GUIScaleDetector.GetAppropriateScale();
		
		float width = 200 * scale;
		float height = 180 * scale;
		float x = 10 * scale;
		float y = Screen.height - height;
		tex.pixelInset = new Rect(x,y,width,height);
	}
	
	public void Main () {
	
	}
}
