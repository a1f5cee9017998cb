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
	public virtual void showScoreEffect ( GameObject obj, ushort score ) {
		// Each pop-up is a fresh clone placed 3 units above the target and parented to it, so it
		// follows the target while it animates.
		GameObject clone = (GameObject)GameObject.Instantiate( scoreObj );
		clone.transform.position = obj.transform.position;
		float newY = clone.transform.position.y + 3;
		Vector3 pos = clone.transform.position;
		pos.y = newY;
		clone.transform.position = pos;
		clone.transform.parent = obj.gameObject.transform;
		ScoreEffect setter = (ScoreEffect)clone.GetComponent( typeof(ScoreEffect) ) as ScoreEffect;
		setter.setTexture( score );
		setter.show();
	}



	/**
 	* コンボ時のエフェクトを表示
 	*/
	public virtual void showScoreEffect ( GameObject obj, ushort score, ushort combo ) {
		GameObject clone = (GameObject)GameObject.Instantiate( comboObj );
		clone.transform.position = obj.transform.position;
		float newY = clone.transform.position.y + 3;
		Vector3 pos = clone.transform.position;
		pos.y = newY;
		clone.transform.position = pos;
		clone.transform.parent = obj.gameObject.transform;
		// 例外状態を回避する
  		if (combo > 3){
			combo = 3;
		}
		ScoreComboEffect setter = (ScoreComboEffect)clone.GetComponent( typeof(ScoreComboEffect) ) as ScoreComboEffect;
		setter.setTexture( score, combo );
		setter.show();
	}



	/**
 	* NG時のエフェクトを表示
 	*/
	public virtual void showScoreEffect ( GameObject obj ) {
		// The miss pop-up has no texture to set; only its animation is started.
		GameObject clone = (GameObject)GameObject.Instantiate( ngObj );
		clone.transform.position = obj.transform.position;
		float newY = clone.transform.position.y + 3;
		Vector3 pos = clone.transform.position;
		pos.y = newY;
		clone.transform.position = pos;
		clone.transform.parent = obj.gameObject.transform;
  		ScoreNgEffect setter = (ScoreNgEffect)clone.GetComponent( typeof(ScoreNgEffect) ) as ScoreNgEffect;
		setter.show();
	}



	public virtual void Main () {}
}
