/*
 * Wraps an NGDetector for the play scene: it forwards collected vegetable types to the detector
 * and answers a caught NG with a sound, a time reduction and a sun effect. SetNGs hands the same
 * NG list to the detector, the on-screen icons and the mission board.
 */
using UnityEngine;

[System.Serializable]
public class NGDetectorFacade : MonoBehaviour {	
	TimeFacade _time;
	NGDetector detector;
	DisplayNGs _ngIcons;
	MissionBoard _ngMissionBoard;
	Sun sun;
	SE se;
	
	public virtual void Awake () {
		detector = new NGDetector ();
		se = GetComponent (typeof(SE)) as SE;
	}
	
	public virtual void Start () {
		// References are looked up by tag only when not already set, and the callback is
		// registered here in Start, after Awake has created the detector.
		if (_time == null) {
			var timeObject = GameObject.FindWithTag ("PlayGUI");
			_time = (timeObject.GetComponent (typeof(TimeFacade)) as TimeFacade);
		}
		if (sun == null) {
			var sunObject = GameObject.FindWithTag ("Sun");
			sun = (sunObject.GetComponent (typeof(Sun)) as Sun);
		}
		detector.SetOnNgCatched (new ActionCallable (OnNgCatched));
	}
	
	
	public virtual void OnNgCatched () {
		se.NG ();
		_time.ReduceCount ();
		sun.showNgEffect ();
	}

	public virtual bool GetVegetable(CharacterType type) {
		return detector.GetVegetable (type);
	}
	
	public virtual void SetNGs (CharacterType[] ngs) {
		detector.SetNGs (ngs);
		
		if (_ngIcons == null) {
			var guiObject = GameObject.FindWithTag("PlayGUI");
			_ngIcons = (guiObject.GetComponent (typeof(DisplayNGs)) as DisplayNGs);
		}
		_ngIcons.SetNGs (ngs);
		
		if(_ngMissionBoard == null) {
			var guiObject = GameObject.FindWithTag("TopGUI");
			_ngMissionBoard = (guiObject.GetComponent (typeof(MissionBoard)) as MissionBoard);
		}
		_ngMissionBoard.SetNGs (ngs);
	}

	

	public virtual void Main () {}

}
