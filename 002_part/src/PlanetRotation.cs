/*
 * Turns a drag on this collider into one cube rotation. Mouse drags are tracked by enabling the
 * component and summing per-frame movement in Update; touch drags are summed in the touch
 * callbacks. Once the sum passes ROTATION_DETECT_THRESHOLD, the displacement from the drag start
 * is classified as a swipe direction according to colliderPosition. That direction is then mapped
 * to a RotationState animation with a sound, or the player is set back to idle.
 */
using UnityEngine;


/// <summary>
/// タッチの移動量からキューブ回転
/// </summary>
[System.Serializable]
public class PlanetRotation : TouchDetector
{
	/// <summary>
	/// 回転を検出する移動量
	/// </summary>	
  	public float ROTATION_DETECT_THRESHOLD = 10f;
	
	/// <summary>
	/// スワイプ選択時 X軸の移動量とY軸の移動量の比率
	/// </summary>
	public float PULL_OUT_XY_RATE = 1;
	
	
	/// <summary>
	/// 引き出し時 上下左右回転か、手前上回転かを決める距離
	/// </summary>
	public float PULLOUT_ROTATE_DECIDE_MAGNITUDE = 3f;

	public RotationColliderPosition colliderPosition;
	
	private PlanetCore planetCore;
	private PlanetAnimationController planetAnimationController;
	public PlayerStatusManager playerStatus;
	private SE se;
	private Vector3 beginPos = Vector3.zero;
	private Vector3 prevPos = Vector3.zero;
	private Vector3 deltaPos = Vector3.zero;
	private Vector2 beginTouch = Vector2.zero;
	private float sumMoved;
	private float sumTouchMoved;
	public AudioSource rotateSound;
	
	public override void Awake(){
		// Starts disabled, so Update does no drag tracking until OnMouseDown turns it on.
		enabled=false;
		base.Awake();
		se = GetComponent(typeof(SE)) as SE;
		var planetCoreObject = GameObject.FindWithTag ("PlanetCore");
		this.planetCore = planetCoreObject.GetComponent(typeof(PlanetCore)) as PlanetCore;
		this.planetAnimationController = planetCoreObject.GetComponent(typeof(PlanetAnimationController)) as PlanetAnimationController;
	}

	public virtual void OnMouseDown(){
		if(!detectionEnabled)return;
		// A press made while picking is ignored. Otherwise the drag start is recorded and the
		// accumulators are cleared before Update begins summing.
		if(!playerStatus.IsPicking()){
			beginPos = prevPos = Input.mousePosition;
			deltaPos = Vector3.zero;
			sumMoved = 0;
			enabled=true;				
		}
	}
	public override void OnTouchBegan(){
		beginTouch = touch.position;
		sumTouchMoved = 0;
	}
	public override void OnTouchMoved(){
		if(playerStatus.IsPicking())return;
		sumTouchMoved  += touch.deltaPosition.magnitude; 
		// beginTouch is not reset, so a continued drag fires again after another threshold's worth
		// of movement, still measured from the original touch point.
		if( sumTouchMoved> ROTATION_DETECT_THRESHOLD)StartRotationByTouch(touch.position-beginTouch);				
	}
	public override void OnTouchEnded(){
	}

	public virtual void Update(){
		// A press taken while paused is let go on release, so it cannot turn the planet later.
		if(gamePaused){ if(Input.GetMouseButtonUp(0))enabled=false; return; }
		// deltaPos still holds the previous frame's movement here because it is refreshed below,
		// so each frame adds the movement of the frame before.
		sumMoved += deltaPos.magnitude;
		if( sumMoved > ROTATION_DETECT_THRESHOLD)StartRotation();
		if(Input.GetMouseButtonUp(0))enabled=false;
		deltaPos = Input.mousePosition - prevPos;
		prevPos = Input.mousePosition;
	}
	private void StartRotationByTouch (Vector2 diff)
	{	
		if(gamePaused)return;
		sumTouchMoved = 0;
		RotateCube(diff.x, diff.y);
	}

	private void StartRotation () 
	{	
		sumMoved = 0;
		// Disabling ends mouse tracking until the next press, so one drag triggers at most one
		// rotation.
		enabled=false;
		
		// The direction comes from total displacement since the press, while the threshold was
		// measured on path length.
		var x = Input.mousePosition.x - beginPos.x;
		var y = Input.mousePosition.y - beginPos.y;

		RotateCube(x, y);
  	}
  	
