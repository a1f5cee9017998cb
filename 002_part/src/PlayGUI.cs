/*
 * Draws the in-play HUD, built once in Awake as a tree under a centered root. Grow and time item
 * buttons with amount badges sit at the upper right; pause and star buttons sit at the lower left.
 * Taps go straight to GameManager methods, with a sound effect added for pause and star.
 * UpdateGrowItemAmount and UpdateTimeItemAmount replace a badge's number and shrink it to fit.
 * OnGamePlayPaused and OnGamePlayResumed toggle a flag that stops OnGUI from drawing anything
 * while the game is paused.
 */
using UnityEngine;

[System.Serializable]
public class PlayGUI : MonoBehaviour {
	/// <summary>
	/// Set and cleared only by the pause callbacks; while it is true, OnGUI draws nothing.
	/// </summary>
	private bool gamePaused = false;
	
	public GameManager gameManager;
	public TextureProvider textureProvider;
	public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
	
	private UINumberTextureFactory numberTextureFactory;
	
	private UIComponent growItemAmount;
	private UIComponent timeItemAmount;
	
	private UIComponent playGUI;
	
	/// <summary>
	/// Extra factor for the item buttons; pause and star take a further 1.2. A GUI scale of 2 gives
	/// 3 and 3.6.
	/// </summary>
	private float buttonScaleFactor = 1.5f;
	
	private SE se;
	
	/// <summary>
	/// gameManager must be assigned before this runs. The grow and time buttons bind delegates to
	/// its methods, and C# refuses an instance-method delegate on a null target.
	/// </summary>
	public void Awake () {
		se = (SE)GetComponent(typeof(SE));
		transform.Translate(0,0,-100);
		
		// Each button's texture is set to this dummy, while the visible image comes from its style
		// backgrounds.
		Texture dummy = textureProvider.GetTexture(TextureIDs.Dummy);

		playGUI = new UIComponent();
	
		UIComponent root = new UIComponent();
		root.snapFrom = SnapPoint.Center;
		root.snapTo = SnapPoint.Center;
		root.uiScaleMode = UIScaleMode.Absolute;
		playGUI.AddChild(root);
		
		float uniformScale = GUIScaleDetector.GetAppropriateScale();
		
		UIComponent backScreen = new UIComponent();
		backScreen.pos = new Vector2(10,0);
		Texture backScreenTex = textureProvider.GetTexture(TextureIDs.MissionBack);
		backScreen.size = new Vector2(backScreenTex.width, backScreenTex.height);
		backScreen.scale.x = uniformScale;
		backScreen.scale.y = uniformScale;
		root.AddChild(backScreen);
		
		UITextureButton growButton = new UITextureButton();
		Texture growButtonDefaultTex = textureProvider.GetTexture(TextureIDs.GrowButton);
		growButton.size = new Vector2(growButtonDefaultTex.width, growButtonDefaultTex.height);
		growButton.style.normal.background = (Texture2D)growButtonDefaultTex;
		Texture growButtonPressedTex = textureProvider.GetTexture(TextureIDs.GrowButtonPressed);
		growButton.style.active.background = (Texture2D)growButtonPressedTex;
		growButton.snapFrom = SnapPoint.UpperRight;
		growButton.snapTo = SnapPoint.UpperRight;
		growButton.pos = new Vector2(-15,15);
		// The grow and time buttons call GameManager directly with no sound effect, unlike pause
		// and star.
		growButton.onClick = new ActionCallable(this.gameManager.ForceEvolveToAdultTop);
		growButton.scale.x = uniformScale * buttonScaleFactor;
		growButton.scale.y = uniformScale * buttonScaleFactor;
		growButton.texture = dummy;
		root.AddChild(growButton);
		
		growItemAmount = new UITexture();
		Texture itemAmountBgTexture = textureProvider.GetTexture(TextureIDs.ItemAmountBack);
		growItemAmount.snapFrom = SnapPoint.LowerRight;
		growItemAmount.snapTo = SnapPoint.LowerRight;
		growItemAmount.texture = itemAmountBgTexture;
		growItemAmount.size = new Vector2(itemAmountBgTexture.width, itemAmountBgTexture.height);
		// The badge snaps to the button's lower right corner at 0.6 scale.
		growItemAmount.scale = new Vector2(0.6f,0.6f);
		growButton.AddChild(growItemAmount);
		
		UITextureButton timeButton = new UITextureButton();
		Texture timeButtonDefaultTex = textureProvider.GetTexture(TextureIDs.TimeButton);
		timeButton.size = new Vector2(timeButtonDefaultTex.width, timeButtonDefaultTex.height);
		timeButton.style.normal.background = (Texture2D)timeButtonDefaultTex;
		Texture timeButtonPressedTex = textureProvider.GetTexture(TextureIDs.TimeButtonPressed);
		timeButton.style.active.background = (Texture2D)timeButtonPressedTex;
		timeButton.snapFrom = SnapPoint.UpperRight;
		timeButton.snapTo = SnapPoint.UpperRight;
		timeButton.pos = new Vector2(-15,120);
		timeButton.onClick = new ActionCallable(this.gameManager.AddCount);
		timeButton.scale.x = uniformScale * buttonScaleFactor;
		timeButton.scale.y = uniformScale * buttonScaleFactor;
		timeButton.texture = dummy;
		root.AddChild(timeButton);
		
		timeItemAmount = new UITexture();
		// The same badge texture is fetched again for the time button's own badge.
		itemAmountBgTexture = textureProvider.GetTexture(TextureIDs.ItemAmountBack);
		timeItemAmount.snapFrom = SnapPoint.LowerRight;
		timeItemAmount.snapTo = SnapPoint.LowerRight;
		timeItemAmount.texture = itemAmountBgTexture;
		timeItemAmount.size = new Vector2(itemAmountBgTexture.width, itemAmountBgTexture.height);
		timeItemAmount.scale = new Vector2(0.6f,0.6f);
		timeButton.AddChild(timeItemAmount);		
		
		UITextureButton pauseButton = new UITextureButton();
		Texture pauseButtonTex = textureProvider.GetTexture(TextureIDs.PauseButton);
		pauseButton.snapFrom = SnapPoint.LowerLeft;
		pauseButton.snapTo = SnapPoint.LowerLeft;
		pauseButton.pos = new Vector2(15,-15);
		pauseButton.size = new Vector2(pauseButtonTex.width, pauseButtonTex.height);
		
		pauseButton.style.normal.background = (Texture2D)pauseButtonTex;
		pauseButton.onClick = new ActionCallable(this.OnPauseButtonClick);
		pauseButton.scale = new Vector2(uniformScale * buttonScaleFactor * 1.2f,uniformScale * buttonScaleFactor * 1.2f);
		pauseButton.texture = dummy;
		root.AddChild(pauseButton);
		
		UITextureButton starButton = new UITextureButton();
		Texture starButtonTex = textureProvider.GetTexture(TextureIDs.StarButton);
		starButton.snapFrom = SnapPoint.LowerLeft;
		starButton.snapTo = SnapPoint.LowerLeft;
		int starButtonDistance = 10;
		starButton.size = new Vector2(starButtonTex.width, starButtonTex.height);
		// Offset by the pause texture's unscaled width plus 10; a 64-wide texture puts the star at
		// x 89.
		starButton.pos = new Vector2(15 + pauseButton.size.x + starButtonDistance,-15);
		starButton.style.normal.background = (Texture2D)starButtonTex;
		starButton.onClick = new ActionCallable(this.OnStarButtonClick);
		starButton.scale = new Vector2(uniformScale * buttonScaleFactor * 1.2f,uniformScale * buttonScaleFactor * 1.2f);
		starButton.texture = dummy;
		root.AddChild(starButton);
		
		// Both Update methods use this factory, so they need Awake to have run.
		numberTextureFactory = numberTextureFactoryBuilder.Build(NumberTextureIDs.ItemAmount, textureProvider);
		
		playGUI.Apply();
	}
	
