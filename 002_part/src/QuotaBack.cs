using UnityEngine;

[System.Serializable]
public class QuotaBack : MonoBehaviour {
	public GUITexture tex;
	// Use this for initialization
	public void Start () {
		
		// Places a 200x180 scaled panel flush with the bottom of the screen, 10 scaled units from
		// the left.
		float offset = GUIScaleDetector.GetAppropriateScale();
		
		float width = 200 * offset;
		float height = 180 * offset;
		float x = 10 * offset;
		float y = Screen.height - height;
		tex.pixelInset = new Rect(x,y,width,height);
	}
	
	public void Main () {
	
	}
}
