/*
 * Turns the object by a quarter turn with an eased animation, one request at a time. Play accepts
 * a direction only while idle and enables the component. The next Update turns that direction into
 * a local axis, and later frames step the angle along a 0 to 90 degree curve. ForceEnd snaps to
 * exactly 90 degrees and stores the result as the base for the next turn. It also tells
 * PlayerStatusManager to go idle and calls an optional callback. Pausing freezes Update, so the
 * elapsed time stops growing.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class PlanetAnimationController : MonoBehaviour {
	/// <summary>
	/// Sets the turn's duration in seconds. Awake builds the curve's end time from it, and
	/// NextFrame uses it as the stop threshold.
	/// </summary>
	public float animationLength = 0.1f;

	private AnimationCurve curve;
	private static Vector3 leftTopWorldAxis = Vector3.forward;
	private static Vector3 rightTopWorldAxis = -Vector3.right;
	private static Vector3 leftRightWorldAxis = -Vector3.up;
	private Vector3 rotationAxis = Vector3.up;
	/// <summary>
	/// Holds the orientation at the start of the current turn; each turn's angle is multiplied onto
	/// it.
	/// </summary>
	private Quaternion currentRotation = Quaternion.identity;
	private RotationState rotationState = RotationState.Idle;
	private PlanetAnimationState animationState = PlanetAnimationState.Idle;
	private PlayerStatusManager playerStatus;
	private bool gamePaused;
	private ICallable animationEndedCallback;
	private float deltaTimeSum;



	public virtual void Awake () {
		// The curve maps 0..animationLength seconds to 0..90 degrees, easing in and out. It is
		// built once, so changing animationLength later moves only the stop threshold.
		curve = AnimationCurve.EaseInOut(0, 0, animationLength, 90);
		playerStatus = GameObject.Find( "/PlayerStatus" ).GetComponent( typeof(PlayerStatusManager) ) as PlayerStatusManager;
	}

	public virtual void OnGamePlayPaused () { gamePaused = true; }
	public virtual void OnGamePlayResumed () { gamePaused = false; }
	/// <summary>
	/// Only the stored base is cleared; transform.rotation stays as it is until the next animated
	/// frame applies the base.
	/// </summary>
	public virtual void ResetState () { currentRotation = Quaternion.identity; }



	public virtual void Update () {
		if ( gamePaused ) {
			return;
		}
		if ( animationState == PlanetAnimationState.Detecting ) {
			switch ( rotationState ) {
				case RotationState.LeftTop:
				// The fixed world axis is converted into the object's local frame because the
				// angle is multiplied on the right of currentRotation. Each paired state uses the
				// negated axis to turn the opposite way.
				rotationAxis = transform.InverseTransformDirection(leftTopWorldAxis);
				break;
				case RotationState.TopLeft:
				rotationAxis = transform.InverseTransformDirection(-leftTopWorldAxis);
				break;
				case RotationState.RightTop:
				rotationAxis = transform.InverseTransformDirection(rightTopWorldAxis);
				break;
				case RotationState.TopRight:
				rotationAxis = transform.InverseTransformDirection(-rightTopWorldAxis);
				break;
				case RotationState.LeftRight:
				rotationAxis = transform.InverseTransformDirection(leftRightWorldAxis);
				break;
				case RotationState.RightLeft:
				rotationAxis = transform.InverseTransformDirection(-leftRightWorldAxis);
				break;
			}
			// Detecting lasts a single Update: the axis is chosen once, then playback starts in
			// that same frame.
			animationState = PlanetAnimationState.Playing;
			NextFrame();
		} else {
			if ( animationState == PlanetAnimationState.Playing ) {
				NextFrame();
			}
		}
	}



	public virtual void Play ( RotationState rotationState ) {
		// Requests made during a turn are dropped rather than queued.
		if ( animationState == PlanetAnimationState.Idle ) {
			deltaTimeSum = 0;
			this.rotationState = rotationState;
			animationState = PlanetAnimationState.Detecting;
			enabled = true;
		}
	}



	private void NextFrame () {
		deltaTimeSum += Time.deltaTime;
		transform.rotation = currentRotation * Quaternion.AngleAxis( curve.Evaluate( deltaTimeSum ) , rotationAxis );
		// The turn ends on the first frame where elapsed time passes animationLength. For example,
		// with 0.1 s and frames of about 0.0167 s, that happens around the seventh frame.
		if ( !(deltaTimeSum <= animationLength) ) {
			ForceEnd();
		}
	}



	/**
 	* Stops the running animation and snaps the rotation to its end.
 	* This method will call the animation ended callback.
 	*/
	public virtual void ForceEnd () {
		// Calls while Idle or Detecting do nothing, so a ForceEnd right after Play, before the
		// next Update, is ignored.
		if ( animationState == PlanetAnimationState.Playing ) {
			enabled = false;
			playerStatus.BeIdle();

			// Snapping to exactly 90 degrees removes the overshoot of the last frame's elapsed
			// time, so successive turns stay whole quarter turns.
			transform.rotation = currentRotation * Quaternion.AngleAxis( 90, rotationAxis );
			currentRotation = transform.rotation;

			rotationState = RotationState.Idle;
			animationState = PlanetAnimationState.Idle;
			deltaTimeSum = 0;
			
			if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(animationEndedCallback, null) ) {
				return;
			}
			// The state is already reset to Idle, so the callback can start another turn with
			// Play.
			animationEndedCallback.Call(new object[0]);
		}
	}



	public virtual void SetAnimationEndedCallback ( ICallable onAnimationEnded ) { animationEndedCallback = onAnimationEnded; }
	public virtual void RemoveAnimationEndedCallback () { animationEndedCallback = null; }



	public virtual void Main () { enabled = false; }
}
