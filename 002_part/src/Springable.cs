/*
 * Springs the object's x and y scale back to the size it had at Awake after other code has
 * distorted it. Each frame, Update adds SPRING_CONST times the remaining gap. At 1.5 this
 * overshoots, flipping the gap's sign and halving it: with base 1, x goes 1.2, 0.9, 1.05, 0.975.
 * StartSpring and StopSpring just toggle the component.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;
using Hash = Boo.Lang.Hash;
using Random = UnityEngine.Random;

[System.Serializable]
public class Springable : MonoBehaviour
{

	public Springable ()
	{
		SPRING_CONST = 1.5f;
		END_CONST = 0.0001f;
	}

	public virtual void  Awake ()
	{
		baseScaleX = transform.localScale.x;
		baseScaleY = transform.localScale.y;
	}

	public virtual void  ResetScale ()
	{
		transform.localScale = new Vector3 (baseScaleX, baseScaleY, transform.localScale.z);
	}

	public virtual void  StartSpring ()
	{
		enabled = true;
	}

	public virtual void  StopSpring ()
	{
		enabled = false;
	}

	public virtual void  OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	
	public virtual void  OnGamePlayResumed ()
	{
		gamePaused = false;
	}

	public virtual void  Update ()
	{
		// Paused frames leave the scale where it is, and the oscillation carries on after resume.
		if (gamePaused) {
			return ;
		}
		float deltaX = baseScaleX - transform.localScale.x;
		float deltaY = baseScaleY - transform.localScale.y;
		// Only the size of the x gap decides when to stop; y is forced to base along with x.
		if (Mathf.Abs (deltaX) * SPRING_CONST < END_CONST) {
			// With the defaults, x within about 0.000067 of base snaps both axes to base and
			// disables the component.
			transform.localScale = new Vector3 (baseScaleX, baseScaleY, transform.localScale.z);
			enabled = false;
			return ;
		}
		transform.localScale = new Vector3 (transform.localScale.x + SPRING_CONST * deltaX, transform.localScale.y + SPRING_CONST * deltaY, transform.localScale.z);
	}

	public virtual void  Main ()
	{
		enabled = true;
	}

	public float SPRING_CONST ;

	public float END_CONST;

	public float baseScaleX ;

	public float baseScaleY ;

	public bool gamePaused ;
}
