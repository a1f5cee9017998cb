/*
 * Shows a single-image score popup that grows, rises and destroys itself. Awake collapses it to
 * zero width and depth. setTexture picks the image for the score, and show runs the grow, the 0.9
 * s rise and a late 0.1 s shrink. The shrink's oncomplete calls remove.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class ScoreEffect : MonoBehaviour {
	public Texture t10;
	public Texture t12;
	public Texture t16;
	public Texture t20;
	public Texture t40;
	public Texture t45;
	public Texture t50;
	public Texture t55;
	public Texture t60;
	public Texture t65;
	public Texture t140;
	private double scale = 1;



	/**
 	* 初期位置の設定
 	*/
	public virtual void Awake () {
		// Only x and z are zeroed and y is kept, so the tweens in show grow the popup from
		// nothing.
		transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z );
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 0 );
	}



	/**
 	* スコア画像の取得
 	*/
	public virtual Texture getScore ( ushort score ) {
		Texture img = null;
		// Scores without a listed image return null, leaving the material without a texture.
		switch ( score ) {
			case 10:
			img = t10;
			break;
			case 12:
			img = t12;
			break;
			case 16:
			img = t16;
			break;
			case 20:
			img = t20;
			break;
			case 40:
			img = t40;
			break;
			case 45:
			img = t45;
			break;
			case 50:
			img = t50;
			break;
			case 55:
			img = t55;
			break;
			case 60:
			img = t60;
			break;
			case 65:
			img = t65;
			break;
			case 140:
			img = t140;
			break;
		}
		return img;
	}



	/**
 	* スコアエフェクト画面の画像設定
 	*/
	public virtual void setTexture( ushort score ) {
		renderer.material.mainTexture = getScore( score );
	}


	/**
 	* スコアエフェクトの表示
 	*/
	public virtual void show () {
		// The target size is 0.18 by 0.12 times scale, which is 1 here.
		iTween.ScaleTo( gameObject, new Hash { { "x", 0.18f * scale }, { "z", 0.12f * scale }, { "islocal", true }, { "time", 0.3f }, { "EaseType", "easeOutBack" } });
		iTween.MoveTo( gameObject, new Hash { { "y", gameObject.transform.localPosition.y + 0.7f }, { "islocal", true }, { "time", 0.9f }, { "EaseType", "easeInSine" } });
		// The shrink runs from 0.8 s to 0.9 s, ending as the rise ends, and then destroys the
		// object.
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
