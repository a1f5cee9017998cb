/*
 * Shows or hides the object by switching its renderer on or off.
 */
using System;

using UnityEngine;


[System.Serializable]
public class Visiblity : MonoBehaviour
{
	public Visiblity(){}
	
	public virtual void BeInvisible ()
	{
		renderer.enabled = false;
	}

	public virtual void BeVisible ()
	{
		renderer.enabled = true;
	}

	public virtual void Main (){}
}
