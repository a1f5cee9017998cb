/*
 * Returns the inspector-assigned style at the array index equal to the GUIStyleIDs value, so the
 * array order must match the enum order.
 */
using UnityEngine;
using System;

[Serializable]
public class GUIStyleProvider : MonoBehaviour{
    public GUIStyle[] styles;

    public GUIStyleProvider() {}
	
    public virtual GUIStyle GetStyle(GUIStyleIDs id)
    {
        return styles[(int)id];
    }

    public virtual void Main()
    {
        enabled = false;
    }
}
