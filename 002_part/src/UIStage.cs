/*
 * Holds the inspector-assigned WorldManerger so UIStageManerger can fetch it from a freshly
 * instantiated stage UI.
 */
using UnityEngine;

public class UIStage : MonoBehaviour {
	
	public WorldManerger worldManerger;
	
	public virtual WorldManerger getWorldManerger(){
		return worldManerger;
	}
}
