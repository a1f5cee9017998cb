/*
 * Pops a rainbow up and then sinks it away. Awake flattens the rainbow and hides its renderer. In
 * show, iTween's oncomplete callbacks, called by method name, chain show into hide and hide into
 * killVisible.
 */
using UnityEngine;

[System.Serializable]
public class Rainbow : MonoBehaviour {
	private float scaleX;
	private float scaleZ;
	public Rainbow (){
		scaleX = 0.9f;
		scaleZ = 1.0f;
	}
	
	public virtual void  Awake(){	
		Vector3 scale = transform.localScale;
		scale.x = 0;
		scale.z = 0;
		transform.localScale = scale;
		renderer.enabled = false;
	}

	public virtual void  show(){
		renderer.enabled = true;
		iTween.MoveTo(gameObject, iTween.Hash("y", -2.5f, "time", 0.6f, "EaseType", "easeOutBack"));
		// The rainbow grows to scaleX by scaleZ, which the constructor sets to 0.9 by 1.0, while
		// it rises to y -2.5.
		iTween.ScaleTo(gameObject, iTween.Hash("x", scaleX, "z", scaleZ, "time", 0.6f, "EaseType", "easeOutBack", "oncomplete", "hide"));
	}
	
	public virtual void  hide(){
		iTween.MoveTo(gameObject, iTween.Hash("y", -7, "time", 0.55f, "delay", 0.25f, "EaseType", "easeInCubic"));
		// After holding for 0.25 s, the rainbow shrinks back to zero width and depth while it
		// drops to y -7.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "z", 0, "time", 0.55f, "delay", 0.25f, "EaseType", "easeInCubic", "oncomplete", "killVisible"));
	}
	
	public virtual  void killVisible (){
	  renderer.enabled = false;
	}
 }
