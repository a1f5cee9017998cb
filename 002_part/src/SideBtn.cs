/*
 * Slides a side button along local x, using side as a sign multiplier: side 1 shows at 3.5 and
 * hides at 15, while side -1 mirrors to -3.5 and -15. Show and hide tween, and the Direct versions
 * jump.
 */
using UnityEngine;

[System.Serializable]
public class SideBtn : MonoBehaviour {
	
	public SideBtn(){
		
	}
	
	public virtual void show (int side) {
		
		iTween.MoveTo(gameObject,iTween.Hash("x",side * 3.5f,"islocal",true,
									"time",0.3f,"EaseType","easeOutCubic"));
	}
	
	public virtual void hide(int side){
		iTween.MoveTo(gameObject,iTween.Hash("x",side * 15,"islocal",true,
									"time",0.2f,"EaseType","easeOutCubic"));
	}
	
	public virtual void showDirect	(int side) {
		Vector3 position = gameObject.transform.localPosition;
		position.x = side * 3.5f;
		gameObject.transform.localPosition = position;
	}
	
	public virtual void hideDirect	(int side){
		Vector3 position = gameObject.transform.localPosition;
		position.x = side * 15;
		gameObject.transform.localPosition = position;
	}
	
}
