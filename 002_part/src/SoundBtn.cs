/*
 * Toggles mute from a button and keeps its bg texture in step: off while muted, on otherwise. On
 * release the button reads MuteDataService.IsMute, calls GameManager.Mute or Unmute, and swaps the
 * texture. Pressing grows it to 1.8 from a 1.5 rest size.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundBtn : ExButton {

	public GameObject bg;
	
	private GameManager gameManager;

	public Texture on;
	public Texture off;

	public new virtual void Start(){
		gameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager ;
		// The starting texture comes from the saved mute state rather than from a field, so the
		// icon matches that state at scene start.
		if(MuteDataService.IsMute()){
			bg.renderer.material.mainTexture = off;
		}else{
			bg.renderer.material.mainTexture = on;
		}		
	}

	public new virtual void setSound(){
	
		// The branch is chosen from the state before the toggle. For example, if IsMute is false,
		// it mutes and shows the off texture.
		if(!MuteDataService.IsMute()){
		
			gameManager.Mute();
			bg.renderer.material.mainTexture = off;
		
		}else{
		
			gameManager.Unmute();
			bg.renderer.material.mainTexture = on;
		
		}		
		
	}


	public override void downAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.8f, "y", 1.8f, "islocal", true, "time", 0.2f, "EaseType", "easeOutBack"));
	}
	
	// 指を離したときの処理
	public override void upAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
		
		// The toggle runs only on a normal release, not in outerUpAction.
		setSound();
		
	}
	
	public override void outerUpAction() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "islocal", true, "time", 0.1f, "EaseType", "easeoutSine"));
	}
}
