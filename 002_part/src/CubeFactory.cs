/*
 * Builds cube objects by cloning a prefab looked up by CubeType in a table filled on Awake.
 * Generate returns null for a type with no entry; only Normal is registered.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class CubeFactory : MonoBehaviour {
	
	public GameObject normal;
	
	
	public void Awake () {
		initCubeArchetypes();
	}
	
	public GameObject Generate (CubeType type) {
		if (!cubeArchetypes.Contains(type)) return null;
		return Instantiate(cubeArchetypes[type] as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
	}
	
	private Hash cubeArchetypes;
	
	private void initCubeArchetypes() {
		var tempHash = new Hash();
		tempHash[CubeType.Normal] = normal;
		cubeArchetypes = tempHash;
	}
}
