/*
 * Animates a button on press and release, and on release asks GameManager to open the app info.
 * The pressed scale of 2.04 is 1.2 times the 1.7 resting scale.
 */
using UnityEngine;
using System;

[Serializable]
public class InfoBtn : ExButton {
	
	private GameManager gameManager;

	public new virtual void Awake(){
		gameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager ;
		// Unlike BackBtn, this Awake calls clearBtn instead of setBtn on the ExButton base.
		clearBtn();
	}
		
	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 2.04f, "y", 2.04f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.7f, "y", 1.7f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		// The app info opens only on a normal release; outerUpAction only shrinks the button back
		// to 1.7.
		gameManager.OpenAppinfo();
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.7f, "y", 1.7f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
