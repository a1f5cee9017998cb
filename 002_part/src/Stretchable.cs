/*
 * Stretches the object taller and thinner while the mouse is dragged upward from where
 * StartStretch captured it. The stretch ends on a sideways drag, a button release, or a height
 * past maxScale times the Awake height. Each ending disables the component, calls its own callback
 * (cancel or over-scale), then calls the disabled callback. Callbacks are set through the three
 * setters and may be null.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;
using Hash = Boo.Lang.Hash;
using Random = UnityEngine.Random;

[System.Serializable]
public class Stretchable : MonoBehaviour
{
    public float baseScaleX;
    public float baseScaleY;
	public float maxScale ;
	public float PULL_OUT_XY_RATE ;
	
	public Stretchable ()
	{
		maxScale = 1.2f;
		PULL_OUT_XY_RATE = 1;
		startPos = Vector3.zero;
		prevPos = Vector3.zero;
		deltaPos = Vector3.zero;
		STRETCH_SPEED = 0.25f;
	}

	public virtual void  Awake ()
	{
		baseScaleX = transform.localScale.x;
		baseScaleY = transform.localScale.y;
	}
	
	public virtual void  OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	
	public virtual void  OnGamePlayResumed ()
	{
		gamePaused = false;
	}

	public virtual void  ResetScale ()
	{
		transform.localScale = new Vector3 (baseScaleX, baseScaleY, transform.localScale.z);
	}
	
	private float diffMag;

    private float STRETCH_SPEED;

    public Vector3 startPos ;

    public Vector3 prevPos ;

    public Vector3 deltaPos ;

    private ICallable overScaleCallback ;

    private ICallable disabledCallback ;

    private ICallable canceledCallback ;

    public virtual void  SetOverScaleCallback (ICallable overScaleCallback)
	{
		this.overScaleCallback = overScaleCallback;
	}

	public virtual void  SetDisabledCallback (ICallable disabledCallback)
	{
		this.disabledCallback = disabledCallback;
	}
	
	public virtual void  SetCanceledCallback (ICallable canceledCallback)
	{
		this.canceledCallback = canceledCallback;
	}

	public virtual void  StartStretch ()
	{
		// Restores the Awake scale and anchors the start and previous positions at the current
		// mouse with zero delta, so the first frame adds no stretch.
		ResetScale ();
		startPos = prevPos = Input.mousePosition;
		deltaPos = Vector3.zero;
		enabled = true;

	}

	public virtual void  StopStretch ()
	{
		enabled = false;
	}

	public bool gamePaused;

	public virtual void  Update ()
	{
		Vector3 pos = Input.mousePosition;
		double newScaleY=0;
		double newScaleX=0;
        float pullDistance = Mathf.Sqrt (Mathf.Pow (pos.y - startPos.y, 2) + Mathf.Pow (pos.x - startPos.x, 2));
        // Sideways cancel needs three things: the horizontal offset from start (times
        // PULL_OUT_XY_RATE) exceeds the vertical one, it is over 10 pixels, and the pointer is
        // under 2 pixels above start. For example, start (100,100) and mouse (115,101) cancels.
        if (Mathf.Abs(pos.x - startPos.x) * PULL_OUT_XY_RATE > Mathf.Abs(pos.y - startPos.y) && Mathf.Abs(pos.x-startPos.x)>10 && pos.y-startPos.y<2) {
			pullDistance = 0;
			enabled = false;
			if (canceledCallback != null) {
				canceledCallback.Call (new object[0]);
			}
			if (disabledCallback != null) {
				disabledCallback.Call (new object[0]);
			}
		} else if (pos.y - startPos.y > 0) {
			// Uses last frame's movement in deltaPos, not the offset from start, and moves y and x
			// by equal, opposite amounts: deltaPos.y 8 gives y +2 and x -2. Moving down while
			// still above start shrinks the height back.
			newScaleY = transform.localScale.y + deltaPos.y * STRETCH_SPEED;
			newScaleX = transform.localScale.x - deltaPos.y * STRETCH_SPEED;
			// Height is capped at 30 and width floored at 6, in local scale units.
			if (newScaleY > 30) {
				transform.localScale = new Vector3 (transform.localScale.x, 30, transform.localScale.z);
			} else {
				transform.localScale = new Vector3 (transform.localScale.x, (float)newScaleY, transform.localScale.z);
			}
			if (newScaleX < 6) {
				transform.localScale = new Vector3 (6, transform.localScale.y, transform.localScale.z);
			} else {
				transform.localScale = new Vector3 ((float)newScaleX, transform.localScale.y, transform.localScale.z);
			}
		}

		// A release reports cancel too, so callers cannot tell it from a sideways cancel; a release
		// in the frame of a sideways cancel is not reported again.
		if (enabled && Input.GetMouseButtonUp (0)) {
			pullDistance = 0;
			enabled = false;
			if (canceledCallback != null) {
				canceledCallback.Call (new object[0]);
			}
			if (disabledCallback != null) {
				disabledCallback.Call (new object[0]);
			}
		}
		// newScaleY stays 0 outside the upward branch, so the over-stretch check only applies on
		// frames that stretched; it uses the unclamped newScaleY.
		if (newScaleY > maxScale * baseScaleY) {
			// With maxScale 1.2 and base height 20, a computed height past 24 ends the stretch.
			// This check doesn't test enabled, so a frame that both releases and over-stretches
			// runs cancel, over-scale, and the disabled callback twice.
			pullDistance = 0;
			enabled = false;
			if (overScaleCallback != null) {
				overScaleCallback.Call (new object[0]);
			}
			if (disabledCallback != null) {
				disabledCallback.Call (new object[0]);
			}
		}
	
		// Updated last, so the next frame stretches by this frame's mouse movement.
		deltaPos = pos - prevPos;
		prevPos = pos;

	}

	public virtual void  Main ()
	{
		enabled = false;
	}


}
