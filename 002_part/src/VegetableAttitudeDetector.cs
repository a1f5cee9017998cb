/*
 * Each frame, turns the sibling CubePlane's orientation state into a rotation, a scale and a
 * front, back or top tag for an item on that face. A settled face gets its position's fixed roll
 * angle. A turning face gets a roll interpolated toward the next position, and a scale that fades
 * as it crosses between front and back. The roll is finally combined with a rotation that faces
 * the main camera.
 */
using UnityEngine;

/**
	Attitude情報を生成する検知器
	この検知器はBlockDataModelの存在を知ってはならない。
*/
[System.Serializable]
public class VegetableAttitudeDetector : MonoBehaviour {

	private CubePlane _cubePlane;

	public VegetableAttitudeDetector () {
		// These defaults give an unrotated, full-size result before the first Update.
		_rotationQuaternion = Quaternion.identity;
		_scalePercentage = 1;
	}
	
	private Quaternion _rotationQuaternion;
	
	public Quaternion GetRotationQuaternion () {
		return _rotationQuaternion;
	}

	private float _scalePercentage;

	public float GetScalePercentage () {
		return _scalePercentage;	
	}
	
	private VegetablePosition _vegetablePosition;
	
	public VegetablePosition GetVegetablePosition () {
		return _vegetablePosition;
	}

	public void Awake () {
		// Requires a CubePlane on the same object, because Update reads its currentState every
		// frame.
		_cubePlane = GetComponent(typeof(CubePlane)) as CubePlane;
	}
	
	private void SetPosition (VegetablePosition pos) {
		_vegetablePosition = pos;
	} 	
	
	public bool IsBackSide() {
		var currentState = _cubePlane.currentState;
		// The back side means Bottom, LeftBack or RightBack, the same three positions Update
		// scales to 0 when settled.
		bool retVal =  currentState.currentPosition == PlanePosition.Bottom; // bottom
		if(!retVal) retVal = currentState.currentPosition == PlanePosition.LeftBack; // leftback
		if(!retVal) retVal = currentState.currentPosition == PlanePosition.RightBack; // rightback
		return retVal;
	}
	
	public void Update () {
		PlaneState currentState =  _cubePlane.currentState;
		PlanePosition currentPosition =  _cubePlane.currentState.currentPosition;
		Quaternion firstQuaternion = Quaternion.identity;

		bool hideFlag = false;
		if (currentState.isIdling()) {
			if (currentPosition ==  PlanePosition.Left || currentPosition == PlanePosition.LeftBack) {
				//左向き
  				firstQuaternion = Quaternion.AngleAxis((float)currentState.currentBaseAngle, Vector3.forward);
  				// Settled back faces are scaled to 0, and settled front faces to full size.
  				if (currentPosition == PlanePosition.LeftBack) {
  					SetPosition (VegetablePosition.Back);
  					_scalePercentage = 0;
  					hideFlag = true;  					
				} else {
  					SetPosition (VegetablePosition.Front);
  					_scalePercentage = 1;
  				}
  			} else if (currentPosition == PlanePosition.Right || currentPosition == PlanePosition.RightBack) {
  				firstQuaternion = Quaternion.AngleAxis((float)currentState.currentBaseAngle, Vector3.forward);
  			
  				if (currentPosition == PlanePosition.RightBack) {
  					SetPosition (VegetablePosition.Back);
  					_scalePercentage = 0;
  					hideFlag = true;  					
  				} else {
  					SetPosition (VegetablePosition.Front);
  					_scalePercentage = 1;
  				}
  			} else if (currentPosition == PlanePosition.Top) {
				 	SetPosition (VegetablePosition.Top);
    				firstQuaternion = Quaternion.identity;
  				    _scalePercentage = 1;
  			} else if (currentPosition == PlanePosition.Bottom) {
  				firstQuaternion = Quaternion.AngleAxis((float)currentState.currentBaseAngle, Vector3.forward);
					SetPosition (VegetablePosition.Back);
  					_scalePercentage = 0;
  					hideFlag = true;			   
  			}
  		} else {
  			// cubeDiffAngle is the angle still left to the next axis, so progress rises toward 1
  			// on arrival. For example, 30 degrees left gives 0.667.
  			var progress = (1 - (currentState.cubeDiffAngle / 90));
  			var currentRotationAngle = currentState.nextBaseAngle - currentState.currentBaseAngle;
  			float animatingAngle = 0;
  			// Wrapping into -180..180 takes the short way round. For example, Top at 0 to Left at
  			// 240 gives -120, so at progress 0.667 the roll is -80 degrees.
  			if (currentRotationAngle > 180) {
  				currentRotationAngle -= 360;
  			} else  if (currentRotationAngle < - 180) {
  				currentRotationAngle += 360;
  			}
  			
  			animatingAngle = (float)((currentRotationAngle * progress) + currentState.currentBaseAngle);
  			firstQuaternion = Quaternion.AngleAxis(animatingAngle, Vector3.forward);

  			if (currentState.currentPosition == PlanePosition.Top ||
  			currentState.currentPosition == PlanePosition.Left || currentState.currentPosition == PlanePosition.Right) {
			 	// Front-to-back turns shrink the item as progress grows, and the position tag
			 	// keeps its last settled value.
			 	if (currentState.nextPosition == PlanePosition.Bottom ||
			 	currentState.nextPosition == PlanePosition.LeftBack || currentState.nextPosition == PlanePosition.RightBack) {
					_scalePercentage = (float)(1 - progress);
			 		hideFlag = true;
  				}	
  			}
  			if (currentState.currentPosition ==
  			PlanePosition.Bottom || currentState.currentPosition == PlanePosition.LeftBack || currentState.currentPosition== PlanePosition.RightBack) {
			if (currentState.nextPosition== PlanePosition.Top ||
			currentState.nextPosition == PlanePosition.Left || currentState.nextPosition == PlanePosition.Right) {
				if (currentState.nextPosition== PlanePosition.Top) { 
			 		SetPosition (VegetablePosition.Front); 
  	 			} else {
  	 				SetPosition (VegetablePosition.Front);
  	 			}
  	 			// Back-to-front turns mark the object active, tag it Front and grow it with
  	 			// progress.
  	 			gameObject.active = true;
					_scalePercentage = (float)progress;
  	 			hideFlag = true;
  	 		}
		   }
  		}
  		// model自体の回転を調整する
  		Vector3 cameraForward = Camera.main.transform.TransformDirection(Vector3.forward);
  		// LookRotation of the reversed camera forward turns the model toward the camera, and the
  		// roll is applied within that frame.
  		var facingCamera = Quaternion.LookRotation(-cameraForward);
  		
  		_rotationQuaternion = facingCamera * firstQuaternion;
  	}
  	
}
