/*
 * Drives a left-arrow button that scales on press and calls worldManerger.leftAction on release.
 * It can also slide in and out along local x, either tweened or instantly. Stage-select enable and
 * disable events turn it on with setBtn and off with clearBtn.
 */
using UnityEngine;
using System;

[Serializable]
public class LeftBtn : ExButton {
	
	/// <summary>
	/// This is set in the Inspector rather than looked up by name, so it must be assigned or
	/// upAction throws.
	/// </summary>
	public WorldManerger worldManerger;
	
	public new virtual void Awake() => setBtn();
	
	// 指を押した時の処理
	public override void downAction() {
		// Scales x and z, not x and y as the other buttons do. The pressed size of 0.12 is 1.2
		// times the 0.1 rest size.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.12f, "z", 0.12f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.1f, "z", 0.1f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		worldManerger.leftAction();
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.1f, "z", 0.1f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
	
	public override void show() {
		// Shown sits at local x = -3.5 and hidden at x = -15. showDirect and hideDirect must use
		// the same two values, or tweened and instant placement will disagree.
		iTween.MoveTo(gameObject, iTween.Hash("x", -3.5f, "islocal", true, "time", 0.3f, "EaseType", "easeOutCubic"));
	}
	
	public override void hide() {
		iTween.MoveTo(gameObject, iTween.Hash("x", -15, "islocal", true, "time", 0.2f, "EaseType", "easeOutCubic"));
	}
	
	public override void showDirect() {
		// localPosition returns a Vector3 copy, so the changed copy has to be assigned back. Only
		// x changes; y and z are kept.
		var position = gameObject.transform.localPosition;
		position.x = -3.5f;
		gameObject.transform.localPosition = position;
	}
	
	public override void hideDirect() {
		var position = gameObject.transform.localPosition;
		position.x = -15;
		gameObject.transform.localPosition = position;
	}
	
	public override void OnStageSelectDisabled() => clearBtn();
	
	public override void OnStageSelectEnabled() => setBtn();
}
