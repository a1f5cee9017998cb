/*
 * Resizes the sun GUITexture by the GUI scale and centres it, then deactivates its object. At
 * scale 2 on an 800-pixel screen, a 100-wide inset becomes 200 wide at x 300.
 */
using UnityEngine;

public class DisplaySun : MonoBehaviour {
	public GUITexture tex;

	public void Awake () {
	
		/*
		テクスチャは画面に描画されたときのサイズを知ること
		*/
		float scale = GUIScaleDetector.GetAppropriateScale();
		float width = tex.pixelInset.width * scale;
		float height = tex.pixelInset.height * scale;
		Rect inset = tex.pixelInset;
		inset.width = width;
		inset.height = height;
		inset.x = Screen.width/2 - width/2;
		inset.y = Screen.height - height - 20 * scale;
		tex.pixelInset = inset;
		
		this.gameObject.active = false;
		this.enabled = false;
		
	}
}
