/*
 * Swaps the renderer's texture between two logo images chosen by a small numeric id.
 */
using UnityEngine;
using System;

[Serializable]
public class TitleLogo : MonoBehaviour {

	public Texture logoJP;
	public Texture logoEN;
	
	/// <summary>
	/// Compares against the numeric values 1 and 2, not the characters '1' and '2'. Any other id
	/// leaves the texture unchanged.
	/// </summary>
	public new virtual void setLogo(char id) {
		if(id == 1) renderer.material.mainTexture = logoJP;
		if(id == 2) renderer.material.mainTexture = logoEN;
	}
}
