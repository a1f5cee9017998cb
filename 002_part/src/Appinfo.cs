/*
 * Shows a full-screen info panel whose images are loaded only while it is enabled. Enabling shows
 * the loading overlay, pauses the game and starts a coroutine. That coroutine waits half a second,
 * loads the images, assigns them, builds the layout and hides the overlay, and OnGUI draws nothing
 * until it finishes. Disabling drops the images and frees unused assets. Clicking either the panel
 * image or its close button plays a sound and asks the game manager to close the panel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Appinfo : MonoBehaviour {
	
	public string versionText;
	private static string resourceBasePath = "textures/Views/Appinfo/";
	
	public GameManager gameManager;
	private SE se;
	
	private Texture2D close_tex;
	private Texture2D back_tex;
		
	public UIComponent screen;
	
	public UITexture trans;
	public UITextureButton close;
	public UITextureButton back;
	
	private LoadingControl loading;
	
	private bool isLoaded = false;
	
	public virtual void Awake () {
		se = GetComponent(typeof(SE)) as SE;
		// The scene needs an object tagged Loading that carries a LoadingControl; otherwise this
		// line throws before the buttons are wired.
		loading = (LoadingControl)GameObject.FindWithTag("Loading").GetComponent(typeof(LoadingControl));
		screen.size = new Vector2(Screen.width, Screen.height);
	trans.size = new Vector2(Screen.width, Screen.height);
	screen.AddChild(trans);
		close.OnClick(new ActionCallable(onClose));
		back.AddChild(close);
		screen.AddChild(back);
	}
	
	public virtual void Build () {
		var scale = GUIScaleDetector.GetAppropriateScale();
		scale *= 1.7f;
		//ui internal
		back.OnClick(new ActionCallable(onClose));
		back.scale = new Vector2(scale, scale);
		screen.Apply();
	}
	
	
	private void ResetTexture()
	{
		back.style.normal.background = back_tex;
		close.style.normal.background = close_tex;
	}
	
	public virtual IEnumerator LoadTextures() {
		yield return new WaitForSeconds(0.5f);
		var appinfoName = "appinfo";
		// A Japanese system language selects the _ja image, and every other language falls back to
		// _en.
		if (Application.systemLanguage == SystemLanguage.Japanese) back_tex = (Texture2D)Resources.Load(resourceBasePath + appinfoName + "_ja", typeof(Texture2D));
		else  back_tex = (Texture2D)Resources.Load(resourceBasePath + appinfoName + "_en", typeof(Texture2D));
		close_tex = (Texture2D)Resources.Load("textures/Views/close");
		LoadCompleted();
	}
	
	public virtual void UnloadTextures () {
		isLoaded = false;
		back_tex = null;
		close_tex = null;
		ResetTexture();
		screen.Apply();
		Resources.UnloadUnusedAssets();
	}
	
	private void LoadCompleted()
	{
		ResetTexture();
		Build();
		isLoaded = true;
		loading.HideLoading();
	}
	
	public virtual void OnEnable() {
		loading.StartLoading();
		gameManager.Pause();
		StartCoroutine(LoadTextures());
	}

	public virtual void OnDisable()
	{
		UnloadTextures();
	}

	public virtual void onClose() {
		se.Button2();
		gameManager.CloseAppinfo();
	}
	
	
	public virtual void OnGUI () {
		if (!isLoaded) return;
		screen.draw();
	}
}
