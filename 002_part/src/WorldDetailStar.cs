/*
 * Shows one of four star-rating textures on the renderer, chosen by a numeric id from 0 to 3.
 */
using UnityEngine;
using System;

[Serializable]
public class WorldDetailStar : MonoBehaviour {

	public Texture stats1;
	public Texture stats2;
	public Texture stats3;
	public Texture stats4;


	public new virtual void setStats(char id) {
		// The cases are the numeric values 0–3, not the characters '0'–'3'. For example, id 2
		// selects stats3. Any value outside 0–3 leaves the current texture unchanged.
		switch(id){
			case (char)0:
				renderer.material.mainTexture = stats1;
				break;
			case (char)1:
				renderer.material.mainTexture = stats2;
				break;
			case (char)2:
				renderer.material.mainTexture = stats3;
				break;
			case (char)3:
				renderer.material.mainTexture = stats4;
				break;
		}
	}
}
