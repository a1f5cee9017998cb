/*
 * Keeps the running score and combo count. A vegetable that differs from the previous one resets
 * the combo and adds its base score. A repeat raises the combo and multiplies the base score by
 * combo+1, capped at 4. Each change is pushed to onScoreChanged, which must be set before AddScore
 * or ClearScore runs.
 */
using UnityEngine;
using Boo.Lang;
public class ScoreManager : MonoBehaviour {
	private DisplayScore displayScore;
	private uint total;
	private CharacterType prevVegetable;
	private uint comboCount;
	private ICallable onScoreChanged;
	private ICallable onCombo;
	private SE se;
	public ScoreManager () {
		prevVegetable = CharacterType.Seed;
		}
	public void Awake() {
		se = GetComponent(typeof(SE)) as SE;
	}
	public void SetOnScoreChanged (ICallable func) { onScoreChanged = func; }
	public void SetOnCombo (ICallable func) { onCombo = func; }
	public AddScoreResult AddScore (CharacterType type) {
		if (type != prevVegetable) {
			comboCount = 0;
			total = (uint)(total + VegetableParameters.GetScore(type));
		} else {
			comboCount = comboCount + 1;
			int multiplier = 0;
			// Example: the first repeat gives comboCount 1 and multiplier 2, the second gives 3,
			// and from the third repeat on the multiplier stays at 4.
			if (comboCount + 1 > 4) multiplier = 4;
			else multiplier = (int)comboCount + 1;
			total = (uint)(total + VegetableParameters.GetScore(type) * multiplier);
			se.Combo((uint)multiplier);
		}
		prevVegetable = type;
		onScoreChanged.Call(new object[] { total });
		if(onCombo!=null &&  comboCount>0)onCombo.Call(new object[] { comboCount });
		AddScoreResult result = new AddScoreResult();
		result.comboCount = comboCount;
		return result;
	}
	public void ClearScore () {
		total = 0;
		comboCount = 0;
		// Seed acts as the starting previous value, so the next AddScore counts as a combo only if
		// Seed itself is scored.
		prevVegetable = CharacterType.Seed;
		onScoreChanged.Call(new object[] { total });
	}
	public int GetScore () { return (int)total; }
	public void Main () {
		}
}
