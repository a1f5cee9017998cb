/*
 * Spawns score popups over a target object, and the overload picks the kind: score only, score
 * with combo, or no arguments for NG. Each overload clones the assigned prefab and places it 3
 * world units above the target. It then parents the clone to the target so it follows it, sets its
 * images where needed and calls show. The popups destroy themselves once their animation ends.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class ScoreViewManerger : MonoBehaviour {
	public GameObject scoreObj;
	public GameObject comboObj;
	public GameObject ngObj;



	/**
 	* 通常のエフェクトを表示
 	*/
	public virtual void showScoreEffect ( GameObject target, ushort score ) {
		GameObject clone = (GameObject)GameObject.Instantiate( scoreObj );
		clone.transform.position = target.transform.position;
		Vector3 pos = clone.transform.position;
		// The offset is applied in world space before parenting, and setting the parent keeps that
		// world position.
		pos.y = pos.y + 3;
		clone.transform.position = pos;
		clone.transform.parent = target.transform;
		ScoreEffect effect = clone.GetComponent( typeof(ScoreEffect) ) as ScoreEffect;
		effect.setTexture( score );
		effect.show();
	}



	/**
 	* コンボ時のエフェクトを表示
 	*/
	public virtual void showScoreEffect ( GameObject target, ushort score, ushort combo ) {
		GameObject clone = (GameObject)GameObject.Instantiate( comboObj );
		clone.transform.position = target.transform.position;
		Vector3 pos = clone.transform.position;
		pos.y = pos.y + 3;
		clone.transform.position = pos;
		clone.transform.parent = target.transform;
		// 例外状態を回避する
  		if (combo > 3){
			combo = 3;
		}
		ScoreComboEffect effect = clone.GetComponent( typeof(ScoreComboEffect) ) as ScoreComboEffect;
		effect.setTexture( score, combo );
		effect.show();
	}



	/**
 	* NG時のエフェクトを表示
 	*/
	public virtual void showScoreEffect ( GameObject target ) {
		GameObject clone = (GameObject)GameObject.Instantiate( ngObj );
		clone.transform.position = target.transform.position;
		Vector3 pos = clone.transform.position;
		pos.y = pos.y + 3;
		clone.transform.position = pos;
		clone.transform.parent = target.transform;
  		ScoreNgEffect effect = clone.GetComponent( typeof(ScoreNgEffect) ) as ScoreNgEffect;
		effect.show();
	}



	public virtual void Main () {}
}
