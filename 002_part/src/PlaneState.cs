/*
 * Holds an immutable snapshot of a face's orientation: where it is, where it is heading and the
 * angle still to go, plus the roll angle each of those two positions maps to.
 */
using UnityEngine;

/**
	プレーンの状態を抽象化したクラスなのだ。
	*/
[System.Serializable]
public class PlaneState {
	
	private PlanePosition _currentPosition;
	private PlanePosition _nextPosition;
	private double _diffAngle;
	private double _currentAngle;
	private double _nextAngle;

	public PlaneState(PlanePosition current, PlanePosition next, float angle){
		_currentPosition = current;
		_nextPosition = next;
		_diffAngle = angle;
		_currentAngle = getBaseAngle(current);
		_nextAngle = getBaseAngle(next);
  	}
  	
  	public virtual PlanePosition currentPosition {
  		get { return _currentPosition; }
  	}
  	
  	public virtual PlanePosition nextPosition {
  		get { return _nextPosition; }
  	}
  	
  	public virtual double cubeDiffAngle {
  		get { return _diffAngle; }
  	}

  	public virtual double currentBaseAngle {
  		get { return _currentAngle; }
  	}
  	
  	public virtual double nextBaseAngle {
  		get { return _nextAngle; }
  	}


  	public virtual bool isIdling () {
  		// Equal positions mean the face is settled rather than turning.
  		return _currentPosition == _nextPosition;
  	}
	  	
	private float getBaseAngle(PlanePosition position) {
  		float angle = 0;
  		// Positions sit 60 degrees apart around a circle: Top 0, RightBack 60, Right 120, Bottom
  		// 180, Left 240, LeftBack 300. For example, PlaneState(Top, Left, 30) gets base angles 0
  		// and 240.
  		switch(position) {
  			case PlanePosition.Top:angle = 0;break;
  			case PlanePosition.Left : angle =  240f; break;
  			case PlanePosition.Right : angle =  120f; break;
  			case PlanePosition.LeftBack : angle =  300f; break;
  			case PlanePosition.RightBack : angle =  60f; break;
  			case PlanePosition.Bottom : angle =  180f; break;
  			default : angle = 0;break;
  		}
	  	return angle;
	}
}
