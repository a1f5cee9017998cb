/*
 * Counts frames per second of level time and shows the latest total in a top-left label.
 */
using UnityEngine;

public class DisplayFPS : MonoBehaviour {
	
	public float time;
	public ushort fps;
	public ushort lastFps;
	public GUIStyle textStyle;

	public void Start () {
		time = Time.timeSinceLevelLoad;
		DontDestroyOnLoad(this);
	}
	
	public void Update () {
		if(Time.timeSinceLevelLoad - time <= 1) {
			fps++;
		} else {
			// Includes the frame that crossed the one-second mark, so 59 counted frames show as
			// 60.
			lastFps = (ushort)(fps + 1);
			time = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}

	public void OnGUI () {
		GUI.depth = -100;
		GUI.Label(new Rect(0,0,60,30), "FPS:" + lastFps, textStyle);
	}
}
