/*
 * Positions and scales the sun for a day count and switches its bubbles and effect on and off.
 * Counts below 10 lower the sun step by step and play a growing pop. Counts of 10 or more hold it
 * at a fixed height and size. The count, with negative values clamped to 0, is also passed to
 * NumberContainer. hide turns everything off at once, while showEffect and showNgEffect swap which
 * bubble is visible.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class Sun : MonoBehaviour {
	public SunFukidashi timeHuki;
	public SunFukidashi ngHuki;
	public SunEffect effect;
	public NumberContainer number;



	/**
 	* 日付の更新
 	*/
	public virtual void setTime ( short count ) {
		if ( count < 10 ) {
			if ( count < 0 ) {
				count = 0;
			}
			countEffect( (ushort)count );
			Vector3 pos = transform.localPosition;
			// Each step below 10 lowers the sun by 0.2. For example, count 4 gives 7.5 - 6 * 0.2 =
			// 6.3, and count 0 gives 5.5.
			pos.y = 7.5f - ( 10 - count ) * 0.2f;
			transform.localPosition = pos;
		} else {
			Vector3 pos = transform.localPosition;
			pos.y = 7.5f;
			transform.localPosition = pos;
			// Restores the base scale of 0.27 that countEffect grows from.
			gameObject.transform.localScale = new Vector3(0.27f,0.27f,0.27f);
		}
		// Negative counts reach here as 0 because of the clamp above.
		number.setTime( (ushort)count );
	}



	/**
 	* カウントダウン時の太陽のスケールを調整する
 	*/
	private void countEffect ( ushort count ) {
		// Snapping to zero first makes the sun pop in again on every countdown update.
		gameObject.transform.localScale = new Vector3( 0,0,0 );
		// A lower count gives a bigger sun, e.g. count 0 adds 11 * 0.024 = 0.264 to reach about
		// 0.534.
		double growth = ( 11 - count ) * 0.024f;
		iTween.ScaleTo( gameObject, new Hash { { "x", 0.27f + growth }, { "y", 0.27f + growth }, { "z", 0.27f + growth }, { "islocal", true }, { "time", 0.4f }, { "EaseType", "easeOutBack" } });
		
	}



	/**
 	* 太陽を表示する
 	*/
	public virtual void show () { renderer.enabled = true; }


	/**
 	* 太陽を非表示にする
 	*/
	public virtual void hide () {
		// Hiding snaps the effect, number and both bubbles to invisible at once instead of
		// tweening them.
		renderer.enabled = false;
		effect.killVisible();
		number.killVisible();
		timeHuki.killVisible();
		ngHuki.killVisible();
	}

	/**
 	* デットライン画像の表示
 	*/
	public virtual void showEffect () {
		effect.show();
		timeHuki.show();
		// The time bubble and the NG bubble are shown one at a time; showNgEffect does the
		// reverse.
		ngHuki.hide();
	}

	/**
 	* NG画像の表示
 	*/
	public virtual void showNgEffect () {
		timeHuki.hide();
		ngHuki.show();
	}



	public virtual void Main () {}
}
