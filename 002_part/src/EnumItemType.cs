/*
 * A component that holds only an empty Main method.
 */
using UnityEngine;

[System.Serializable]
public class EnumItemType : MonoBehaviour {
	public virtual void Main() {}
}
