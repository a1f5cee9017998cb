/*
 * Each frame, copies rotation, scale and front/back position from the assigned
 * VegetableAttitudeDetector, and reports position changes through callbacks set by the owning
 * Vegetable. SetReferencePlane must be called before Update runs, because Update dereferences the
 * detector.
 */
using UnityEngine;
using System;

[Serializable]
public class VegetableAttitude : MonoBehaviour
{
    CubePlane _cubePlane;
	VegetableAttitudeDetector _vegetableAttitudeDetector;
	Transform _camera;

    public Vector3 _baseScale;
    
    public VegetableAttitude() {
        lookRotation = Quaternion.identity;
    }

	public void SetReferencePlane(VegetableAttitudeDetector value) {
        _vegetableAttitudeDetector = value;
        ResetCubePlane ();
    }
    
    public void Awake() {
        _camera = Camera.main.transform;
        _baseScale = transform.localScale;
    }

    public void SetBaseScale(Vector3 baseScale) {
        _baseScale = baseScale;
    }
    
    Quaternion lookRotation;
    
    private Boo.Lang.ICallable onPositionChanged;
    public void SetOnPositionChanged(Boo.Lang.ICallable func) {
        onPositionChanged = func;
    }
    private Boo.Lang.ICallable preBeFront;
    public void SetPreBeFront(Boo.Lang.ICallable func) {
        preBeFront = func;
    }
    private Boo.Lang.ICallable postBeBack;
    public void SetPostBeBack(Boo.Lang.ICallable func) {
        postBeBack = func;
    }

    private VegetablePosition pos;
    public VegetablePosition GetPos() {
        return pos;
    }

    public void ResetCubePlane () {
		if(IsBackSide()) {
			transform.localScale = Vector3.zero;
		}
        Update ();
    }
    
    private bool IsBackSide () {
		return _vegetableAttitudeDetector.IsBackSide ();
    }
    
    public void Start () {
    }

    public static float angleSpan = 120;
    /// <summary>
    /// onPositionChanged is required and receives the old and new positions before pos is updated.
    /// Front or Top to Back fires postBeBack and sets beBacking, and Back to Front or Top fires
    /// preBeFront. For example, Top then Back gives postBeBack on that frame and once more on the
    /// next unchanged frame, after which beBacking clears. Front to Top fires neither.
    /// </summary>
    private void SetPosition(VegetablePosition pos) {
        if(this.pos != pos) {
            onPositionChanged.Call(new object[] { this.pos, pos });
            if((this.pos == VegetablePosition.Front || this.pos == VegetablePosition.Top) && pos == VegetablePosition.Back) {
                beBacking = true;
                if(postBeBack != null)
                    postBeBack.Call(new object[0]);
                
            } else  if((pos == VegetablePosition.Front) || (pos == VegetablePosition.Top)) {
                if(this.pos == VegetablePosition.Back && preBeFront != null)
                        preBeFront.Call(new object[0]);
            }
            this.pos = pos;
        } else if(beBacking) {
            if(postBeBack != null)
                postBeBack.Call(new object[0]);
            beBacking = false;
        }
    }
    
    public bool beBacking;
    
    /// <summary>
    /// The scale is the base scale times the detector's percentage. Transform values are written
    /// only when they differ.
    /// </summary>
    public void Update() {
        Quaternion rotation = _vegetableAttitudeDetector.GetRotationQuaternion();
        Vector3 onTimeZoomScale = _baseScale * _vegetableAttitudeDetector.GetScalePercentage();
        VegetablePosition pos = _vegetableAttitudeDetector.GetVegetablePosition();
        if (rotation != transform.rotation)
            transform.rotation = rotation;
        if (onTimeZoomScale != transform.localScale)
            transform.localScale = onTimeZoomScale;
        SetPosition(pos);
    }
    
    /// <summary>
    /// Returns a rotation facing opposite to the camera's forward direction.
    /// </summary>
    public Quaternion CameraBackwardRotation() {
        Vector3 cameraDir = _camera.TransformDirection(Vector3.forward);
        return Quaternion.LookRotation(-cameraDir);
    }
}
