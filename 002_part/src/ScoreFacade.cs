/*
 * Exposes score operations to other scripts. In Awake it links ScoreManager's score-changed
 * callback to the UpdateScore method of the DisplayScore on the PlayGUI-tagged object, invoking it
 * by name through the Boo runtime.
 */
using UnityEngine;
using Boo.Lang.Runtime;
public class AddScoreResult {
	public uint comboCount;
}
public class ScoreFacade : MonoBehaviour {
	private DisplayScore _gui;
	private ScoreManager scoreManager;
	public void Awake() {
		scoreManager = GetComponent(typeof(ScoreManager)) as ScoreManager;
		if (_gui == null) {
			GameObject playGui = GameObject.FindWithTag("PlayGUI");
			_gui = playGui.GetComponent(typeof(DisplayScore)) as DisplayScore;
		}
		DisplayScore gui = _gui;
		// The callback's argument array, holding the new total, becomes UpdateScore's parameter
		// list.
		scoreManager.SetOnScoreChanged(new CallableFunction(args => RuntimeServices.Invoke(gui, "UpdateScore", args)));
	}
	public AddScoreResult AddScore (CharacterType type) { return scoreManager.AddScore(type); }
	public void ClearScore () { scoreManager.ClearScore(); }
	public uint GetScore () { return (uint)scoreManager.GetScore(); }
	public void Main () {
		enabled = false;
	}
}
