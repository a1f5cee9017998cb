/*
 * Holds the outstanding quotas and counts collected vegetables against them. A matching pickup
 * decrements that quota, reports the new count through onQuotaChanged and removes the quota once
 * it reaches zero. When the list becomes empty, it calms the music, plays the clear sound and
 * fires onReachQuota.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

public class QuotaManager : MonoBehaviour
{
private Array quotas;
private ICallable onReachQuota;
private ICallable onQuotaChanged;
private BGM bgm;
private SE se;
public QuotaManager() {
	quotas = new Array();
	}
public void Awake() {
	se = GetComponent(typeof(SE)) as SE;
	GameObject bgmObject = GameObject.FindWithTag("BGM");
	bgm = bgmObject.GetComponent(typeof(BGM)) as BGM;
}
public void SetOnReachQuota (ICallable func) { onReachQuota = func; }
public void SetQuotas (Array quotas) { this.quotas = quotas; foreach (Quota quota in quotas) { Debug.Log(quota.vegetable); } }
public void SetOnQuotaChanged (ICallable func) { onQuotaChanged = func; }
// Quota -1 if t === quota
public void GetVegetable (CharacterType type) {
	for (int i = 0; i < quotas.length; i++) {
		Quota quota = quotas[i] as Quota;
		if (quota.vegetable == type) {
			quota.count--;
			if (onQuotaChanged != null) { onQuotaChanged.Call(new object[] { quota.vegetable, quota.count }); }
			// A quota is dropped when its count falls below 1; for example, a count of 1 becomes 0
			// and is removed.
			if (quota.count < 1) { quotas.RemoveAt(i); }
			// The clear sequence runs only from inside a matching pickup, never when SetQuotas
			// receives an empty list.
			if (quotas.length < 1) {
				if (onReachQuota != null) {
					bgm.CalmDown();
					se.GameClear();
					onReachQuota.Call(new object[0]);
				}
                 else { Debug.LogWarning("No Callback is set!"); }
			}
		}
	}
}
public void Main () {
	this.enabled = false;
	}
}
