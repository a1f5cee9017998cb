/*
 * Animates a button on press and release and asks GameManager to show the Twitter settings. Unlike
 * the other buttons here, the action fires when the finger goes down, not when it is released.
 */
using UnityEngine;
using System;

[Serializable]
public class SettingBtn : ExButton {
	
	private GameManager gameManager;
	
	/// <summary>
	/// Uses Start instead of Awake, and calls setBtn before the GameManager lookup.
	/// </summary>
	public new virtual void Start(){
		setBtn();
		gameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager ;
	}
		
	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.8f, "y", 1.8f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
		
		// Runs on every press, even if the finger then leaves and outerUpAction fires instead of
		// upAction.
		gameManager.ShowTwitterSettings();
	}

	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
