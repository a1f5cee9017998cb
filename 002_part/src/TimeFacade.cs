/*
 * Fronts the timer. Awake wires TimeManager to the Sun on the Sun-tagged object as its display,
 * and the other methods forward to TimeManager or TimeStopper. AddCount spends one stored time
 * item, if any are left, to add ADD_UNIT to the count after running the sun effect and sound.
 * ReduceCount subtracts REDUCE_UNIT.
 */
using UnityEngine;
using Boo.Lang;
public class TimeFacade : MonoBehaviour {
	private TimeManager timeManager;
	private TimeStopper timeStopper;
	private Sun sun;
	private ICallable effect;
	public int ADD_UNIT = 5;
	public int REDUCE_UNIT = 5;
	private SE se;
	public void Awake() {
		timeManager = GetComponent(typeof(TimeManager)) as TimeManager;
		timeStopper = GetComponent(typeof(TimeStopper)) as TimeStopper;
		GameObject sunObject = GameObject.FindWithTag("Sun");
		sun = sunObject.GetComponent(typeof(Sun)) as Sun;
		timeManager.SetTimeGui(sun);
		se = GetComponent(typeof(SE)) as SE;
	}
	public void SetOnTimeOver (ICallable func) { timeManager.SetOnTimeOver(func); }
	public void SetSunEffect (ICallable effect) { this.effect = effect; }
	public void SetCount (ushort count) { timeManager.SetCount(count); }
	public void IncreaseTimeStopperAmount () { timeStopper.IncreaseAmount(); }
	public void AddCount () {
		// With no items in stock, nothing happens: no effect, no sound and no added time. When
		// items remain, effect must already be set through SetSunEffect.
		if (!timeStopper.IsEmpty()) {
			effect.Call(new object[0]);
			se.TimeItem();
			timeStopper.ReduceAmount();
			timeManager.AddCount((ushort)ADD_UNIT);
		}
	}
	public void ReduceCount () { timeManager.ReduceCount((ushort)REDUCE_UNIT); }
	public ushort GetAmount () { return (ushort)timeStopper.GetAmount(); }
	/// <summary>
	/// Only resets the stopper's status; no timing happens here.
	/// </summary>
	public void OnStopCountDownFinished () { timeStopper.status = TimeStopperStatus.Idle; }
	public void PauseTime () { timeManager.OnGamePlayPaused(); }
	public void ResumeTime () { timeManager.OnGamePlayResumed(); }
	public void EnableTimer () { timeManager.enabled = true; }
	public void DisableTimer() { timeManager.enabled = false; }
	public void Main () {
		enabled = false;
	}
}
