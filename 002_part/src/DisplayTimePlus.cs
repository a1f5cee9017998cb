/*
 * Flashes the plus-time texture, snapped to the upper middle of a full-screen content area. Show
 * clears any earlier flash and starts a fade-in that Update drives frame by frame. After full
 * alpha has held for 1.2 seconds, Hide starts the fade-out. The fade-out only clears the flags,
 * and OnGUI disables the behaviour once alpha has settled near zero.
 */
using UnityEngine;
using System.Collections;

public class DisplayTimePlus : MonoBehaviour {
	
	public TextureProvider textureProvider;
	
	public bool show = false;
	public bool changing = false;
	public float alpha = 0;
	public UIComponent content = new UIComponent();	
	
	public float ALPHA_LOWER_THRESH = 0.05f;
	public float ALPHA_UPPER_THRESH = 0.95f;
	
	public void Awake () {
		UITexture backgroundImage = new UITexture();
		Texture plusTimeTexture = textureProvider.GetPlusTimeTexture();
		backgroundImage.texture = plusTimeTexture;
		backgroundImage.size = new Vector2(plusTimeTexture.width, plusTimeTexture.height);

		float scale = GUIScaleDetector.GetAppropriateScale();
		
		UIComponent background = new UIComponent();
		background.AddChild(backgroundImage);
		background.uiScaleMode = UIScaleMode.Absolute;
		background.snapFrom = SnapPoint.UpperLeft;
		background.snapTo = SnapPoint.UpperMiddle;
		background.pos = new Vector2(backgroundImage.size.x/2,10);
		background.scale.x = scale;
		background.scale.y = scale;
		background.size = backgroundImage.size;
		content.size = new Vector2(Screen.width, Screen.height);
		
		content.AddChild(background);
		content.Apply();
		
		this.enabled = true;
	}
	
	public void Show () {
		// Kill zeroes alpha first, so a repeated Show restarts the fade from fully transparent.
		Kill();
		changing = true;
		show = true;
		this.enabled = true;
	}
	
	public void OnEnable () {
		
	}
	
	public void OnDisable () {	
		alpha = 0;
	}
	
	public void Hide () {
		changing = true;
		show = false;
	}
	
	public void Kill () {
		// Ends the holds still waiting from an earlier show, so none of them hides this one.
		StopAllCoroutines();
		changing = true;
		show = false;
		alpha = 0;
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

	
	public IEnumerator FadeIn() {
			alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 20);
			if(alpha >= ALPHA_UPPER_THRESH) {
				alpha = 1;
				yield return new WaitForSeconds(1.2f);
				// Hide leaves changing set, so Update moves straight on to FadeOut.
				Hide();
			} 
	}
	
	public void FadeOut() {
		alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 5);
		if(alpha <=  ALPHA_LOWER_THRESH) {
			alpha = 0;
			show = false;
			// The behaviour stays enabled here. The next OnGUI sees changing false with alpha at
			// zero and disables it, which also runs OnDisable.
			changing = false;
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
