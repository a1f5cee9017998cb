/*
 * Shows a row of character icons built from the array passed to SetNGs, with the ngBack object
 * active only while that row is non-empty. SetNGs rebuilds the component tree on each call and
 * OnGUI draws it. Hide and Show toggle both drawing and the backdrop, and Show brings the backdrop
 * back only if the last SetNGs had entries.
 */
using System;
using UnityEngine;

public class DisplayNGs : MonoBehaviour {
	public GameObject ngBack;
	public TextureProvider textureProvider;
	private UIComponent component;
	private bool ngExists;
	
	public void Awake() {
		component = new UIComponent();
	}
	
	public void Start() {
	}
	
	public void OnGUI() {
		component.draw();
	}
	
	public void SetNGs (UnityScript.Lang.Array ngs) {
		if(component == null) {
			component = new UIComponent();
		}
		component.ClearChilds();
		if(ngs.length <= 0) {
			ngBack.active = false;
			ngExists = false;
			ngBack.active = false;
			return;
		}
		
		ngExists = true;
		ngBack.active = true;
		component.size = new Vector2(Screen.width, Screen.height);
		component.uiScaleMode = UIScaleMode.Absolute;

		float scale = GUIScaleDetector.GetAppropriateScale();
		UIComponent container = new UIComponent();
		container.scale = new Vector2(scale, scale);
		container.pos = new Vector2(30, 200);
		UITexture prev = null;
		// Each element is cast to CharacterType. Icons sit side by side, each starting where the
		// previous one ends, so 64-pixel icons land at x 64, 128 and 192.
		foreach (CharacterType ngType in ngs) {
			UITexture icon = new UITexture();
			Texture texture = textureProvider.GetIconTexture(ngType);
			icon.texture = texture;
			icon.size = new Vector2(texture.width, texture.height);
			if(prev != null) {
				icon.pos = new Vector2(prev.pos.x + prev.size.x, 0);
			} else {
				icon.pos = new Vector2(icon.size.x, 0);
			}
			container.AddChild(icon);
			prev = icon;
		}
		component.AddChild(container);
		component.Apply();
	}
	
	public void Hide () {
		this.enabled = false;
		ngBack.active = false;
	}
	
	public void Show () {
		this.enabled = true;
		if(ngExists)
			ngBack.active = true;
		else
			ngBack.active = false;
	}
}
