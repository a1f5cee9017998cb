/*
 * Tracks, each frame, which of six fixed directions one cube face points toward and stores the
 * result as a PlaneState, either settled or turning. Update measures the face's up vector against
 * the shared PlaneContext axes. PlanetCore, found by tag on Awake, supplies the item positions for
 * the face.
 */
using UnityEngine;
/// <summary>
/// キューブを構成する6つの面について
/// 面の向きを検知して現在それがどのような状態なのかを現す状態オブジェクトを生成する
///
/// プラネットオブジェクトと対になっている
/// </summary>
[System.Serializable]
public class CubePlane : MonoBehaviour
{
	//プレーントップ
	public static PlaneContext[] PlaneContexts = new PlaneContext[] {			
			new PlaneContext(PlaneContext.TOP),
			new PlaneContext(PlaneContext.LEFT),
			new PlaneContext(PlaneContext.RIGHT),
			new PlaneContext(PlaneContext.LEFTBACK),
			new PlaneContext(PlaneContext.RIGHTBACK),
			new PlaneContext(PlaneContext.BOTTOM)
		};
	
   	public float planeDetectAngleThreshold = 1.5f;
   	private float anotherPlaneThreshold;
	public PlaneState currentState;
   	private PlanetCore planetCore;
   	
	public PlanePosition defaultPosition;

	public CubePlane () {
		// With the default threshold of 1.5 this is 88.5, so a tilt strictly between 1.5 and 88.5
		// degrees from an axis counts as a move toward that axis.
		anotherPlaneThreshold = 90 - planeDetectAngleThreshold;
	}
   	
   	public void Awake () {
   		var planetCoreObject = GameObject.FindWithTag ("PlanetCore");  		
   		planetCore = (PlanetCore)planetCoreObject.GetComponent(typeof(PlanetCore));
	}
	
	public void Start () {
		// Runs one detection pass so currentState reflects the face's orientation before the first
		// frame.
		Update();
	}
   	
   	public void Update () {

   		Vector3 myUp = transform.up;

		foreach (PlaneContext ctx in PlaneContexts)   
		{ 
   			if(currentState.currentPosition == ctx.basePosition)continue;
			float angleDiff = ctx.angleDiffToTarget(myUp);
			if(angleDiff < anotherPlaneThreshold && angleDiff > planeDetectAngleThreshold){
   			 	// The first context in array order that matches wins. For example, when current is
   			 	// Top and up is 30 degrees from the LEFT axis, this gives PlaneState(Top, Left,
   			 	// 30).
   			 	currentState = new PlaneState(currentState.currentPosition, ctx.basePosition, angleDiff);
   			 	break;
   			}else{
					if(angleDiff < planeDetectAngleThreshold){
						currentState = new PlaneState(ctx.basePosition, ctx.basePosition, angleDiff);
						break;								
			 		}
   			}
		}
   	}
   	public bool IsUpper () {
  		return currentState.currentPosition==PlanePosition.Top;
  	}
  	
	/**
		指定したインデックスに配置すべきアイテムのベクトルを取得する
	*/	
	public Vector3 GetPositionVectorByIndex (ushort pos) {
		return planetCore.GetPositionVectorByPlaneAndIndex(this, pos);
	}
}
