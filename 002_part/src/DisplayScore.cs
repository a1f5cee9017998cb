/*
 * Draws the score as a number over a backdrop texture. UpdateView rebuilds the whole component
 * tree whenever the score changes or the behaviour is enabled.
 */
using UnityEngine;

public class DisplayScore : MonoBehaviour {
	
	public uint score;
	public GUIStyle textStyle;
	public TextureProvider textureProvider;
	public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
	public UITexture back;
	public UITexture scoreStringTex;

	private UINumberTextureFactory numberTextureFactory;
	private UIComponent view = new UIComponent(); 

	public void Awake () {
		DontDestroyOnLoad(this);
		numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Score);
	}

	public void Start () {
		view.size = new Vector2(Screen.width, Screen.height);
		UpdateView();
	}
	
	public void UpdateScore (uint score) {
		this.score = score;
		UpdateView();
	}

	public void UpdateView () {
		// Both view and back are reused between calls, so their children are cleared first;
		// otherwise each update would stack another copy.
		view.ClearChilds();

		float scale = GUIScaleDetector.GetAppropriateScale();
		// Scores of 2147483648 or more turn negative through the int cast and are reset to zero.
		if(unchecked((int)score) < 0) score = 0;
		UIComponent scoreBack = new UIComponent();
		scoreBack.size = back.size;
		scoreBack.pos = new Vector2(-30,0);
		
		UINumberTexture scoreNumTex = numberTextureFactory.Build(score);
		scoreNumTex.snapFrom = SnapPoint.UpperRight;
		scoreNumTex.snapTo = SnapPoint.UpperRight;
		scoreNumTex.scale = new Vector2(0.5f, 0.5f);
		// The number is anchored at the upper right of scoreBack at half size, starting halfway
		// down its height.
		scoreNumTex.pos.y = scoreBack.size.y/2;
		
		scoreBack.AddChild(scoreNumTex);
		back.ClearChilds();
		back.scale = new Vector2(scale * 1.5f, scale * 1.5f);
		back.AddChild(scoreStringTex);
		back.AddChild(scoreBack);
		view.AddChild(back);
		view.Apply();
	}

	public void OnGUI () {
		GUI.depth = 10;
		view.draw();
	}
	
	/**
	 * OnEnable、OnDisableは まずAwakeの後 StartよりまえにOnEnableが呼び出される

	 */
	public void OnEnable () {
		UpdateView();
	}
}
