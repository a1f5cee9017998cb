/*
 * Plays a brief bubble flash. Awake collapses it to zero, show grows x and z to 1, and the
 * oncomplete call to hide shrinks it back after a 0.3 s pause. killVisible snaps it to zero at
 * once without a tween.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class SunFukidashi : MonoBehaviour {
	public virtual void Awake () { gameObject.transform.localScale = new Vector3( 0,0,0 ); }



	/**
 	* エフェクトの表示
 	*/
	public virtual void show () {
		iTween.ScaleTo( gameObject, new Hash { { "x", 1 }, { "z", 1 }, { "islocal", true }, { "time", 0.35f }, { "EaseType", "easeOutBack" }, { "oncomplete", "hide" } });
	}



	/**
 	* エフェクトの非表示
 	*/
	public virtual void hide () {
		// The 0.3 s delay keeps the bubble at full size briefly before the 0.4 s shrink.
		iTween.ScaleTo( gameObject, new Hash { { "x", 0 }, { "z", 0 }, { "islocal", true }, { "time", 0.4f }, { "delay", 0.3f }, { "EaseType", "easeInExpo" } });
	}



	/**
 	* エフェクトのスケールを0に変更
 	*/
	public virtual void killVisible () { gameObject.transform.localScale = new Vector3( 0,0,0 ); }



	public virtual void Main () {}
}
