/*
 * Shows the score sheet as a full-screen layer with one back button that closes it through
 * GameManager.HideScoreSheet. The button image is loaded from Resources on enable and released on
 * disable, and OnGUI draws only between the two.
 */
using UnityEngine;

[System.Serializable]
public class ScoreSheet : MonoBehaviour
{
	public GameManager gameManager;
	public UIComponent screen;
	public UITexture trans;
	public UITextureButton back;
	
	private bool resourceLoaded = false;
	
	private SE se;
	
	public void Awake ()
	{
		se = (SE)GetComponent(typeof(SE));
		screen.size = new Vector2(Screen.width,Screen.height);
		trans.size = new Vector2(Screen.width,Screen.height);
		screen.AddChild(trans);
		
		float buttonScale = GUIScaleDetector.GetAppropriateScale();
		// The button is 1.7 times the GUI scale.
		buttonScale *= 1.7f;

		back.OnClick(new ActionCallable(this.onClose));
		screen.AddChild(back);
		back.scale = new Vector2(buttonScale,buttonScale);
		
		screen.Apply();
	}
	
	public void OnEnable()
	{
		if(back.texture == null)		
			back.style.normal.background = (Texture2D)Resources.Load ("textures/Views/ScoreSheet/back", typeof(Texture2D));
				
		screen.Apply();
		resourceLoaded = true;
	}
	
	public void OnDisable()
	{
		back.style.normal.background = null;
		// The background is dropped first so UnloadUnusedAssets can free it while the sheet is
		// hidden.
		Resources.UnloadUnusedAssets();
		resourceLoaded = false;
	}
	
	public void onClose()
	{
		se.Button2();
		gameManager.HideScoreSheet();
	}
	
	public void OnGUI ()
	{
		if(!resourceLoaded)
			return;
		GUI.depth = -30;
		screen.draw();
	}
	
	public void Main () {
	
	}
}
