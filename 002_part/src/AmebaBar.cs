/*
 * Builds a bar once on Awake from a backing strip and a logo, then draws it in each OnGUI at depth
 * -10. The strip spans the screen width at its texture's height and gets only its vertical scale
 * set, while the logo scales uniformly.
 */
using UnityEngine;

[System.Serializable]
public class AmebaBar : MonoBehaviour {
	
	public UIComponent screen;
	public UITexture back;
	public UITexture logo;
	
	public virtual void Awake () {
		screen = new UIComponent();
		Init();
	}
	
	public virtual void Init () {
		var scale = GUIScaleDetector.GetAppropriateScale();
		Vector2 backSize = back.size;
		backSize.x = Screen.width;
		backSize.y = back.texture.height;
		back.size = backSize;
		Vector2 backScale = back.scale;
		backScale.y = scale;
		back.scale = backScale;
		logo.scale = new Vector2(scale, scale);
		screen.AddChild(back);
		screen.AddChild(logo);
		screen.Apply();
	}
	
	public virtual void OnGUI () {
		GUI.depth = -10;
		screen.draw();
	}
}
