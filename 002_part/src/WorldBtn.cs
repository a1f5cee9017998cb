/*
 * Represents one world's button in the world strip. It starts locked on Awake, and unLock and
 * @lock toggle both the button setup and the background texture. Re-enabling stage select restores
 * only unlocked buttons. Releasing a press opens the stage detail screen, but only for the world
 * that is currently centred.
 */
using UnityEngine;

[System.Serializable]
public class WorldBtn : ExButton {
	
	public Texture bgTexture;
	public Texture lockTexture;
	public GameObject bgObj;
	
	private WorldManerger worldManerger;
	public int wordID = 0;
	
	private UIStageManerger uiManerger;
	
	private bool unlocked;
	
	public override void Awake () {
		@lock();
		uiManerger = GameObject.Find("UIStageManerger").GetComponent(typeof(UIStageManerger)) as UIStageManerger;
	}
	
	public virtual void SetWorldManerger (WorldManerger manager) {
		worldManerger = manager;
	}
	
	public virtual void @lock () {
		unlocked = false;
		clearBtn();
		if(bgObj) bgObj.renderer.material.mainTexture = lockTexture;
	}
	
	public virtual void unLock () {
		unlocked = true;
		setBtn();
		if(bgObj) bgObj.renderer.material.mainTexture = bgTexture;
	}
	
	public override void OnStageSelectDisabled()
	{
	    clearBtn();
	}
	
	public override void OnStageSelectEnabled()
	{
	    if(unlocked) setBtn();
	}
	
	public override void downAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.32f,"y",1.32f,"islocal",true,
									"time",0.2f,"EaseType","easeOutBack"));
	}
	
	public override void upAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"islocal",true,
									"time",0.1f,"EaseType","easeoutSine"));
		// wordID is 0-based and worlds are 1-based, so button 2 opens details only while world 3
		// is current. SetWorldManerger must have run first.
		if(wordID + 1 == worldManerger.getCurrentWorld()) uiManerger.setStage("detail");
	}
	
	public override void outerUpAction(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"islocal",true,
									"time",0.1f,"EaseType","easeoutSine"));
	}
	
}
