/*
 * Plays the game's sound effects through inspector-assigned AudioSources and keeps all of them
 * muted or unmuted together. Awake applies the saved mute setting, the two mute callbacks reapply
 * it, and every play method skips a source left unassigned.
 */
using UnityEngine;

public class SE : MonoBehaviour {
	
	public	AudioSource		button1;
	public	AudioSource		button2;
	public	AudioSource		gameClear;
	public	AudioSource		gameOver;
	public	AudioSource		titleCall;
	public	AudioSource		timeItem;
	public	AudioSource		growItem;
	public	AudioSource		rotate;
	public	AudioSource		ng;
	public	AudioSource[]	combo;
	
	/// <summary>
	/// Reads the stored setting at startup so the sounds begin in the saved state before any play
	/// call.
	/// </summary>
	void Awake () {
		setMute( MuteDataService.IsMute() );
	}
	
	public virtual void OnAudioMuted(){
		setMute( true );
	}
	
	public virtual void OnAudioUnMuted(){
		setMute( false );
	}
	
	private void setMute( bool mute ){
		if( button1 != null ) button1.mute = mute;
		if( button2 != null ) button2.mute = mute;
		if( gameClear != null ) gameClear.mute = mute;
		if( gameOver != null ) gameOver.mute = mute;
		if( titleCall != null ) titleCall.mute = mute;
		if( timeItem != null ) timeItem.mute = mute;
		if( growItem != null ) growItem.mute = mute;
		if( rotate != null ) rotate.mute = mute;
		if( ng != null ) ng.mute = mute;
		if( combo != null ){
			foreach( AudioSource source in combo ) source.mute = mute;
		}
	}
	
	public virtual void Button1(){
		if( button1 != null ) button1.Play();
	}
	
	public virtual void Button2(){
		if( button2 != null ) button2.Play();
	}
	
	public virtual void GameClear(){
		if( gameClear != null ) gameClear.Play();
	}
	
	public virtual void GameOver(){
		if( gameOver != null ) gameOver.Play();
	}
	
	public virtual void TitleCall(){
		if( titleCall != null ) titleCall.Play();
	}
	
	public virtual void TimeItem(){
		if( timeItem != null ) timeItem.Play();
	}
	
	public virtual void GrowItem(){
		if( growItem != null ) growItem.Play();
	}
	
	public virtual void Rotate(){
		if( rotate != null ) rotate.Play();
	}
	
	public virtual void NG(){
		if( ng != null ) ng.Play();
	}
	
	public virtual void Combo( uint count ){
		// Widening to long before subtracting keeps counts 0 and 1 negative instead of wrapping as
		// a uint, so they play nothing; count 2 plays combo[0], count 3 plays combo[1], and counts
		// past combo.Length + 1 also play nothing.
		long index = (long)count - 2;
		if( combo != null && index >= 0 && index < combo.Length ) combo[(int)index].Play();
	}
}
