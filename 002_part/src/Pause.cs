/*
 * Runs the pause overlay: a half-transparent black layer, a centered panel with the stage number
 * and resume, stage select, retry and help buttons, plus a mute toggle. Awake builds the whole
 * tree once; later calls only swap the stage number and the mute button's look. Enabling the
 * component starts a fade-in from the zero alpha that OnDisable left, and GameManager.Pause is
 * called only when that fade completes. Hide starts the fade-out, which asks GameManager to resume
 * and then disables the component. OnGUI applies the fading alpha to GUI.color before drawing.
 */
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour {
	
	public GameManager gameManager;
	public TextureProvider textureProvider;
	public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
	
	private UINumberTextureFactory numberTextureFactory;
	private UIComponent screen;
	/// <summary>
	/// Extra factor on the GUI scale for the centered panel and the mute button; a scale of 1.5
	/// becomes 1.8.
	/// </summary>
	private float GuiScaleOffset = 1.2f;
	
	/// <summary>
	/// Last world and stage passed to SetCurrentStage; both start at 1.
	/// </summary>
	private ushort currentWorld = 1;
	private ushort currentStage = 1;
	
	private UIComponent stageNumber;
	
	public Texture audioTex;
	public Texture noaudioTex;
	public UITextureButton muteButtonPlaceHolder;
	
	private SE se;
	
	public void Awake () {
		se = GetComponent(typeof(SE)) as SE;
		screen = new UIComponent();
	
		UITexture bg = new UITexture();
		Texture texture = textureProvider.GetTexture(TextureIDs.Black50);
		bg.texture = texture;
		bg.uiScaleMode = UIScaleMode.Absolute;
		bg.size = new Vector2(Screen.width,Screen.height);
		screen.AddChild(bg);
		
		UIComponent contents = new UIComponent();
		contents.snapFrom = SnapPoint.Center;
		contents.snapTo = SnapPoint.Center;
		screen.AddChild(contents);
		
		float appropriateScale = GUIScaleDetector.GetAppropriateScale();
		contents.scale.x = appropriateScale * GuiScaleOffset;
		contents.scale.y = appropriateScale * GuiScaleOffset;
		
		Texture dummy = textureProvider.GetTexture(TextureIDs.Dummy);
		// Replaces any button assigned in the inspector. The button is a child of screen, not of
		// the centered contents, so it keeps its 15,45 offset and gets its own copy of the panel
		// scale.
		muteButtonPlaceHolder = new UITextureButton();
		muteButtonPlaceHolder.pos = new Vector2(15,45);
		muteButtonPlaceHolder.textureSizeForSize = true;
		muteButtonPlaceHolder.texture = dummy;
		muteButtonPlaceHolder.scale = new Vector2(appropriateScale * GuiScaleOffset,appropriateScale * GuiScaleOffset);
		// SetMuteButton puts the real texture and click handler over the dummy placeholder.
		SetMuteButton();
		
		screen.AddChild(muteButtonPlaceHolder);
		
		UITexture back = new UITexture();
		texture = textureProvider.GetTexture(ResultTextureIDs.ResultBack);
		back.texture = texture;
		back.snapFrom = SnapPoint.Center;
		back.snapTo = SnapPoint.Center;
		back.size = new Vector2(texture.width,texture.height);
		contents.AddChild(back);
		
		stageNumber = new UIComponent();
		stageNumber.pos = new Vector2(80,38);
		stageNumber.scale.x *= 0.85f;
		stageNumber.scale.y *= 0.85f;

		
		back.AddChild(stageNumber);
		
		UITexture paused = new UITexture();
		paused.texture = textureProvider.GetTexture(ResultTextureIDs.Paused);
		paused.size = new Vector2(paused.texture.width, paused.texture.height);
		paused.snapFrom = SnapPoint.UpperMiddle;
		paused.snapTo = SnapPoint.UpperMiddle;
		paused.pos = new Vector2(0,70);
		back.AddChild(paused);
		
		UITexture nasuImage = new UITexture();
		nasuImage.texture = textureProvider.GetTexture(ResultTextureIDs.NasuImage);
		nasuImage.size = new Vector2(nasuImage.texture.width, nasuImage.texture.height);
		nasuImage.snapFrom = SnapPoint.UpperMiddle;
		nasuImage.snapTo = SnapPoint.UpperMiddle;
		nasuImage.pos = new Vector2(0,110);
		back.AddChild(nasuImage);
		
		UITextureButton next = new UITextureButton();
		texture = textureProvider.GetTexture(ResultTextureIDs.NextButton);
		next.style.normal.background = (Texture2D)texture;
		next.size = new Vector2(texture.width, texture.height);
		next.snapFrom = SnapPoint.UpperMiddle;
		next.snapTo = SnapPoint.UpperMiddle;
		next.pos = new Vector2(0,235);
		// Resume starts GameManager's ResumeGame coroutine; the fade-out here begins only when
		// Hide is called.
		next.onClick = new ActionCallable(this.OnClickResume);
		back.AddChild(next);
		
		UITextureButton stage = new UITextureButton();
		texture = textureProvider.GetTexture(ResultTextureIDs.StageButton);
		stage.style.normal.background = (Texture2D)texture;
		stage.pos = new Vector2(90,425);
		stage.size = new Vector2(texture.width, texture.height);
		stage.onClick = new ActionCallable(this.OnClickMenu);
		back.AddChild(stage);
		
		UITextureButton retry = new UITextureButton();
		texture = textureProvider.GetTexture(ResultTextureIDs.RetryButton);
		retry.style.normal.background = (Texture2D)texture;
		retry.pos = new Vector2(185,425);
		retry.size = new Vector2(texture.width, texture.height);
		retry.onClick = new ActionCallable(this.OnClickRetry);
		back.AddChild(retry);
		
		UITextureButton help = new UITextureButton();
		texture = textureProvider.GetTexture(ResultTextureIDs.HelpButton);
		help.style.normal.background = (Texture2D)texture;
		help.size = new Vector2(texture.width, texture.height);
		help.pos = new Vector2(285,425);
		help.onClick = new ActionCallable(this.OnClickHelp);
		back.AddChild(help);
		
		// SetCurrentStage uses this factory, so it must not be called before Awake.
		numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage);
		
		screen.Apply();
	}
	
	/// <summary>
	/// When not muted, shows the audio icon wired to mute; when muted, shows the no-audio icon
	/// wired to unmute. The handler is replaced on every call.
	/// </summary>
	public void SetMuteButton()
	{
		if(MuteDataService.IsMute() == false)
		{
			muteButtonPlaceHolder.style.normal.background = (Texture2D)audioTex;
			muteButtonPlaceHolder.onClick = new ActionCallable(this.OnMuteButtonClick);	
		}
		else
		{
			muteButtonPlaceHolder.style.normal.background = (Texture2D)noaudioTex;
			muteButtonPlaceHolder.onClick = new ActionCallable(this.OnUnmuteButtonClick);
		}
		muteButtonPlaceHolder.Apply();
	}
	
	public void OnMuteButtonClick()
	{
		se.Button2();
		gameManager.Mute();
		// The state is read again from MuteDataService after the game manager call, so the icon
		// follows the stored state rather than assuming the toggle took effect.
		SetMuteButton();
		screen.Apply();
	}
	public void OnUnmuteButtonClick()
	{
		se.Button2();
		gameManager.Unmute();
		SetMuteButton();
		screen.Apply();
	}

	public void OnClickResume ()
	{
		se.Button2();
		gameManager.StartCoroutine(gameManager.ResumeGame());
	}
	public void OnClickMenu ()
	{
		se.Button2();
		gameManager.StageSelect();
	}	
	public void OnClickRetry ()
	{
		se.Button2();
		gameManager.Retry();
	}
	
	public void OnClickHelp ()
	{
		se.Button2();
		gameManager.ShowPausedHelpPage();
	}
	
	public void OnGUI ()
	{
		GUI.depth = -10;
		Color color = GUI.color;
		// GUI.color's alpha is set from the fade every frame before drawing, so the whole overlay
		// fades together.
		color.a = this.alpha;
		GUI.color = color;
		
		screen.draw();
	}
	
	/// <summary>
	/// show picks the fade direction, changing is true while a fade runs, and alpha holds its
	/// current value.
	/// </summary>
	public bool show = false;
	public bool changing = false;
	public float alpha = 1.0f;
	/// <summary>
	/// alpha is not reset here. OnDisable has already set it to 0, so each showing fades in from
	/// nothing.
	/// </summary>
	public void OnEnable()
	{
		changing = true;
		show = true;
	}
	
	public void OnDisable()
	{
		alpha = 0.0f;
	}

	public void Hide()
	{
		changing = true;
		show = false;
	}

	public void Update()
	{
		if(changing)
		{
			if(show)
				FadeIn();
			else
				FadeOut();
		}
	}
	
	public void FadeIn()
	{
		// At 60 fps, t is 0.0167 times 20, so alpha moves a third of the remaining gap each frame.
		// It reaches 0.96 on the eighth frame and then snaps to 1. Mathf.Lerp clamps t, so at 20
		// fps or slower alpha jumps straight to 1.
		alpha = Mathf.Lerp(alpha, 1.0f, Time.deltaTime * 20);
		
		if(alpha >= 0.95f)
		{
			alpha = 1;
			changing = false;
			
			// The game is paused only once the overlay is fully shown.
			gameManager.Pause();
		}
	}
	
	public void FadeOut()
	{
		// Same rate as FadeIn; once alpha drops to 0.05 or below it snaps to 0.
		alpha = Mathf.Lerp(alpha, 0.0f, Time.deltaTime * 20);

		if(alpha > 0.05f)
		{

		}
		else
		{
			alpha = 0;
			changing = false;
			// The game resumes once, when the fade out completes, as FadeIn pauses once.
			gameManager.StartCoroutine(gameManager.Resume());
			
			// Disabling runs OnDisable, which keeps alpha at 0 for the next fade-in.
			this.enabled = false;
		}
	}
	
	/// <summary>
	/// Stores the stage, then replaces the number component in the panel's stage number slot.
	/// </summary>
	public void SetCurrentStage (ushort currentWorld, ushort currentStage)
	{
		this.currentWorld = currentWorld;
		this.currentStage = currentStage;
		UIComponent stageNumberComponent = UIStageNumberBuilder.Build(this.currentWorld, this.currentStage, numberTextureFactory, textureProvider);
		
		stageNumber.ClearChilds();
		
		stageNumber.AddChild(stageNumberComponent);
		stageNumber.Apply();
	}

	public void Main () {
		
	}

}
