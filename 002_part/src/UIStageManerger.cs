/*
 * Runs the menu flow between the title, world, detail and stage screens by sliding this object and
 * the star backdrop with iTween and telling GameManager which mode to enter. The stage UI prefab
 * is created on the first startStage call, and Update finishes its setup on the first frame it
 * sees the instance, after which worldManerger is available. resetStage relocks stages and shows
 * the total of best stars; it and the world methods need that setup done first. currentScreen
 * drives backAction and decides whether setStage plays a button sound.
 */
using UnityEngine;

public class UIStageManerger : MonoBehaviour {
	
		public	GameObject	UIStageObj;
		public	GameObject	starBack;
		public	GameObject	titleObj;
		public	TotalNumberContainer	starTotalNumber;
		public	TitleBtn					startUIBtn;
		public	SoundBtn					soundUIBtn;
		public	SettingBtn					settingUIBtn;
		public	InfoBtn						infoUIBtn;
		public	MailBtn						mailUIBtn;
		public	TwitterBtn					twitterUIBtn;
		public	BackBtn						backUIBtn;
		private	UIStage				uiStage;
		private	TitleManerger		title;
		private WorldManerger 		worldManerger;
		/// <summary>
		/// Empty until the first setStage or setDirectStage; after that it is one of title, world,
		/// detail or stage.
		/// </summary>
		private	string				currentScreen = "";
		private	bool				loaded;
		private	GameManager			gameManager;
		private	GameObject 			uiStageInstance;
		private	SE					se;
		/// <summary>
		/// Cleared when a slide starts and set again by setActive when iTween's oncomplete fires.
		/// </summary>
		private bool				activeStats;
	
	
	// Use this for initialization
	void Awake () {
		gameManager = GameObject.Find("GameManager").GetComponent("GameManager") as GameManager;
		se = GetComponent("SE") as SE;
		title = titleObj.GetComponent("TitleManerger") as TitleManerger;
	}
	
	void Start () {
		//objダイナミックに登録しないとだめなので、Startから呼び出し。おそらく順序。
		title.showTitle(new ActionCallable(se.TitleCall));
	}
	
	
	/// <summary>
	/// Sums GetMaxStar over every stage of every world, with worlds and stages both counted from 1;
	/// for example two worlds of 12 stages with 3 stars each give 72.
	/// </summary>
	public virtual void resetStage(){
		worldManerger.setStageLock();
		//すべて取得している星の数を求める
		ushort starNum = 0;
		ushort world=1;
		ushort stage=1;
		for( world=1; world <= StageDataProvider.GetWorldSize(); world++){
			for( stage=1; stage <= StageDataProvider.GetStageSize((short)world); stage++ ){
				starNum += (ushort)StageMaxStarDataService.GetMaxStar( world, stage );
			}
		}
		starTotalNumber.setTotalStar( starNum );
	}
	
	public virtual void startStage(){
		se.Button1();
		// Only the first call instantiates the prefab; setup then waits for Update, so that call
		// neither slides nor recounts.
		if( loaded ){
			setStage("world");
			resetStage();
		}else{
			uiStageInstance = Instantiate( UIStageObj ) as GameObject;
			uiStageInstance.transform.parent = gameObject.transform;
		    uiStage = uiStageInstance.GetComponent("UIStage") as UIStage;
			
		}
	}
	
	public virtual void Update(){
		if( uiStageInstance != null && !loaded){
			// Disabling stops Update after the one-time setup, and loaded makes later startStage
			// calls reuse the existing UI.
			enabled = false;
			loaded = true;
			setStage("world");
			worldManerger = uiStage.getWorldManerger();
			resetStage();
		}
	}
	
	public virtual void backAction(){
	
		se.Button2();
		// Each check reads currentScreen before setStage changes it, so one back press moves only one
		// level.
		if( currentScreen == "world" )setStage("title");
		if( currentScreen == "detail" )setStage("world");
	}
	
	
	
