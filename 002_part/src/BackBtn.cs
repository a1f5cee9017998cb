/*
 * Animates a button on press and release, and on release asks the scene's UIStageManerger to run
 * backAction. Pressing grows it to 1.8, which is 1.2 times its 1.5 resting scale.
 */
using UnityEngine;
using System;

[Serializable]
public class BackBtn : ExButton {

	private UIStageManerger uiManerger;
	
	public new virtual void Awake(){
		// GameObject.Find matches the object name exactly. If no object is named UIStageManerger,
		// the GetComponent call throws.
		uiManerger = GameObject.Find("UIStageManerger").GetComponent(typeof(UIStageManerger)) as UIStageManerger ;
		setBtn();
	}
		
	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.8f, "y", 1.8f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		// The back action runs only on a normal release, after the shrink tween has started.
		// outerUpAction restores the size without calling it.
		uiManerger.backAction();
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
