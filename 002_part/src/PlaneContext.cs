/*
 * Pairs one of six fixed world axes with its PlanePosition and measures how far a direction vector
 * lies from that axis.
 */
using UnityEngine;


/*面に与えられる画一的なコンテキストを抽象化するためのクラス*/
[System.Serializable]
public class PlaneContext {
	public Vector3 baseAxis;
	public static Vector3 TOP = Vector3.up;
	public static Vector3 LEFT = Vector3.right;
	public static Vector3 RIGHT = Vector3.forward;
	public static Vector3 LEFTBACK = -Vector3.forward;
	public static Vector3 RIGHTBACK = -Vector3.right;
	public static Vector3 BOTTOM = -Vector3.up;
	
  public PlaneContext(Vector3 baseAxis){
  	this.baseAxis = baseAxis;
  	// The position is chosen by comparing the axis against the six statics. An axis that matches
  	// none leaves _basePosition at the enum's default value.
  	if (this.baseAxis == TOP) this._basePosition = PlanePosition.Top;
  	else if (this.baseAxis == LEFT) this._basePosition = PlanePosition.Left;
  	else if (this.baseAxis == RIGHT) this._basePosition = PlanePosition.Right;
  	else if (this.baseAxis == LEFTBACK) this._basePosition = PlanePosition.LeftBack;
  	else if (this.baseAxis == RIGHTBACK) this._basePosition = PlanePosition.RightBack;
  	else if (this.baseAxis == BOTTOM) this._basePosition = PlanePosition.Bottom;
  }
  
  public PlanePosition _basePosition;
  
  public virtual PlanePosition basePosition {
  	get { return _basePosition; }
  }
  
  /**
		指定ベクトルに対して、指定面が向いている方向の基準軸とのなす角を計算する
  */
  public virtual float angleDiffToTarget (Vector3 from) {
  	// Vector3.Angle gives an unsigned angle from 0 to 180 degrees, for example 90 between TOP and
  	// RIGHT.
  	return Vector3.Angle(baseAxis, from);
  }
}
