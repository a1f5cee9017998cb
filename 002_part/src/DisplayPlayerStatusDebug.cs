/*
 * Displays the latest PlayerStatus as a debug label. Awake subscribes Changed to the
 * PlayerStatusManager on the root object named PlayerStatus, and each change is stored as text
 * that OnGUI draws.
 */
using UnityEngine;

public class DisplayPlayerStatusDebug : MonoBehaviour {
	
	public float time = 10.0f;
	private float timeCount;
	public GUIStyle textStyle;
	
	private PlayerStatusManager playerStatus;
	private string status = "";
	
	public void Awake () {
		DontDestroyOnLoad (this);
		playerStatus = GameObject.Find("/PlayerStatus").GetComponent(typeof(PlayerStatusManager)) as PlayerStatusManager;
		playerStatus.AddOnStatusChanged(new CallableDelegate(new System.Action<PlayerStatus>(Changed)));
	}
	
	private void Changed(PlayerStatus status) {
		this.status = "" + status;
	}

	public void OnGUI () {
		GUI.depth = -10;
		GUI.Label(new Rect(200,0,200,30), "PlayerStatus: " + status, textStyle);
	}
}
