/*
 * Spawns a speech-bubble prefab beside this object and keeps its Huki component so the bubble can
 * be hidden later.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Object = UnityEngine.Object;
using Hash = Boo.Lang.Hash;
using Random = UnityEngine.Random;

[System.Serializable]
public class ShowFuki : MonoBehaviour
{

	public ShowFuki ()
	{
	}
	
	public virtual void  Show ()
	{
		GameObject fukiObj = (GameObject)Object.Instantiate (fukidashiPrefab, Vector3.zero, Quaternion.identity);
		// Without a parent, the instance stays at the world origin and fuki is left unchanged, so
		// Hide won't reach it.
		if (transform.parent != null) {
			fukiObj.transform.parent = transform.parent;
			fukiObj.transform.rotation = transform.parent.rotation;
			fukiObj.transform.localPosition = Vector3.zero;
			// A second Show replaces this reference, so Hide only hides the latest bubble.
			fuki = ((Huki)fukiObj.GetComponent (typeof(Huki)));
			fuki.SetDefault ();
			fuki.show ();
		}
	}
	
	public virtual void  Hide ()
	{
		if (fuki != null) {
			fuki.hide ();
		}
		fuki = null;
	}

	public GameObject fukidashiPrefab ;
	
	private Huki fuki;
	public virtual void  Main ()
	{
	}
	
}
