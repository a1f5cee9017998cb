/*
 * Handles one pulled-out vegetable by passing its type to the score, NG and quota facades in that
 * order, then packs the combo count and the NG flag into a new result object.
 */
using UnityEngine;

[System.Serializable]
public class DisappearPoint : MonoBehaviour {

	public QuotaFacade quotaFacade;
	public ScoreFacade scoreFacade;
	public NGDetectorFacade ngDetector;

	public virtual VegetableGetResultData VegetablePulledOut (CharacterType type) {
		var addScoreResult = scoreFacade.AddScore (type);
		var isNg = ngDetector.GetVegetable (type);
		quotaFacade.GetVegetable (type);

		var resultData = new VegetableGetResultData ();
		resultData.comboCount = addScoreResult.comboCount;
		resultData.isNG = isNg;

		return resultData;
	}

	public virtual void Main () {}
}
