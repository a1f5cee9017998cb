/*
 * A stage tile in the world detail view: pressing scales it up, releasing on it scales back and
 * starts the stage through UIStageManerger, and releasing elsewhere only scales back. Locking and
 * unlocking swap the background texture and z position and disable or enable the button, and the
 * unlocked flag lets OnStageSelectEnabled re-enable only unlocked tiles.
 */
using UnityEngine;

public class WorldDetailBtn : ExButton {
	
	public	StageNumberContainer		number;
	public	WorldDetailStar				star;
	public	WorldDetailBg				bg;
	private	ushort						worldID;
	private ushort						stageID;
	private bool						unlocked;
	private	UIStageManerger				stageManerger;
	
	public override void Awake () {
		stageManerger = GameObject.Find("UIStageManerger").GetComponent( "UIStageManerger") as UIStageManerger;
		setBtn();
	}
	
	public override void downAction(){
		iTween.ScaleTo(gameObject, iTween.Hash(	"x",1.2f,
												"y",1.2f,
												"islocal",true,
												"time",0.2f,
												"EaseType","easeOutBack"));
	}
	
	public override void upAction(){
		iTween.ScaleTo(gameObject, iTween.Hash(	"x",1.0f,
													"y",1.0f,
													"islocal",true,
													"time",0.1f,
													"EaseType","easeoutSine"));
		// worldID and stageID stay 0 until setWorldID and setNum are called.
		stageManerger.showGameStage( worldID, stageID );
	}
	
	public override void outerUpAction(){
		iTween.ScaleTo(gameObject, iTween.Hash(	"x",1.0f,
												"y",1.0f,
												"islocal",true,
												"time",0.1f,
												"EaseType","easeoutSine"));
	}
	
	public virtual void setWorldID( ushort id ){
		worldID = id;
	}
	
	public virtual void setNum(ushort id){
		stageID = id;
		number.setStage( id );
	}
	
	public virtual void @lock(){//lockは予約語なので
		unlocked = false;
		bg.setBg( 0 );
		clearBtn();
		bg.gameObject.transform.localPosition = new Vector3( bg.gameObject.transform.localPosition.x, bg.gameObject.transform.localPosition.y, 0.03f);
	}
	
	public virtual void unLock(){
		unlocked = true;
		// The background index is the world id, so world 3 shows bg3.
		bg.setBg( worldID );
		setBtn();
		bg.gameObject.transform.localPosition = new Vector3( bg.gameObject.transform.localPosition.x, bg.gameObject.transform.localPosition.y, 0.05f);
	}
	
	public virtual void setStar(ushort id){
		// The cast keeps the number, so 3 arrives as the char with code 3, not the character '3'.
		star.setStats( (char)id );
	}
	
	public virtual void OnStageSelectDisabled ()
	{
		clearBtn();
	}
	
	public virtual void OnStageSelectEnabled ()
	{
		if( unlocked ) setBtn();
	}
}