	public void OnPauseButtonClick()
	{
		se.Button2();
		gameManager.PauseGame();
	}
	public void OnStarButtonClick()
	{
		se.Button2();
		gameManager.ShowScoreSheet();
	}
	
	/// <summary>
	/// Old digits are cleared first, so each call leaves one number in the badge.
	/// </summary>
	public void UpdateGrowItemAmount(uint amount)
	{
		growItemAmount.ClearChilds();
		UIComponent amountComponent = numberTextureFactory.Build(amount);

		amountComponent.snapFrom = SnapPoint.Center;
		amountComponent.snapTo = SnapPoint.Center;
		
		// Numbers wider than the badge are scaled down evenly to its width. A 100-wide badge and a
		// 150-wide number give a rate of about 0.67; narrower numbers keep their own scale.
		if(growItemAmount.size.x < amountComponent.size.x)
		{
			float rate = growItemAmount.size.x / amountComponent.size.x;
			amountComponent.scale = new Vector2(rate,rate);	
		}
		growItemAmount.AddChild(amountComponent);
		growItemAmount.Apply();
	}
	
	/// <summary>
	/// Works like UpdateGrowItemAmount for the time badge; setting scale before snap gives the same
	/// result.
	/// </summary>
	public void UpdateTimeItemAmount(uint amount)
	{
		timeItemAmount.ClearChilds();
		UIComponent amountComponent = numberTextureFactory.Build(amount);
		
		
		if(timeItemAmount.size.x < amountComponent.size.x)
		{
			float rate = timeItemAmount.size.x / amountComponent.size.x;
			amountComponent.scale = new Vector2(rate,rate);	
		}
		
		
		amountComponent.snapFrom = SnapPoint.Center;
		amountComponent.snapTo = SnapPoint.Center;
		
		timeItemAmount.AddChild(amountComponent);
		timeItemAmount.Apply();
	}
	
	public void OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	public void OnGamePlayResumed ()
	{
		gamePaused = false;
	}
	
	public void OnGUI ()
	{
		if(!gamePaused)
		{
			// Depth 10 puts the HUD behind the overlays, which use -10 and -30.
			GUI.depth = 10;
			playGUI.draw();
		}
	}
	
	public void Main () {
	}
}
