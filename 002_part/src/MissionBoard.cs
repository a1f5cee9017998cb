/*
 * Shows a stage's mission board: a stage number, mission text, a quota list, an optional row of
 * character icons, and start and back buttons over a full-screen layer. Awake finds the
 * GameManager by tag and calls Init, which sizes the fixed parts and wires both buttons to a sound
 * effect and a GameManager call. SetCurrentStage, SetQuotas and SetNGs each replace one part's
 * children. The last two then call Build, which refills the whole tree and stacks the parts
 * vertically. OnGUI draws only that tree.
 */
using UnityEngine;

[System.Serializable]
public class MissionBoard : MonoBehaviour
{
	public TextureProvider textureProvider;
	public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
	public UIQuotaComponentBuilder quotaComponentBuilder;
	
	/// <summary>
	/// Created on the first SetQuotas call and reused after that.
	/// </summary>
	private UIQuotaComponent quotaComponent;
	private UINumberTextureFactory numberTextureFactory;	
	/// <summary>
	/// Root of everything OnGUI draws. It is private and is refilled from scratch on each Build.
	/// </summary>
	private UIComponent contents = new UIComponent();
	
	public UIComponent stageNumber = new UIComponent();
	public UITexture trans = new UITexture();
	public UIComponent inner = new UIComponent();
	public UITextureButton backButton = new UITextureButton();
	public UITexture missionStrTex = new UITexture();
	public UITexture missions = new UITexture();
	public UIComponent quotaComponentContainer = new UIComponent();
	public UITexture ngsBackTexture;
	public UIComponent ngs = new UIComponent();
	public UITextureButton start = new UITextureButton();
	
	private GameManager _gameManager;
	private SE se;
	
	/// <summary>
	/// Needs an SE component on the same object and a GameManager-tagged object in the scene. Init
	/// must run before SetCurrentStage, which uses the number factory that Init builds.
	/// </summary>
	public void Awake () {
		se = (SE)GetComponent(typeof(SE));
		GameObject gameManagerObject = GameObject.FindWithTag("GameManager");
		_gameManager = (GameManager)gameManagerObject.GetComponent (typeof(GameManager));
		Init();
	}
	
	// Use this for initialization
	public void Start () {

	}


	public void OnStartClicked ()
	{
		se.Button1();
		_gameManager.OnStartClicked();
	}
	public void OnBackClicked ()
	{
		se.Button2();
		_gameManager.StageSelect();
	}
	
	/// <summary>
	/// Multiplies stageNumber's current scale, so a second call would shrink it again. backButton
	/// ends at guiScale times 1.5, for example 3 for a scale of 2.
	/// </summary>
	public void Init()
	{
		numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage);
		float guiScale = GUIScaleDetector.GetAppropriateScale();
		trans.size = new Vector2(Screen.width,Screen.height);
		
		inner.scale = new Vector2(guiScale, guiScale);
		
		stageNumber.scale.x *= 0.85f;
		stageNumber.scale.y *= 0.85f;
		
		missions.Apply();
		// Places the NG row directly below missions; Build repeats this stacking for start.
		ngs.pos.y = missions.pos.y + missions.size.y;
		ngsBackTexture.Apply();
		start.OnClick(new ActionCallable(this.OnStartClicked));
		
