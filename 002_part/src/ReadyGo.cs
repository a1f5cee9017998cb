/*
 * Plays a "ready" intro and then runs a caller-supplied coroutine. SetPostStart must store the
 * callable before show runs, because hide invokes it without a null check. In show, the ready
 * banner slides across and the back panel grows. An empty 1.7 s iTween move acts as a timer that
 * calls hide. hide starts the coroutine and shrinks both parts, and a 0.3 s timer then destroys
 * the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ReadyGo : MonoBehaviour {

    public Boo.Lang.ICallable call;
	public GameObject back;
	public GameObject ready;
	public AudioSource sound;
	
	public virtual void  Awake(){
		// Turning the component off stops its per-frame callbacks, but show and hide still work
		// when called directly.
		enabled = false;
		
		sound.mute = MuteDataService.IsMute();

		Vector3 readyPosition = ready.transform.localPosition;
		// The banner starts off to the right at local x 15 and slides in to 0 when show runs.
		readyPosition.x = 15;
		ready.transform.localPosition = readyPosition;
		Vector3 readyScale = ready.transform.localScale;
		readyScale.x = 0.48f;
		readyScale.z = 0.126f;
		ready.transform.localScale = readyScale;
	
		Vector3 backScale = back.transform.localScale;
		backScale.x = 0;
		backScale.z = 0;
		back.transform.localScale = backScale;
	}
	
	public virtual void OnAudioMuted(){
	  if(sound != null) sound.mute = true;
	}
	
	public virtual void OnAudioUnMuted(){
	  if(sound != null) sound.mute = false;
	}
	
	public virtual void SetPostStart(Boo.Lang.ICallable postStart){
	  call = postStart;
	}
	
	public virtual void show(){
	  if(sound != null)sound.Play();
	  iTween.MoveTo(ready, iTween.Hash("x", 0, "islocal", true, "time", 0.5f, "EaseType", "easeOutCubic"));
	  // The 0.9 s delay lets the slide-in finish at 0.5 s, leaving the banner centred for 0.4 s
	  // before it exits to the left.
	  iTween.MoveTo(ready, iTween.Hash("x", -15, "islocal", true, "time", 0.4f, "delay", 0.9f, "EaseType", "easeInCubic"));
	  iTween.ScaleTo(back, iTween.Hash("x", 0.48f, "z", 0.28f, "islocal", true, "time", 0.5f, "delay", 1.1f, "EaseType", "easeOutBack"));
	  // With no target values, this move acts only as a timer that calls hide by name after 1.7 s.
	  iTween.MoveTo(gameObject, iTween.Hash("time", 1.7f, "oncomplete", "hide"));
	}
	
	public virtual void hide(){
	  // The callable's return value is cast to IEnumerator so Unity can run it as a coroutine.
	  StartCoroutine(call.Call(new object[0]) as IEnumerator);
	  iTween.ScaleTo(ready, iTween.Hash("x", 0, "z", 0, "islocal", true, "time", 0.3f, "EaseType", "easeInBack"));
	  iTween.ScaleTo(back, iTween.Hash("x", 0, "z", 0, "islocal", true, "time", 0.3f, "EaseType", "easeInBack"));
	  iTween.MoveTo(gameObject, iTween.Hash("time", 0.3f, "oncomplete", "removeThis"));
	}
	
	public virtual void removeThis(){
	  Destroy(gameObject);
	
	}
}
