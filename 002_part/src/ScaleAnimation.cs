/*
 * Pops an object in from zero scale with a hop-and-squash sequence of iTween tweens, and shrinks
 * it away again, running registered callbacks when each sequence ends. Awake stores the authored
 * local scale as the target and hides the object at zero. The tweens report completion by method
 * name to ScaleUpComplete, ScaleDownComplete and delaySmoke, which call the stored ICallable lists
 * or the smoke callback with no arguments.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;
using Hash = Boo.Lang.Hash;
using Random = UnityEngine.Random;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class ScaleAnimation : MonoBehaviour
{

	public ScaleAnimation ()
	{
		timeForAnimation = 0.1f;
		_baseScale = Vector3.zero;
		postScaleDowns = new Array ();
		postScaleUps = new Array ();
	}

	public virtual void  Awake ()
	{
		enabled = false;
		timeElapsed = 0;
		// The authored scale becomes the target of every scale-up tween, so Awake has to run
		// before ScaleUp.
		_baseScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}

	public virtual void  OnGamePlayPaused ()
	{
		iTween.Pause (gameObject);
	}
	
	public virtual void  OnGamePlayResumed ()
	{
		iTween.Resume (gameObject);
	}

	public virtual void  ScaleUp ()
	{
		// Stopping first drops any running scale-up or scale-down, so the new tweens don't fight
		// over the same transform.
		iTween.Stop (gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash (
			"x",
			_baseScale.x,
			"y",
			_baseScale.y,
			"islocal",
			true,
			"time",
			0.3f,
			"EaseType",
			"easeOutCubic"
		));
		// Local-space timeline: from 0 to 0.3 s it grows to base x/y and rises to y 1.5. From 0.3
		// to 0.6 s it drops to y -0.2. From 0.55 to 0.7 s it squashes y to 80% of base (base 2
		// gives 1.6). From 0.7 to 0.85 s it restores y, then calls ScaleUpComplete.
		iTween.MoveTo (gameObject, iTween.Hash (
			"y",
			1.5f,
			"islocal",
			true,
			"time",
			0.3f,
			"EaseType",
			"easeOutCubic"
		));
		iTween.MoveTo (gameObject, iTween.Hash (
			"y",
			- 0.2f,
			"islocal",
			true,
			"time",
			0.3f,
			"delay",
			0.3f,
			"EaseType",
			"easeInCubic"
		));
		iTween.ScaleTo (gameObject, iTween.Hash (
			"y",
			_baseScale.y * 0.8f,
			"islocal",
			true,
			"time",
			0.15f,
			"delay",
			0.55f,
			"EaseType",
			"easeInOutSine"
		));
		iTween.ScaleTo (gameObject, iTween.Hash (
			"y",
			_baseScale.y,
			"islocal",
			true,
			"time",
			0.15f,
			"delay",
			0.7f,
			"EaseType",
			"easeInOutSine",
			"oncomplete",
			"ScaleUpComplete"
		));
	}
	
	/// <summary>
	/// Runs the registered callbacks in the order they were added; they stay registered, so each
	/// later scale-up runs them again.
	/// </summary>
	public virtual void  ScaleUpComplete ()
	{
		if (postScaleUps != null) {
			foreach (ICallable function in postScaleUps) {
				function.Call (new object[0]);
			}
		}
	}
	
	/// <summary>
	/// Single-tween alternative to ScaleUp: it grows to base over 0.6 s with an overshoot ease and
	/// no hop, ending in the same ScaleUpComplete.
	/// </summary>
	public virtual void  VegeScaleUp ()
	{
		iTween.Stop (gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash (
			"x",
			_baseScale.x,
			"y",
			_baseScale.y,
			"islocal",
			true,
			"time",
			0.6f,
			"EaseType",
			"easeOutBack",
			"oncomplete",
			"ScaleUpComplete"
		));
	}
	
	public virtual void  ScaleDown (ICallable smokePlay)
	{
		iTween.Stop (gameObject);
		// Stored because delaySmoke runs later, from a tween completion, and needs it then.
		this.smokePlay = smokePlay;
		iTween.MoveTo (gameObject, iTween.Hash (
			"y",
			- 0.2f,
			"islocal",
			true,
			"time",
			0.3f,
			"EaseType",
			"easeInCubic"
		));
		iTween.ScaleTo (gameObject, iTween.Hash (
			"x",
			0,
			"y",
			0,
			"islocal",
			true,
			"time",
			0.4f,
			"EaseType",
			"easeInBack",
			"oncomplete",
			"ScaleDownComplete"
		));
		// This tween carries only a time and a completion handler, so it acts as a 0.25 s timer
		// that starts the smoke before the 0.4 s shrink finishes.
		iTween.MoveTo (gameObject, iTween.Hash (
			"time",
			0.25f,
			"oncomplete",
			"delaySmoke"
		));
	}

	private ICallable smokePlay;
	public virtual void  delaySmoke ()
	{
		smokePlay.Call (new object[0]);
	}
	
	public virtual void  ScaleDownComplete ()
	{
		if (postScaleDowns != null) {
			foreach (ICallable function in postScaleDowns) {
				function.Call (new object[0]);
			}
		}
	}
	
	public virtual void  AddPostScaleUp (ICallable func)
	{
		postScaleUps.Add (func);
	}
	
	public virtual void  AddPostScaleDown (ICallable func)
	{
		postScaleDowns.Add (func);
	}
	
	/// <summary>
	/// Only the scale-down list has a clear method here.
	/// </summary>
	public virtual void  ClearPostScaleDowns ()
	{
		postScaleDowns.Clear ();
	}

	public float timeForAnimation ;

	public float timeElapsed ;

	public Vector3 _baseScale ;

	private Array postScaleDowns;

	private Array postScaleUps;

	public bool gamePaused;

	public virtual void  Main ()
	{
	}


}
