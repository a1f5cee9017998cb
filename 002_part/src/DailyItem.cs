/*
 * Shows a full-screen popup with one reward image chosen by item type. SetMode picks the resource
 * path. Enabling then shows the loading overlay, pauses the game and starts a coroutine that waits
 * 0.7 seconds and loads that image. The coroutine then marks the popup drawable and puts the image
 * on the button before hiding the overlay. Clicking the button asks the game manager to hide the
 * popup, and disabling clears the image and frees unused assets.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DailyItem : MonoBehaviour {
	
	public GameManager gameManager;
	
	public static string[] texturePathes = new string[] { "textures/Views/DailyItem/grow",   "textures/Views/DailyItem/time"};
	
	public Texture texture;
		
	public TextureProvider textureProvider;
	
	private UIComponent screen = new UIComponent();
	
	public UITexture trans;
	
	private UIComponent contents;
	
	public UITextureButton gotTex;
	private bool loadCompleted = false;
	
	private LoadingControl loading;
	private string currentTexturePath = string.Empty;
	
	private void OnClick()
	{
		gameManager.HideDailyItem();
	}
	
	public virtual void Awake () {
		loading = GameObject
			.FindWithTag("Loading")
			.GetComponent(typeof(LoadingControl)) as LoadingControl;
		UpdateView();
	}
	
	private IEnumerator LoadTextures () {
		yield return new WaitForSeconds(0.7f);
		
		texture = (Texture)Resources.Load(currentTexturePath);
		loadCompleted = true;
		loadCompletedCallback();
		Debug.Log("texture Loaded");
	}
	
	
	private IEnumerator UnloadTextures () {
		texture = null;
		ResetTexture();
		Resources.UnloadUnusedAssets();
		loadCompleted = false;
		yield return null;
		Debug.Log("texture UnLoaded");
	}
	
	public virtual void SetMode (ItemType mode)
	{
	 // Modes other than Grow and Time keep the previously chosen path, so SetMode has to run
	 // before OnEnable starts loading.
	 switch(mode)
	 {
		 case ItemType.Grow:
		 	currentTexturePath = texturePathes[0];
		 	break;
		 case ItemType.Time:
			currentTexturePath = texturePathes[1];
		 	break;
	 }
	}
	
	public virtual void OnEnable() {
		loading.StartLoading();
		gameManager.Pause();
		StartCoroutine(LoadTextures());
	}
	
	public virtual void ResetTexture() {
		gotTex.style.normal.background = texture as Texture2D;
		screen.Apply();
	}
	
	private void loadCompletedCallback()
	{
		ResetTexture();
		loading.HideLoading();
	}
	
	
	public virtual void OnDisable () {
		StartCoroutine_Auto(UnloadTextures());
	}
	
	public virtual void OnGUI () {
		if (!loadCompleted) return;
		GUI.depth = -10;
		screen.draw();
	}
	
	public virtual void UpdateView () {
		screen = new UIComponent();
		
	trans.size = new Vector2(Screen.width, Screen.height);
	screen.AddChild(trans);
		
		contents = new UIComponent();
		contents.snapFrom = contents.snapTo = SnapPoint.Center;
		
		// The button's own texture is the dummy placeholder; the reward image appears as its
		// normal-state background, which ResetTexture sets later.
		gotTex.texture = textureProvider.GetTexture(TextureIDs.Dummy);
		gotTex.OnClick(new ActionCallable(OnClick));
		
		contents.AddChild(gotTex);
		
		var scale = GUIScaleDetector.GetAppropriateScale();
		scale *= 1.7f;
		contents.scale = new Vector2( scale, scale );
		screen.AddChild(contents);
		
	}
}
