/*
 * Drives the next-world arrow. Pressing grows it, releasing inside shrinks it back and advances
 * the world manager, and releasing outside only shrinks it. It slides between local x 3.5 when
 * shown and 15 when hidden, either tweened or instantly.
 */
using UnityEngine;

[System.Serializable]
public class RightBtn : ExButton {
	
	public WorldManerger worldManerger;
	
	public override void Awake () {
		setBtn();
	}
	
	public override void downAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.12f,"z",0.12f,"islocal",true,
									"time",0.2f,"EaseType","easeOutBack"));
	}
	
	public override void upAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.1f,"z",0.1f,"islocal",true,
									"time",0.1f,"EaseType","easeoutSine"));
		// Advancing runs after the shrink tween starts, so the arrow resets even when rightAction
		// then hides it at the last world.
		worldManerger.rightAction();
	}
	
	public override void outerUpAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.1f,"z",0.1f,"islocal",true,
									"time",0.1f,"EaseType","easeoutSine"));
	}
	
	public override void show(){
		iTween.MoveTo(gameObject,iTween.Hash("x",3.5f,"islocal",true,
									"time",0.3f,"EaseType","easeOutCubic"));
	}
	
	public override void hide(){
		iTween.MoveTo(gameObject,iTween.Hash("x",15,"islocal",true,
									"time",0.2f,"EaseType","easeOutCubic"));
	}
	
	public override void showDirect(){
		Vector3 position = gameObject.transform.localPosition;
		position.x = 3.5f;
		gameObject.transform.localPosition = position;
	}
	
	public override void hideDirect(){
		Vector3 position = gameObject.transform.localPosition;
		position.x = 15;
		gameObject.transform.localPosition = position;
	}
	
	/// <summary>
	/// Disabling stage select clears the button through the base class, and enabling sets it up
	/// again.
	/// </summary>
	public override void OnStageSelectDisabled()
	{
	    clearBtn();
	}
	
	public override void OnStageSelectEnabled()
	{
	    setBtn();
	}

}
