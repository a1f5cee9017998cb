/*
 * Flashes the minus-time texture, snapped to the upper middle of a full-screen content area. Show
 * resets any earlier flash and starts a fade-in, which holds full alpha for 0.8 seconds and then
 * fades out and disables the behaviour. Update drives each fade step from the changing and show
 * flags. OnGUI draws the content at the current alpha and also disables itself once a fade has
 * settled.
 */
using UnityEngine;
using System.Collections;

public class DisplayTimeMinus : MonoBehaviour {
	
	public TextureProvider textureProvider;
	
	public bool show = false;
	public bool changing = false;
	public float alpha = 0;
	public UIComponent content = new UIComponent();	
	
	public float ALPHA_LOWER_THRESH = 0.05f;
	public float ALPHA_UPPER_THRESH = 0.95f;
	
	public void Awake () {
		content.size = new Vector2(Screen.width, Screen.height);
		UIComponent texts = new UIComponent();
		UITexture textback = new UITexture();
		Texture minusTimeTexture = textureProvider.GetMinusTimeTexture();
		textback.texture = minusTimeTexture;
		textback.size = new Vector2(minusTimeTexture.width, minusTimeTexture.height);
		texts.AddChild(textback);
		
		texts.snapFrom = SnapPoint.UpperLeft;
		texts.snapTo = SnapPoint.UpperMiddle;
		texts.pos = new Vector2(textback.size.x/2,10);
		
		float scale = GUIScaleDetector.GetAppropriateScale();
		texts.scale.x = scale;
		texts.scale.y = scale;
		texts.size = textback.size;
		
		content.AddChild(texts);
		content.Apply();
		
		this.enabled = true;
	}
	
	public void OnEnable () {
	}
	
	public void OnDisable () {	
		alpha = 0;
	}
	
	public void Show () {
		Kill();
		changing = true;
		show = true;
		this.enabled = true;
	}
		
	public void Update () {
		if(changing) {
			if(show) {
				StartCoroutine(FadeIn());
			} else {
			  FadeOut();
		  }
		}
	}
	
	public void Kill () {
		// Ends the holds still waiting from an earlier show, so none of them hides this one.
		StopAllCoroutines();
		changing = true;
		show = false;
		alpha = 0;
	}
			
	public void Hide () {
		changing = true;
		show = false;
	}
	
	public IEnumerator FadeIn() {
			// At 60 fps each step covers about a third of the remaining gap, so alpha passes 0.95
			// after eight frames.
			alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 20);
			if(alpha >= ALPHA_UPPER_THRESH) {
				alpha = 1;
				yield return new WaitForSeconds(0.8f);
				// Clearing show makes the next Update call FadeOut, because changing is still
				// true.
				show = false;
			} 
	}
	
	public void FadeOut() {
		// At 60 fps alpha shrinks by about a twelfth per frame, so it takes some 35 frames to drop
		// from 1 to 0.05.
		alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 5);
		if(alpha <=  ALPHA_LOWER_THRESH) {
			alpha = 0;
			show = false;
			changing = false;
			this.enabled = false;
		}
	}

	public void OnGUI () {
		
		if(!changing && alpha <= ALPHA_LOWER_THRESH) {
			alpha = 0;
			this.enabled = false;
		} else if (!changing && alpha >= ALPHA_UPPER_THRESH) {
			alpha = 1;
			this.enabled = false;
		} 
		
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		content.draw();
	}
}
