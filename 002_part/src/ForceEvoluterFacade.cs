/*
 * In Awake it looks up the planet core by tag and finds its sibling ForceEvoluter and SE
 * components. It then spends one Grow item to force the core's evolution, but only while the
 * stored count is at least 1.
 */
using UnityEngine;

[System.Serializable]
public class ForceEvoluterFacade : MonoBehaviour {
	PlanetCore planetCore;
	ForceEvoluter _forceEvoluter;
	SE se;
	
	public virtual void Awake () {
		GameObject planetCoreObject = GameObject.FindWithTag("PlanetCore");
		planetCore = (PlanetCore)planetCoreObject.GetComponent(typeof(PlanetCore));
		_forceEvoluter = GetComponent (typeof(ForceEvoluter)) as ForceEvoluter;
		se = GetComponent (typeof(SE)) as SE;
	}
	
	public virtual void ForceEvolveToAdultTop () {
		// The count is decreased only after the evolution and its sound have run.
		if (!_forceEvoluter.IsEmpty()) {
			planetCore.ForceEvolveToAdultTop();
			se.GrowItem();
			_forceEvoluter.DecreaseAmount();
		}
	}
	public virtual uint GetAmount () {
		return _forceEvoluter.GetAmount ();
	}

	public virtual void Main () {
		enabled = false;
	}
}
