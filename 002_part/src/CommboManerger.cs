/*
 * Spawns one of three assigned prefab images to match a combo rank given as a number.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class CommboManerger : MonoBehaviour {
	public GameObject nice;
	public GameObject good;
	public GameObject great;



	/**
 	* 識別画像を表示する
 	*/
	public virtual void show ( ushort id ) {
		if (id == 1) {
			UnityEngine.Object.Instantiate( nice );
		} else if (id == 2) {
			UnityEngine.Object.Instantiate( good );
		} else if (id == 3) {
			UnityEngine.Object.Instantiate( great );
		} else {
			UnityEngine.Object.Instantiate( great );
		}
	}



	public virtual void Main () {}
}
