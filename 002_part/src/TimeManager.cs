/*
 * Counts down a whole-second timer shown on the Sun display while play is not paused. Update
 * accumulates frame time and, after each full second, decrements and redraws the count. At zero or
 * below it disables itself and, if a time-over callback is set, calms the music, plays the
 * game-over sound and calls it. The timer starts paused, so OnGamePlayResumed must run before time
 * moves.
 */
using UnityEngine;
using Boo.Lang;
public class TimeManager : MonoBehaviour {
	private Sun gui;
	private float dt;
	private short count;
	private bool gamePaused;
	private ICallable onTimeOver;
	private BGM bgm;
	private SE se;
	public TimeManager () {
		gamePaused = true;
		}
	public void Awake() {
		se = GetComponent(typeof(SE)) as SE;
		GameObject bgmObject = GameObject.FindWithTag("BGM");
		bgm = bgmObject.GetComponent(typeof(BGM)) as BGM;
	}
	public void SetTimeGui (Sun gui) { this.gui = gui; }
	public void SetOnTimeOver (ICallable func) { onTimeOver = func; }
	public void SetCount (ushort count) {
		this.count = (short)count;
		dt = 0;
		gui.setTime((short)count);
	}
	public void AddCount (ushort count) {
		this.count = (short)(this.count + count);
		gui.setTime(this.count);
	}
	public void ReduceCount (ushort count) {
		this.count = (short)(this.count - count);
		gui.setTime(this.count);
	}
	public void AddCount (ushort count, ICallable callback) {
		AddCount(count);
		callback.Call(new object[0]);
	}
	public void OnGamePlayPaused () { gamePaused = true; }
	public void OnGamePlayResumed () { gamePaused = false; }
	public void Update () {
		if (!gamePaused) {
			dt += Time.deltaTime;
			if (dt >= 1.0f) {
				// dt resets to 0 instead of having 1 subtracted, so any leftover fraction is
				// dropped; for example, 1.03 s of accumulated time advances one second and
				// discards 0.03 s.
				gui.setTime(--count);
				dt = 0;
			}
			if (count <= 0) {
				// Disabling stops Update, so the callback fires once; EnableTimer restarts the
				// countdown.
				this.enabled = false;
				if (onTimeOver != null) {
					bgm.CalmDown();
					se.GameOver();
					onTimeOver.Call(new object[0]);
				}
			}
		}
	}
	public void Main () {
		this.enabled = true;
	}
}