  	private void RotateCube (float x, float y) {  		
		// Faces are enabled before the animation so their CubePlane state tracks the turn.
		planetCore.EnableAllPlanes ();
		playerStatus.BeRotating();
		
		var direction = SwipeDirectionForLower.NotMoved;
		switch (this.colliderPosition) {
			case RotationColliderPosition.LowerLeft:
				direction = GetSwipeDirectionForLower(x,y);
				// For example, a lower-left drag of (-5, -20) is Lower and plays TopLeft.
				if (direction == SwipeDirectionForLower.Lower) { se.Rotate (); planetAnimationController.Play (RotationState.TopLeft);  }				
				else if (direction == SwipeDirectionForLower.Upper) { se.Rotate (); planetAnimationController.Play (RotationState.LeftTop);  }				
				else if (direction == SwipeDirectionForLower.Left) { se.Rotate (); planetAnimationController.Play (RotationState.RightLeft);  }				
				else if (direction == SwipeDirectionForLower.Right) { se.Rotate (); planetAnimationController.Play (RotationState.LeftRight);  }
				else playerStatus.BeIdle();
				break;
			case RotationColliderPosition.LowerRight:
				direction = GetSwipeDirectionForLower(x,y);
				if (direction == SwipeDirectionForLower.Lower) { se.Rotate (); planetAnimationController.Play (RotationState.TopRight);  }				
				else if (direction == SwipeDirectionForLower.Upper) { se.Rotate (); planetAnimationController.Play (RotationState.RightTop);  }				
				else if (direction == SwipeDirectionForLower.Left) { se.Rotate (); planetAnimationController.Play (RotationState.RightLeft);  }				
				else if (direction == SwipeDirectionForLower.Right) { se.Rotate (); planetAnimationController.Play (RotationState.LeftRight);  }
				else playerStatus.BeIdle();
				break;
				
			// Upper swipes have no branch here, so they fall through to BeIdle just as NotMoved
			// does.
			default:
				var upperDirection = GetSwipeDirectionForUpper(x,y);
				if (upperDirection ==  SwipeDirectionForUpper.UpperLeft) { se.Rotate (); planetAnimationController.Play (RotationState.RightTop);  }				
				else if (upperDirection ==  SwipeDirectionForUpper.UpperRight) { se.Rotate (); planetAnimationController.Play (RotationState.LeftTop);  }				
				else if (upperDirection ==  SwipeDirectionForUpper.LowerRight) { se.Rotate (); planetAnimationController.Play (RotationState.TopRight);  }				
				else if (upperDirection ==  SwipeDirectionForUpper.LowerLeft) { se.Rotate (); planetAnimationController.Play (RotationState.TopLeft);  }
				else playerStatus.BeIdle();
				break;
		}
  	}
  	
  	private SwipeDirectionForLower GetSwipeDirectionForLower(float x, float y) {
  				// The larger of |x| and |y| picks the axis, with ties going to y, and a zero on
  				// that axis is NotMoved. For example, (-20, 5) gives Left and (0, 0) gives
  				// NotMoved.
  				if (Mathf.Abs(x) > Mathf.Abs (y)) {if (x <= 0) { if (x >= 0) return SwipeDirectionForLower.NotMoved; else return SwipeDirectionForLower.Left;} else { return SwipeDirectionForLower.Right;} /* x */}
				else                             {if (y <= 0) { if (y >= 0) return SwipeDirectionForLower.NotMoved; else return SwipeDirectionForLower.Lower;} else { return SwipeDirectionForLower.Upper;} /* y */}
	}
	
	private SwipeDirectionForUpper GetSwipeDirectionForUpper(float x, float y) {
			// 上面を検知した時のスワイプ方向
			if (Mathf.Abs(x)*PULL_OUT_XY_RATE >= Mathf.Abs(y))
			{
				if(y <= 0){if (y >= 0) return SwipeDirectionForUpper.NotMoved;
					if(x <= 0){if (x >= 0) return SwipeDirectionForUpper.NotMoved; else return SwipeDirectionForUpper.LowerLeft; }else{ return SwipeDirectionForUpper.LowerRight; }
				}else{	/* y>0 */
					if(x <= 0){if (x >= 0) return SwipeDirectionForUpper.NotMoved; else return SwipeDirectionForUpper.UpperLeft; }else{ return SwipeDirectionForUpper.UpperRight; } }
			}			                   
			else		//y>x 	    
			{
				// When y dominates, downward drags still split into LowerLeft or LowerRight by the
				// sign of x, with x of 0 giving NotMoved; any upward drag is Upper.
				if(y <= 0){if (y >= 0) return SwipeDirectionForUpper.NotMoved; 
					if(x <= 0){if (x >= 0) return SwipeDirectionForUpper.NotMoved; else return SwipeDirectionForUpper.LowerLeft; }else{ return SwipeDirectionForUpper.LowerRight; }
				}else{ return SwipeDirectionForUpper.Upper; }
			}
	}
}