		backButton.scale = new Vector2(guiScale,guiScale);
		backButton.scale.x *= 1.5f;
		backButton.scale.y *= 1.5f;
		backButton.OnClick(new ActionCallable(this.OnBackClicked));
	}
	
	public void Build(){
		
		float guiScale = GUIScaleDetector.GetAppropriateScale();

		
		missions.ClearChilds();
		missions.AddChild(stageNumber);
		missions.AddChild(missionStrTex);
		missions.AddChild(quotaComponentContainer);
		
		inner.ClearChilds();
		inner.AddChild(missions);
		inner.AddChild(ngs);
		inner.AddChild(start);
		// Start sits 30 units under missions and is pushed down by the NG row's height when there
		// is one. Missions at y 0 and 200 tall, with an 84-tall row, give 314.
		start.pos.y = missions.pos.y + missions.size.y + 30;
		ngs.Apply();	
		if(ngs.size.y > 0)
			start.pos.y += ngs.size.y;
		
		// inner is as tall as its three parts stacked and as wide as missions. The 30-unit gap is
		// not counted in the height.
		inner.size.y = missions.size.y + ngs.size.y + start.size.y;
		inner.size.x = missions.size.x;
		
		contents.ClearChilds();	
		contents.size = new Vector2(Screen.width, Screen.height);
		contents.AddChild(trans);
		contents.AddChild(inner);
		contents.AddChild(backButton);
		contents.Apply();
	}
	
	public void OnGUI ()
	{
		// A lower GUI.depth draws on top, so this -10 sits above PlayGUI's 10 and below the -30 of
		// Quit and ScoreSheet.
		GUI.depth = -10;
		contents.draw();
	}
	
	public void SetCurrentStage (ushort currentWorld, ushort currentStage)
	{
		UIComponent stageNumberComponent = UIStageNumberBuilder.Build(currentWorld, currentStage, numberTextureFactory, textureProvider);
		stageNumber.ClearChilds();
		stageNumber.AddChild(stageNumberComponent);
		stageNumber.Apply();
	}
	
	public void SetQuotas (UnityScript.Lang.Array quotas)
	{
		// Built once and reused, so later calls only refresh its quotas.
		if(quotaComponent == null)
			quotaComponent = quotaComponentBuilder.Build();
	
		quotaComponent.SetQuotas(quotas);
		quotaComponentContainer.ClearChilds();
		quotaComponentContainer.size = quotaComponent.size;
		
		quotaComponentContainer.AddChild(quotaComponent);
		Build();
	}
	
	public void SetNGs (UnityScript.Lang.Array ngsarr)
	{
		float guiScale = GUIScaleDetector.GetAppropriateScale();
	
		ngs.ClearChilds();
		
		// The row and its backing texture are both emptied first, so repeated calls replace the
		// icons instead of adding to them.
		ngsBackTexture.ClearChilds();
		// With no entries the row collapses to zero size. Build reads that size to leave the row
		// out of start's position and inner's height.
		if(ngsarr.length <= 0)
		{
			ngs.size = Vector2.zero;
			Build();
			return;
		}
	
		UIComponent avatarContainer = new UIComponent();
		avatarContainer.pos = new Vector2(40,20);
		UITexture prevAvatarTex = null;
		// Each element of the untyped array is cast to CharacterType as the loop reads it.
		foreach(CharacterType character in ngsarr)
		{
			UITexture avatarTex = new UITexture();
			
			Texture tex = textureProvider.GetIconTexture(character);
			
			avatarTex.texture = tex;
			avatarTex.size = new Vector2(tex.width, tex.height);
			// Each icon is offset by its own width past the previous icon's position. With 32 pixel
			// icons: 32, then 64, then 96.
			if(prevAvatarTex != null)
				avatarTex.pos = new Vector2(avatarTex.size.x+prevAvatarTex.pos.x,0);
			else
				avatarTex.pos = new Vector2(avatarTex.size.x,0);
				
			avatarContainer.AddChild(avatarTex);
			
			prevAvatarTex = avatarTex;
		}
		// The whole icon row is scaled by 2 at once rather than icon by icon.
		avatarContainer.scale = new Vector2(2,2);
		
		// The row takes the backing texture's size, not the icons' extent.
		ngs.size = ngsBackTexture.size;
		ngs.AddChild(ngsBackTexture);
		ngsBackTexture.AddChild(avatarContainer);
		
		ngs.Apply();
		
		Build();
	}

	public void Main () {
		
	}
}
