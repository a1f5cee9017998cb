/*
 * Shows the bonus picture for a cleared world as a single centred button over a full-screen
 * backdrop. Enabling pauses the game and synchronously loads every bonus texture from the stage
 * data paths. The view is rebuilt whenever the world changes, but only once textures exist.
 * Clicking the picture moves on to the next world, or to stage select after the last one.
 * Disabling releases the textures.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClearedBonus : MonoBehaviour {
	public GameManager gameManager;
	
	public Texture[] textures;
		
	public TextureProvider textureProvider;
	
	private UIComponent screen;
	
	public UITexture trans;
	
	private UIComponent contents;
	private ushort currentWorld = 0;
	private UIComponent componentToAddButton;
	
	private bool loadCompleted = false;
	
	private void OnClickNext()
	{
		// World numbers are 1-based: with 8 worlds, world 7 leads to world 8, while world 8
		// returns to stage select.
		if(currentWorld < StageDataProvider.GetWorldSize()){
			gameManager.WorldSelectDirect((uint)(currentWorld + 1));
		} else {
			gameManager.StageSelect();
		}
	}
	
	public virtual void SetCurrentWorld(ushort world)
	{
	    currentWorld= world;
	    UpdateView();
	}
	
	
	public virtual void Awake () {
		// On the first Awake no textures are loaded yet, so this returns without building
		// anything.
		UpdateView();
	}
	
	public virtual void OnEnable () {
		gameManager.Pause();
		LoadTextures();
		UpdateView();
	}
	
	public virtual void OnDisable() {
		UnloadTextures();
	}
	
	public virtual void OnGUI () {
		if (!loadCompleted) return;
		GUI.depth = -10;
		screen.draw();
	}
	
	public virtual void LoadTextures () {
	
		var loaded = new List<Texture>();
		foreach( string path in StageDataProvider.worldClearedBonusTexturePathes )
		{
			Texture2D bonusTex = (Texture2D)Resources.Load(path,typeof(Texture2D));
			loaded.Add(bonusTex);
		}
		textures = loaded.ToArray();
		loadCompleted = true;
	}
	
	public virtual void UnloadTextures()
	{
		for (ushort ii = 0 ; ii < textures.Length ; ii++) textures[ii] = null;
		Resources.UnloadUnusedAssets();
		loadCompleted = false;
	}
	
	public virtual void UpdateView () {
		if (!loadCompleted) return;
		screen = new UIComponent();
		
	trans.size = new Vector2(Screen.width, Screen.height);
	screen.AddChild(trans);
		
		contents = new UIComponent();
		contents.snapFrom = contents.snapTo = SnapPoint.Center;
		screen.AddChild(contents);
		
		
		var button = new UITextureButton();
		var textureIndex = 0;
		// Picks the image for currentWorld counted from 1, and falls back to index 0 when out of
		// range. For example, world 3 uses textures[2], while world 0 gives -1 and uses
		// textures[0].
		if (currentWorld - 1 < textures.Length && currentWorld - 1 >= 0) textureIndex = currentWorld - 1;
		var bonusTexture = textures[textureIndex];
		var dummyTexture = textureProvider.GetTexture(TextureIDs.Dummy);
		
		button.texture = dummyTexture;
		button.style.normal.background = bonusTexture as Texture2D;
		button.snapFrom = SnapPoint.Center;
		button.snapTo = SnapPoint.Center;
		button.size = new Vector2(bonusTexture.width,bonusTexture.height);
		button.OnClick(new ActionCallable(OnClickNext));
		
		contents.AddChild(button);
		
		var scale = GUIScaleDetector.GetAppropriateScale();
		contents.scale = new Vector2(scale *1.7f,scale *1.7f);
		contents.Apply();
	}
}
