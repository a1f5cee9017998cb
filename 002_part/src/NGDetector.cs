using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class NGDetector {
	UnityScript.Lang.Array ngs;
	Boo.Lang.ICallable OnNgCatched;
	Sun sun;
		
	public NGDetector () {
		// Starting with an empty array means GetVegetable reports no NG until SetNGs is called.
		this.ngs = new UnityScript.Lang.Array ();
	}

	/// <summary>
	/// NGDetector is not a MonoBehaviour, so Unity never calls this Awake by itself.
	/// </summary>
	public virtual void Awake () {
		var sunObject = GameObject.FindWithTag ("Sun");
		sun = sunObject.GetComponent (typeof(Sun)) as Sun;
	}

	/// <summary>
	/// Sets the NGs.
	/// </summary>
	/// <param name="ngs">Ngs.</param>
	public virtual void SetNGs(UnityScript.Lang.Array ngs) {
		this.ngs = ngs;
	}

	/// <summary>
	/// Sets the on ng catched.
	/// </summary>
	/// <param name="func">Func.</param>
	public virtual void SetOnNgCatched(Boo.Lang.ICallable func) {
		this.OnNgCatched = func;
	}

	/// <summary>
	/// Get the vegetable.
	/// If that is NG, do OnNGCatched and return true.
	/// </summary>
	/// <returns>If it is NG, returns true.</returns>
	/// <param name="type">Type.</param>
	public virtual bool GetVegetable(CharacterType type) {
		var isCatched = false;
		// A type that is listed twice fires the callback once for every time it is listed.
		foreach(CharacterType ng in ngs) {
			// With no callback set, nothing counts as NG, even when the type is on the list.
			if(ng == type && OnNgCatched != null) {
				
			      	OnNgCatched.Call(new object[0]);
				isCatched = true;
			}
		}
		return isCatched;
	}
	
	
	public virtual void Main () {}
}
