/*
 * Animates a button on press and release, and on release asks UIStageManerger to start the stage.
 * Pressing grows it to 0.96, which is 1.2 times its 0.8 rest size.
 */
using UnityEngine;
using System;

[Serializable]
public class TitleBtn : ExButton {
	
	private UIStageManerger uiManerger;

	public new virtual void Awake(){
		uiManerger = GameObject.Find("UIStageManerger").GetComponent(typeof(UIStageManerger)) as UIStageManerger ;
		clearBtn();
	}
		
	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.96f, "y", 0.96f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		// 0.8 is also the size TitleManerger scales its startBtn to at the end of its intro
		// animation.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		// Runs only on a normal release; outerUpAction just restores the 0.8 scale.
		uiManerger.startStage();
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
