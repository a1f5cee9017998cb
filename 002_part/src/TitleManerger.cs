/*
 * Runs the title screen's intro. Awake parks the buttons and footer off their final spots and
 * collapses the logo and start button to zero scale. showTitle then waits 0.1 s, fires the sound
 * callback, and tweens every element into place. About 1.4 s later it asks GameManager to provide
 * the daily item.
 */
using UnityEngine;
using System;

[Serializable]
public class TitleManerger : MonoBehaviour {

	public UIStageManerger stageManerger;
	
	public GameObject titleLogo;
	public GameObject startBtn;
	public GameObject soundBtn;
	public GameObject settingBtn;
	public GameObject footer;

	public new virtual void Awake(){
		//ボタン待機位置
		soundBtn.transform.localPosition = new Vector3(soundBtn.transform.localPosition.x,10,soundBtn.transform.localPosition.z);
		settingBtn.transform.localPosition = new Vector3(settingBtn.transform.localPosition.x,8.4f,settingBtn.transform.localPosition.z);
		
		//フッター待機位置
		footer.transform.localPosition = new Vector3(footer.transform.localPosition.x,-12,footer.transform.localPosition.z);
	
		//タイトルロゴ待機サイズ
		titleLogo.transform.localScale = new Vector3(0,titleLogo.transform.localScale.y, titleLogo.transform.localScale.z);
		titleLogo.transform.localScale = new Vector3(titleLogo.transform.localScale.x,titleLogo.transform.localScale.y, 0);
		
		//スタートボタン待機サイズ
		startBtn.transform.localScale = new Vector3(0,startBtn.transform.localScale.y,startBtn.transform.localScale.z);
		startBtn.transform.localScale = new Vector3(startBtn.transform.localScale.x,0,startBtn.transform.localScale.z);
		
		
		// Tells the stage manager the title is not active yet, during Awake, before any showTitle
		// call.
		stageManerger.OnTitleDisabled();
	}
	
	/// <summary>
	/// Holds the callback from showTitle; startMotion calls it, so showTitle must run first.
	/// </summary>
	private Boo.Lang.ICallable callSound;
	
	// Public functions
	public new virtual void showTitle(Boo.Lang.ICallable callSound) {
		this.callSound = callSound;
		// A MoveTo with no target acts only as a 0.1 s timer. iTween calls oncomplete by method
		// name, so renaming startMotion breaks this.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.1f, "oncomplete", "startMotion"));
	}
	

	// iTweenの完了時イベント
	public new virtual void startMotion() {
		callSound.Call(new object[0]);

		// Footer and buttons start together after 0.07 s. The logo follows at 0.5 s and the start
		// button at 0.7 s, giving a staggered entrance.
		iTween.MoveTo(footer, iTween.Hash("y", -4.7f, "islocal", true, "time", 0.6f, "delay", 0.07f,"EaseType", "easeOutExpo"));
		iTween.MoveTo(soundBtn, iTween.Hash("y", 6.3f, "islocal", true, "time", 0.6f, "delay", 0.07f,"EaseType", "easeOutExpo"));
		iTween.MoveTo(settingBtn, iTween.Hash("y", 4.7f, "islocal", true, "time", 0.6f, "delay", 0.07f,"EaseType", "easeOutExpo"));
		iTween.ScaleTo(titleLogo, iTween.Hash("x", 0.75f, "z", 0.5f, "islocal", true, "time", 0.7f, "delay", 0.5f, "EaseType", "easeOutBack"));
		iTween.ScaleTo(startBtn, iTween.Hash("x", 0.8f, "y", 0.8f, "islocal", true, "time", 0.7f, "delay", 0.7f, "EaseType", "easeOutBack"));
		// Another timer-only tween: a 0.7 s delay plus a 0.7 s run calls onAnimationEnded at 1.4
		// s, after the start button's scale-in finishes.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.7f, "delay", 0.7f, "oncomplete", "onAnimationEnded"));
	}
	
	public new virtual void onAnimationEnded() {
		// Finds GameManager by tag, whereas the button classes look it up by object name.
		GameManager gameManager = GameObject.FindWithTag("GameManager").GetComponent(typeof(GameManager)) as GameManager;
		gameManager.ProvideDailyItem();
	}
	
	public new virtual void startAction() => stageManerger.startStage();
}
