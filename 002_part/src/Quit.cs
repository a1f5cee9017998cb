/*
 * Shows the quit confirmation in Japanese when the system language is Japanese and in English
 * otherwise. OK calls GameManager.ReallyQuit and cancel calls CancelQuit. Awake wires the chosen
 * variant into a full-screen tree. Its textures are loaded from Resources each time the component
 * is enabled and released on disable, and OnGUI draws only while they are loaded.
 */
using UnityEngine;

[System.Serializable]
public class Quit : MonoBehaviour
{
	public GameManager gameManager;
	public UIComponent screen;
	public UITexture trans;
	
	public UITexture back_ja;
	public UITextureButton ok_ja;
	public UITextureButton cancel_ja;
	
	public UITexture back_en;
	public UITextureButton ok_en;
	public UITextureButton cancel_en;
	
	/// <summary>
	/// True only between OnEnable and OnDisable, after the textures are in place.
	/// </summary>
	private bool resourceLoaded = false;
	
	private SE se;
	
	public void Awake ()
	{
		se = GetComponent(typeof(SE)) as SE;
		screen.size = new Vector2(Screen.width,Screen.height);
		trans.size = new Vector2(Screen.width,Screen.height);
		screen.AddChild(trans);
		
		float scale = GUIScaleDetector.GetAppropriateScale();
		// The panel is 1.7 times the GUI scale, for example 1.7 for a scale of 1.
		scale *= 1.7f;
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			ok_ja.OnClick(new ActionCallable(this.onQuit));
			cancel_ja.OnClick(new ActionCallable(this.onClose));
			screen.AddChild(back_ja);
			back_ja.AddChild(ok_ja);
			back_ja.AddChild(cancel_ja);
			back_ja.scale = new Vector2(scale,scale);
		} else {
			ok_en.OnClick(new ActionCallable(this.onQuit));
			cancel_en.OnClick(new ActionCallable(this.onClose));
			screen.AddChild(back_en);
			back_en.AddChild(ok_en);
			back_en.AddChild(cancel_en);
			back_en.scale = new Vector2(scale,scale);
		}
		
		screen.Apply();
	}
	
	public void OnEnable()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			// Loading only when the backing texture is empty skips a reload while it is still set.
			if (back_ja.texture == null) {
				back_ja.texture = (Texture2D)Resources.Load ("textures/Views/Quit/back_ja", typeof(Texture2D));
				ok_ja.style.normal.background = (Texture2D)Resources.Load ("textures/Views/Quit/yes_ja", typeof(Texture2D));
				cancel_ja.style.normal.background = (Texture2D)Resources.Load ("textures/Views/Quit/no_ja", typeof(Texture2D));
			}
		} else {
			if (back_en.texture == null) {
				back_en.texture = (Texture2D)Resources.Load ("textures/Views/Quit/back_en", typeof(Texture2D));
				ok_en.style.normal.background = (Texture2D)Resources.Load ("textures/Views/Quit/yes_en", typeof(Texture2D));
				cancel_en.style.normal.background = (Texture2D)Resources.Load ("textures/Views/Quit/no_en", typeof(Texture2D));
			}
		}
		screen.Apply();
		resourceLoaded = true;
	}
	
	public void OnDisable()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			back_ja.texture = null;
			ok_ja.style.normal.background = null;
			cancel_ja.style.normal.background = null;
		} else {
			back_en.texture = null;
			ok_en.style.normal.background = null;
			cancel_en.style.normal.background = null;
		}
		// The references are dropped before UnloadUnusedAssets so the quit textures can be freed
		// while hidden.
		Resources.UnloadUnusedAssets();
		resourceLoaded = false;
	}
	
	public void onClose()
	{
		se.Button2();
		gameManager.CancelQuit();
	}
	
	public void onQuit()
	{
		se.Button2();
		gameManager.ReallyQuit();
	}
	
	public void OnGUI ()
	{
		if(!resourceLoaded)
			return;
		// -30 puts this above the pause overlay and the mission board, which draw at -10.
		GUI.depth = -30;
		screen.draw();
	}
	
	public void Main () {
	
	}
}
