/*
 * Connects quota tracking to its displays. Awake registers a callback so that each quota decrement
 * in QuotaManager refreshes the DisplayQuotas panel. SetQuotas hands the same array to the
 * manager, the quota display and the mission board. The display and board are found lazily on
 * objects tagged PlayGUI and TopGUI, then cached.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
public class QuotaFacade : MonoBehaviour
{
private QuotaManager _quotaManager;
private DisplayQuotas _displayQuotas;
private MissionBoard _missionBoard;
public void Awake() {
	_quotaManager = GetComponent(typeof(QuotaManager)) as QuotaManager;
	// The casts follow the order in which QuotaManager builds the array: vegetable first, then the
	// remaining count.
	_quotaManager.SetOnQuotaChanged(new CallableFunction(args => { OnQuotaChanged((CharacterType)args[0], (short)args[1]); return null; }));
	// If this object has no DisplayQuotas, the field stays null and GetDisplayQuotas later looks
	// it up on the PlayGUI object.
	_displayQuotas = GetComponent(typeof(DisplayQuotas)) as DisplayQuotas;
	}
private DisplayQuotas GetDisplayQuotas() {
	if (_displayQuotas == null) {
		GameObject playGui = GameObject.FindWithTag("PlayGUI");
		_displayQuotas = playGui.GetComponent(typeof(DisplayQuotas)) as DisplayQuotas;
	}
	return _displayQuotas;
}
private MissionBoard GetMissionBoard() {
	if (_missionBoard == null) {
		GameObject topGui = GameObject.FindWithTag("TopGUI");
		_missionBoard = topGui.GetComponent(typeof(MissionBoard)) as MissionBoard;
	}
	return _missionBoard;
}
/// <summary>
/// Relies on Awake having set _quotaManager before any call.
/// </summary>
public void SetQuotas (Array quotas) { _quotaManager.SetQuotas(quotas); GetDisplayQuotas().SetQuotas(quotas); GetMissionBoard().SetQuotas(quotas); }
public void SetOnReachQuota (ICallable func) { _quotaManager.SetOnReachQuota(func); }
public void GetVegetable (CharacterType type) { _quotaManager.GetVegetable(type); }
public void OnQuotaChanged (CharacterType type, short count) {
	GetDisplayQuotas().UpdateQuota(type, count);
}
public void Main () {
	enabled = false;
}
}