	public virtual void setStage( string screen ){
		// Backward moves skip Button1 because backAction has already played Button2 for the same
		// press.
		if( (currentScreen == "world" && screen=="title")||(currentScreen=="detail" && screen=="world") ){
			//おさえた気になるためのなにもしないSE。
		}else{
			se.Button1();
		}
		backUIBtn.setBtn();
		currentScreen = screen;
		activeStats = false;
		// Target local y for this object is 0 for title, 20 for world, 40 for detail and 60 for
		// stage; the star backdrop sits at 0 for title and world and at -20 otherwise, and each
		// slide takes 0.4 seconds. Any other screen name still updates currentScreen but moves
		// nothing.
		if( screen == "title" ){
			gameManager.Title();
			iTween.MoveTo(starBack, iTween.Hash("y",0,
												"islocal",true,
												"time",0.4f,
												"EaseType","easeOutExpo"));
			
			iTween.MoveTo(gameObject, iTween.Hash(	"y",0,
													"islocal",true,
													"time",0.4f,
													"EaseType","easeOutExpo",
													"oncomplete","setActive"));
		}
		if( screen == "world" ){
			gameManager.WorldSelect();
			iTween.MoveTo(starBack, iTween.Hash("y",0,
												"islocal",true,
												"time",0.4f,
												"EaseType","easeOutExpo"));
			
			iTween.MoveTo(gameObject, iTween.Hash(	"y",20,
													"islocal",true,
													"time",0.4f,
													"EaseType","easeOutExpo",
													"oncomplete","setActive"));
		}
		if( screen == "detail" ){
			gameManager.WorldSelect();
			iTween.MoveTo(starBack, iTween.Hash("y",-20,
												"islocal",true,
												"time",0.4f,
												"EaseType","easeOutExpo"));
			
			iTween.MoveTo(gameObject, iTween.Hash(	"y",40,
													"islocal",true,
													"time",0.4f,
													"EaseType","easeOutExpo",
													"oncomplete","setActive"));
		}
		if( screen == "stage" ){
			iTween.MoveTo(starBack, iTween.Hash("y",-20,
												"islocal",true,
												"time",0.4f,
												"EaseType","easeOutExpo"));
			
			iTween.MoveTo(gameObject, iTween.Hash(	"y",60,
													"islocal",true,
													"time",0.4f,
													"EaseType","easeOutExpo",
													"oncomplete","setActive"));
		}
	}
	
	public virtual void setWorldID( ushort id ){
		worldManerger.setCurrentWorld(id);
	}
	
	/// <summary>
	/// Jumps straight to the world screen without animation, placing both objects at the same y
	/// values setStage uses for world and setting currentScreen directly so no sound plays.
	/// </summary>
	public virtual void setDirectStage( ushort id){
		currentScreen = "world";
		gameManager.WorldSelect();
		starBack.transform.localPosition = new Vector3( starBack.transform.localPosition.x, 0, starBack.transform.localPosition.z );
		gameObject.transform.localPosition = new Vector3( gameObject.transform.localPosition.x, 20.0f,gameObject.transform.localPosition.z );
		worldManerger.setDirectStage( id );
		resetStage();
	}
	
	
	public virtual void showGameStage( ushort worldID, ushort stageID ){
		se.Button1();
		setStage("stage");
		gameManager.StartStage( worldID, stageID);
	}
	
	public virtual void showInfo(){
		se.Button2();
		gameManager.OpenAppinfo();
	}
	
	public virtual void showMail(){
		se.Button2();
		gameManager.OpenInquiry();
	}
	
	public virtual void showTwitter(){
		se.Button2();
		gameManager.OpenTwitterURL();
	}
	
	
	public virtual void setSound(){
		se.Button2();
		soundUIBtn.setSound();
	}
	
	
	/// <summary>
	/// Going from stage to detail is not a backward move, so setStage plays Button1; the recount
	/// then reflects the stars held after the stage just left.
	/// </summary>
	public virtual void hideGameStage(){
		setStage("detail");
		resetStage();
	}
	
	public virtual void ButtonSound(){
		se.Button1();
	}
	
	public virtual void setActive(){
		activeStats = true;
	}
	
	public virtual string getCurrentScreen(){
		return currentScreen;
	}
	
	public virtual void OnTitleDisabled ()
	{
		startUIBtn.clearBtn();
		soundUIBtn.clearBtn();
		settingUIBtn.clearBtn();
		infoUIBtn.clearBtn();
		mailUIBtn.clearBtn();
		twitterUIBtn.clearBtn();
		backUIBtn.clearBtn();
	}
	
	public virtual void OnTitleEnabled(){
		startUIBtn.setBtn();
		soundUIBtn.setBtn();
		settingUIBtn.setBtn();
		infoUIBtn.setBtn();
		mailUIBtn.setBtn();
		twitterUIBtn.setBtn();
		backUIBtn.setBtn();
	}
}
