/*
 * Plays a short pop-in and pop-out for a spawned image. Awake switches its material to an unlit
 * transparent shader. Start grows it to a local scale of 0.32 while it rises to local y 16.5, and
 * iTween's oncomplete then calls hide.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class Commbo : MonoBehaviour {
	public virtual void Awake () { renderer.material.shader = Shader.Find( "Unlit/Transparent" ); }



	public virtual void Start () {
		iTween.ScaleTo( gameObject, new Hash { { "x", 0.32f }, { "y", 0.32f }, { "z", 0.32f }, { "islocal", true }, { "time", 0.4f }, { "EaseType", "easeOutBack" }, { "oncomplete", "hide" } });
		iTween.MoveTo( gameObject, new Hash { { "y", 16.5f }, { "islocal", true }, { "time", 0.4f }, { "EaseType", "easeOutBack" } });
	}

	public virtual void hide () {
		// The 0.25 s delay holds the image at full size before the 0.4 s shrink and drop to y 14,
		// and this tween's oncomplete then destroys the object.
		iTween.ScaleTo( gameObject, new Hash { { "x", 0 }, { "y", 0 }, { "z", 0 }, { "islocal", true }, { "time", 0.4f }, { "EaseType", "easeInExpo" }, { "delay", 0.25f }, { "oncomplete", "remove" } });
		iTween.MoveTo( gameObject, new Hash { { "y", 14 }, { "islocal", true }, { "time", 0.4f }, { "EaseType", "easeInExpo" }, { "delay", 0.25f } });
	}

	public virtual void remove () { Destroy(gameObject); }



	public virtual void Main () {}
}
