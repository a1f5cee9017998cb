using UnityEngine;
using System.Collections;

/// <summary>
/// The help and tutorial pages: a tutorial mode shows its own page, All shows every page in
/// order. A tap shows the next page; after the last one the GameManager is told the help ended.
/// </summary>
[System.Serializable]
public class HelpPage : MonoBehaviour {
	public static string textureBasePath = "textures/Views/Help/";
	public static int pageCount = 6;

	public GameManager gameManager;
	public UIComponent screen = new UIComponent();
	public UITexture trans = new UITexture();
	public UITextureButton page = new UITextureButton();

	private SE se;
	private LoadingControl loading;
	private HelpPageMode mode = HelpPageMode.All;
	private Texture2D[] pageTextures;
	private int current;
	private bool isLoaded = false;

	public virtual void Awake () {
		se = GetComponent(typeof(SE)) as SE;
		loading = (LoadingControl)GameObject.FindWithTag("Loading").GetComponent(typeof(LoadingControl));
		// Full-screen trans layer under the page, which is a full-screen button.
		screen.size = new Vector2(Screen.width, Screen.height);
		trans.size = new Vector2(Screen.width, Screen.height);
		page.size = new Vector2(Screen.width, Screen.height);
		screen.AddChild(trans);
		screen.AddChild(page);
		page.OnClick(new ActionCallable(onNext));
		screen.Apply();
	}

	public virtual void SetMode (HelpPageMode mode) {
		this.mode = mode;
	}

	/// <summary>
	/// TutorialN is page N alone; All is pages 1 to pageCount.
	/// </summary>
	public virtual IEnumerator LoadTextures () {
		// Same delay as FAQ and Appinfo, so the loading indicator shows first.
		yield return new WaitForSeconds(0.5f);
		var first = mode == HelpPageMode.All ? 1 : (int)mode;
		var lang = Application.systemLanguage == SystemLanguage.Japanese ? "_ja" : "_en";
		pageTextures = new Texture2D[mode == HelpPageMode.All ? pageCount : 1];
		for (var i = 0; i < pageTextures.Length; i++) {
			pageTextures[i] = Resources.Load(textureBasePath + "page" + (first + i) + lang, typeof(Texture2D)) as Texture2D;
		}
		current = 0;
		page.style.normal.background = pageTextures[current];
		isLoaded = true;
		loading.HideLoading();
	}

	public virtual void onNext () {
		se.Button2();
		if (++current < pageTextures.Length) {
			page.style.normal.background = pageTextures[current];
		} else if (mode == HelpPageMode.All) {
			gameManager.EndOfHelp();
		} else {
			gameManager.EndOfTutorial();
		}
	}

	public virtual void OnEnable () {
		loading.StartLoading();
		StartCoroutine(LoadTextures());
	}

	public virtual void OnDisable () {
		isLoaded = false;
		pageTextures = null;
		page.style.normal.background = null;
		Resources.UnloadUnusedAssets();
	}

	public virtual void OnGUI () {
		if (!isLoaded) return;
		GUI.depth = -10;
		screen.draw();
	}
}
