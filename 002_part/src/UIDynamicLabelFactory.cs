/*
 * MonoBehaviour whose per-frame Update does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class UIDynamicLabelFactory : MonoBehaviour {
    public UIDynamicLabelFactory() {}

    public virtual void Update() {
	}     
	

    public virtual void Main() {}

}
