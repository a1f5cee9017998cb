/*
 * Animates a button on press and release, and on release asks GameManager to open the Twitter URL.
 * The pressed scale of 1.8 is 1.2 times the 1.5 resting scale.
 */
using UnityEngine;
using System;

[Serializable]
public class TwitterBtn : ExButton {
	
	private GameManager gameManager;

	public new virtual void Awake(){
		// Fetches GameManager once here and then calls clearBtn on the ExButton base. If no object
		// has that name, this throws.
		gameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager ;
		clearBtn();
	}
		
	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.8f, "y", 1.8f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		// Opens the link only on a normal release; outerUpAction just restores the 1.5 scale.
		gameManager.OpenTwitterURL();
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
