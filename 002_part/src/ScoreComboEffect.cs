/*
 * Shows a popup made of a combo image, a multiplier image and a score image, then floats it away.
 * Awake collapses the combo and score container to zero width and depth. setTexture picks each
 * image through the lookup methods by score and combo count. show opens the parts, lifts the whole
 * popup for one second and shrinks it in the last 0.1 s. remove then destroys it.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class ScoreComboEffect : MonoBehaviour {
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
	public Texture combo_1;
	public Texture combo_2;
	public Texture combo_3;
	public Texture tx2;
	public Texture tx3;
	public Texture tx4;
	public GameObject combo;
	public GameObject scoreContainer;
	public GameObject multiply;
	public GameObject score;
	private double scale = 1;


 	/**
 	* 初期位置の設定
 	*/
	public virtual void Awake () {
		// Only x and z are zeroed and y is kept, so show grows the parts from nothing by tweening
		// x and z alone.
		combo.transform.localScale = new Vector3(0, combo.transform.localScale.y, combo.transform.localScale.z );
		combo.transform.localScale = new Vector3(combo.transform.localScale.x, combo.transform.localScale.y, 0 );
		scoreContainer.transform.localScale = new Vector3(0, scoreContainer.transform.localScale.y, scoreContainer.transform.localScale.z );
		scoreContainer.transform.localScale = new Vector3(scoreContainer.transform.localScale.x, scoreContainer.transform.localScale.y, 0 );
	}

	/**
 	* スコア画像の取得
 	*/
	public virtual Texture getScore ( ushort score ) {
		Texture img = null;
		// Only the listed scores have images; any other value returns null and leaves the score
		// material without a texture.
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
 	* コンボ数の取得
 	*/
	public virtual Texture getCombo ( ushort combo ) {
		Texture img = null;
		// Only combo counts 1 to 3 have images, and other counts return null. The caller clamps
		// counts above 3.
		switch ( combo ) {
			case 1:
			img = combo_1;
			break;
			case 2:
			img = combo_2;
			break;
			case 3:
			img = combo_3;
			break;
		}
		return img;
	}



	/**
 	* コンボ数表示の取得
 	*/
	public virtual Texture getMultiply ( ushort combo ) {
		Texture img = null;
		// The multiplier image is one step ahead of the count: combo 1 shows tx2 and combo 3 shows
		// tx4.
		switch ( combo ) {
			case 1:
			img = tx2;
			break;
			case 2:
			img = tx3;
			break;
			case 3:
			img = tx4;
			break;
		}
		return img;
	}


	/**
 	* スコアエフェクト画面の画像設定
 	*/
	public virtual void setTexture( ushort scoreCount, ushort comboCount ) {
		combo.renderer.material.mainTexture = getCombo( comboCount );
		multiply.renderer.material.mainTexture = getMultiply ( comboCount );
		score.renderer.material.mainTexture = getScore( scoreCount );

		// Among the mapped scores only 140 exceeds 99. It moves the score image to local x 0.8 and
		// the multiplier image to x -0.9.
		if ( scoreCount > 99 ) {
			score.transform.localPosition = new Vector3(0.8f, score.transform.localPosition.y, score.transform.localPosition.z );
			multiply.transform.localPosition = new Vector3( -0.9f, multiply.transform.localPosition.y, multiply.transform.localPosition.z );
		}
	}



	/**
 	* スコアエフェクトの表示
 	*/
	public virtual void show () {
		// The combo image opens 0.03 s after the score container, which uses the same 0.35 s
		// duration.
		iTween.ScaleTo( combo, new Hash { { "x", 0.293f }, { "z", 0.181f }, { "islocal", true }, { "time", 0.35f }, { "delay", 0.03f }, { "EaseType", "easeOutBack" } });
		iTween.ScaleTo( scoreContainer, new Hash { { "x", 1 }, { "z", 1 }, { "islocal", true }, { "time", 0.35f }, { "EaseType", "easeOutBack" } });
		// The shrink starts at 0.9 s and lasts 0.1 s, so it ends at 1.0 s, together with the
		// one-second rise.
		iTween.ScaleTo( gameObject, new Hash { { "x", 0 }, { "z", 0 }, { "islocal", true }, { "time", 0.1f }, { "delay", 0.9f }, { "EaseType", "easeInCubic" } });
		// The rise targets 0.7 local units above the current height, and its oncomplete destroys
		// the popup.
		iTween.MoveTo( gameObject, new Hash { { "y", gameObject.transform.localPosition.y + 0.7f }, { "islocal", true }, { "time", 1 }, { "EaseType", "easeInSine" }, { "oncomplete", "remove" } });
		// The combo image's target height is computed from the popup root's local y, not from the
		// combo image's own y.
		iTween.MoveTo( combo, new Hash { { "y", gameObject.transform.localPosition.y + 0.7f }, { "islocal", true }, { "time", 0.9f }, { "EaseType", "easeInSine" }, { "oncomplete", "remove" } });
	}



	/**
 	* 破棄
 	*/
	public virtual void remove () {
		// Destroying the root also removes the combo, multiplier and score child objects.
		Destroy( this.gameObject );
	}

	public virtual void Main () {}
}
