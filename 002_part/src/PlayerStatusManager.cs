/*
 * Tracks the player's status and notifies every registered ICallable listener whenever one of the
 * Be setters runs, passing a one-element array that holds the new status. IsPicking and IsRotating
 * treat the beginning and ongoing phases as one state. Because status is private, the code here
 * sets it only to Idle, PickingUp or PlanetRotating.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

public class PlayerStatusManager : MonoBehaviour
{
private PlayerStatus status;
private Array onStatusChangeds;
public PlayerStatusManager ()
{
	status = PlayerStatus.Idle;
	onStatusChangeds = new Array();
}
public void AddOnStatusChanged (ICallable func) { onStatusChangeds.Add(func); }
public void RemoveOnStatusChanged (ICallable func) { onStatusChangeds.Remove(func); }
public bool IsPicking () { return (status == PlayerStatus.BeginningPickup) || (status == PlayerStatus.PickingUp); }
public bool IsRotating () { return (status == PlayerStatus.BeginningPlanetRotation) || (status == PlayerStatus.PlanetRotating); }
public void BeRotating() { status = PlayerStatus.PlanetRotating; InvokeOnStatusChanged(); }
public void BePicking() { status = PlayerStatus.PickingUp; InvokeOnStatusChanged(); }
public void BeIdle() { status = PlayerStatus.Idle; InvokeOnStatusChanged(); }
public bool IsIdle() { return status == PlayerStatus.Idle; }
public PlayerStatus GetStatus() { return status; }
/// <summary>
/// Listeners run in the order they were added, and they are notified even when the new status
/// equals the old one.
/// </summary>
private void InvokeOnStatusChanged ()
{
	foreach (ICallable func in onStatusChangeds) {
		func.Call(new object[] { status });
	}
}
public void Main () {
}
}
