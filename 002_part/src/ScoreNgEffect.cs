/*
 * Shows the NG popup on the same timeline as the score popup, but without choosing a texture.
 * Awake collapses it to zero width and depth. show grows it, lifts it 0.7 units over 0.9 s and
 * shrinks it from 0.8 s, then remove destroys it.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class ScoreNgEffect : MonoBehaviour {
	/// <summary>
	/// With 1.5 the popup grows to 0.27 by 0.18 instead of 0.18 by 0.12.
	/// </summary>
	private double scale = 1.5f;



	/**
 	* 初期位置の設定
 	*/
	public virtual void Awake () {
		// Only x and z are zeroed, so show's x and z tweens make it appear from nothing.
		transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z );
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 0 );
	}


	/**
 	* スコアエフェクトの表示
 	*/
	public virtual void show () {
		iTween.ScaleTo( gameObject, new Hash { { "x", 0.18f * scale }, { "z", 0.12f * scale }, { "islocal", true }, { "time", 0.3f }, { "EaseType", "easeOutBack" } });
		iTween.MoveTo( gameObject, new Hash { { "y", gameObject.transform.localPosition.y + 0.7f }, { "islocal", true }, { "time", 0.9f }, { "EaseType", "easeInSine" } });
		iTween.ScaleTo( gameObject, new Hash { { "x", 0 }, { "z", 0 }, { "islocal", true }, { "time", 0.1f }, { "delay", 0.8f }, { "EaseType", "easeInCubic" }, { "oncomplete", "remove" } });
	}



	/**
 	* 破棄
 	*/
	public virtual void remove () {
		Destroy( this.gameObject );
	}



	public virtual void Main () {}
}
