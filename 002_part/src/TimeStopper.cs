/*
 * Manages the time-item stock stored by ItemAmountDataService under ItemType.Time, plus a stop
 * span (5 s by default) and a status that TimeFacade resets to Idle.
 */
using UnityEngine;

public class TimeStopper : MonoBehaviour
{
private float _stopSpan;
public TimeStopperStatus status;
public TimeStopper() {
	_stopSpan = 5.0f;
	status = TimeStopperStatus.Idle;
	}
public void SetAmount (uint amount) { ItemAmountDataService.Update(ItemType.Time, amount); }
public void ReduceAmount () {
	int amount = ItemAmountDataService.GetAmount(ItemType.Time);
	// Reads then rewrites the stored amount; TimeFacade.AddCount calls this only after IsEmpty
	// returns false.
	ItemAmountDataService.Update(ItemType.Time, (uint)(amount - 1));
}
public void IncreaseAmount () {
	int amount = ItemAmountDataService.GetAmount(ItemType.Time);
	ItemAmountDataService.Update(ItemType.Time, (uint)(amount + 1));
}
public uint GetAmount () { return (uint)ItemAmountDataService.GetAmount(ItemType.Time); }
public bool IsEmpty () { return ItemAmountDataService.GetAmount(ItemType.Time) <= 0; }
public void SetStopSpan (float stopSpan) { _stopSpan = stopSpan; }
public float GetStopSpan () { return _stopSpan; }
public void Main () {
	enabled = false;
	}
}
