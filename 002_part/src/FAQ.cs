/*
 * Shows a full-screen FAQ panel with an inquiry button and a close button, loading its textures on
 * demand. Enabling it shows the loading indicator, pauses the game and starts LoadTextures.
 * LoadTextures picks Japanese or English images by system language, applies them, marks the panel
 * loaded and hides the indicator; OnGUI draws nothing until then. Disabling the panel drops the
 * textures again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FAQ : MonoBehaviour {
	public GameManager gameManager;
	public UIComponent screen;
	public UITexture trans;
	public UITextureButton close;
	public UITexture back;
	public UITextureButton button;
	private SE se;
	private LoadingControl loading;
	
	private bool isLoaded;
	private Texture2D back_tex;
	private Texture2D button_tex;
	private Texture2D close_tex;
	public static string textureBasePath = "textures/Views/FAQ/";
	public void Awake () {
		se = GetComponent(typeof(SE)) as SE;
		loading = (LoadingControl)GameObject.FindWithTag("Loading").GetComponent(typeof(LoadingControl));
		screen.size = new Vector2(Screen.width, Screen.height);
		trans.size = new Vector2(Screen.width, Screen.height);
		screen.AddChild(trans);
		close.OnClick(new ActionCallable(onClose));
		float scale = GUIScaleDetector.GetAppropriateScale();
		// The panel is drawn at 1.7 times the usual GUI scale. Only back and its buttons get this
		// scale, not the full-screen trans layer.
		scale *= 1.7f;
		button.OnClick(new ActionCallable(onInquiry));
		screen.AddChild(back);
		back.AddChild(button);
		back.AddChild(close);
		back.scale = new Vector2(scale, scale);
		screen.Apply();
	}
	
	public void Build () {
		ResetTexture();
		screen.Apply();
	}
	
	public void onClose () {
		se.Button2();
		gameManager.CloseInquiry();
	}
	
	public void onInquiry () {
		se.Button2();
		gameManager.OpenInquiryURL();
	}
	
	public void OnGUI () {
		if(!isLoaded) return;
		screen.draw();
	}
	
	public IEnumerator LoadTextures () {
		// 読み込みかかる処理が重いのか、ボタン押下→Loading表示されない
		// そこで.5秒まって処理開始
		yield return new WaitForSeconds(.5f);
		if(Application.systemLanguage == SystemLanguage.Japanese) {
			// Each texture is loaded only while its field is null, so a load with no unload in
			// between reuses the textures already held.
			if(back_tex == null) 
				back_tex = UnityEngine.Resources.Load(textureBasePath + "back_ja") as Texture2D;
			if(button_tex == null) 
				button_tex = UnityEngine.Resources.Load(textureBasePath + "button_ja") as Texture2D;
		} else {
			if(back_tex == null) 
				back_tex = UnityEngine.Resources.Load(textureBasePath + "back_en") as Texture2D;
			if(button_tex == null) 
				button_tex = UnityEngine.Resources.Load(textureBasePath + "button_en") as Texture2D;			
		}
		
		if(close_tex == null) 
			close_tex = UnityEngine.Resources.Load("textures/Views/close") as Texture2D;
			
		LoadCompleted();	
	}
	
	/**
	 * 使っていない場合の家庭：FAQ閉じる→即FAQを開いた時、元々load済みのテクスチャにアクセスしてしまい落ちる。
	 */
	public void UnloadTextures () {
		isLoaded = false;
		back_tex = null;
		button_tex = null;
		close_tex = null;
		// Clearing the components' textures before UnloadUnusedAssets removes their references, so
		// those textures can be freed.
		ResetTexture();
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	
	private void LoadCompleted () {
		Build();
		isLoaded = true;
		loading.HideLoading();
	}
	
	private void ResetTexture () {
		back.texture = back_tex;
		button.style.normal.background = button_tex;
		close.style.normal.background = close_tex;
	}
	
	public void OnEnable () {
		// Awake runs before OnEnable, so loading is already set here.
		loading.StartLoading();
		gameManager.Pause();
		StartCoroutine(LoadTextures());
	}
	
	public void OnDisable() {
		UnloadTextures();
	}

}
