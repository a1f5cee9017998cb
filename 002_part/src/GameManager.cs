/*
 * Drives the game flow from title to world select, stage select and play, calling the scene
 * manager, the BGM and the time, quota, score, NG and item facades. Start registers callbacks so
 * that the timer's time-over and the quota's reach-quota events come back as TimeOver and Cleared.
 * StartStage loads a stage's data into the facades, resets the board and leaves play paused until
 * a help page or the mission board leads to Resume. currentWorld and currentStage are shared by
 * retry, next-stage and clear handling.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// GameManager is notified from World Selecting GUI, Stage Selecting GUI, or Screen GUI(like in-game GUI including time, visual effects e.g.)
/// </summary>
[System.Serializable]
public class GameManager : MonoBehaviour {

	public string INQUIRY_URL;
	public string TWITTER_URL;


	public GameObject readyGoPrefab;

	public TimeFacade timeFacade;
	public SceneManager sceneManager;
	public QuotaFacade quotaFacade;
	public ForceEvoluterFacade forceEvoluterFacade;
	public ScoreFacade scoreFacade;
	public NGDetectorFacade ngDetector;
	public VegetableAppearTypeManager appearTypeManager;
	
	public Sun sun;

	StageDataProvider stageDataProvider;
	
	/** Objects which has Global-object roll */
	public PlanetCore planetCore;
	public CubeFactory cubeFactory;
		
	// stage state
	ushort currentWorld = 1;
	ushort currentStage = 1;

	
	BGM bgm;

	/// <summary>
	/// isGamePaused starts true. pausedByConfirmQuit lets CancelQuit resume only a pause that
	/// OpenConfirmQuit caused. allowQuitting tells OnApplicationQuit that the quit came from
	/// ReallyQuit.
	/// </summary>
	bool isGamePaused = true;
	bool pausedByConfirmQuit = false;
	bool allowQuitting = false;
	
	/** unityEngine behaviour on awake */
	public virtual void Awake() {		
		// FindWithTag returns null when no object has the tag, and the GetComponent call on that
		// null then throws.
		GameObject bgmObject = GameObject.FindWithTag("BGM");
		bgm = bgmObject.GetComponent (typeof(BGM)) as BGM;
	}
	 
	/** unityEngine behaviour on start */
	public virtual void Start () {
		// ActionCallable adapts parameterless methods to the ICallable the facades take, and in
		// this class TimeOver and Cleared are reached only through these callbacks.
		timeFacade.SetSunEffect (new ActionCallable (sun.showEffect));
		timeFacade.SetOnTimeOver (new ActionCallable (TimeOver));
		quotaFacade.SetOnReachQuota (new ActionCallable (Cleared));
		
		Resources.UnloadUnusedAssets ();
		StageUnlockLogic.StarsUnlock();
	}

	public virtual void ProvideDailyItem () {
		// None means nothing was given, so the title GUI is enabled at once; otherwise the daily
		// item popup is shown instead.
		var type = ItemProvideLogic.ProvideDailyItemIfNewDay ();
		if (type == ItemType.None) {
			sceneManager.StartCoroutine_Auto (sceneManager.EnableTitleStageGUI());	
		} else {
			ShowDailyItem(type);
		}
	}

	/* Title > WorldSelect > StageSelect > play  */
	public virtual void Title() {
		Pause();
		bgm.PlayTitle();
		bgm.DefaultVolume();
		sceneManager.Title();
	}

	/** play select BGM, show WorldSelect GUI */
	public virtual void WorldSelect() {
		bgm.PlaySelect();
		bgm.DefaultVolume();
		sceneManager.WorldSelect (currentWorld);
	}
	
	/** notified from World Selecting GUI */ 
	public virtual void WorldSelect(uint world) {
		currentWorld = checked((ushort)world);
		WorldSelect (); 
	} 
	
	
		/** notified from World Selecting GUI */
	public virtual void WorldSelectDirect(uint world) {
		currentWorld = checked((ushort)world);
		// The stage manager is looked up by object name on every call, and GameObject.Find returns
		// null when no such object exists.
		UIStageManerger stageManager = GameObject.Find ("UIStageManerger").GetComponent (typeof(UIStageManerger)) as UIStageManerger;
		stageManager.setDirectStage (currentWorld);
	}
	
	
	
	/** notified from World Selecting GUI */
	public virtual void StageSelect() {
		bgm.PlaySelect();
		bgm.DefaultVolume();
		
		sceneManager.StageSelect(currentWorld);
		
		UIStageManerger stageManager = GameObject.Find ("UIStageManerger").GetComponent (typeof(UIStageManerger)) as UIStageManerger;
		stageManager.hideGameStage ();
		
	}
	
	/** notified from World Selecting GUI */ 
	public virtual void StageSelect(uint world) {
		currentWorld = checked((ushort)world);
		StageSelect();
	} 

	public virtual void NextStageAction (){
		// It moves to the next stage while stages remain, then to stage 1 of the next world, and
		// otherwise returns to stage select. For example, in a world of 10 stages with
		// currentStage 10, 10 > 10 fails, so with 3 worlds it starts world 2, stage 1.
		if (StageDataProvider.GetStageSize(checked((short)currentWorld)) > currentStage) {
			Debug.Log("goto next stage");
			StartStage(currentWorld, checked((ushort)(currentStage + 1)));
		} else if (StageDataProvider.GetWorldSize() > currentWorld) {
			Debug.Log("goto next world");
			StartStage(checked((ushort)(currentWorld+1)),1);
		} else {
			StageSelect();
		}
	}
	/** asking datastore stageData with currentWorld and currentStage, use it setting beginning state */
	public virtual void StartStage(ushort world, ushort stage) {
		// Unused assets are unloaded and a garbage collection is forced before the new stage is
		// built.
		Debug.Log("StartStage Unload");
		Resources.UnloadUnusedAssets();
		System.GC.Collect(100);
		
		// item max check
		ItemAmountDataService.CheckMaxAndModify(ItemType.Grow);
		ItemAmountDataService.CheckMaxAndModify(ItemType.Time);

		bgm.StopBgm ();
		bgm.PlayBgm();
		bgm.DefaultVolume();
	
		// These are stored before the stage data is read, because the lookups, the tutorial checks
		// and later Retry and CleardProcess all read them.
		currentWorld = world;
		currentStage = stage;
		
		if (currentWorld == 1 && currentStage == 9) {
			ItemProvideLogic.ProvideTutorialBonusItemIfFirstTime();
		}
		
		sceneManager.SetCurrentStage (currentWorld, currentStage);
		// The checked casts to short throw above 32767, and timeLimit is narrowed to ushort the
		// same way.
		var stageData = StageDataProvider.GetStageData (checked((short)currentWorld), checked((short)currentStage));

		timeFacade.SetCount (checked((ushort)stageData.timeLimit));
		quotaFacade.SetQuotas (new UnityScript.Lang.Array (stageData.quotas));
		ngDetector.SetNGs (stageData.ngVegetables);
		appearTypeManager.SetIgnoreVegetables (stageData.hiddenVegetables);
		scoreFacade.ClearScore ();
		
		UpdateGrowItemAmount ();

		UpdateTimeItemAmount ();
		
		timeFacade.EnableTimer ();
		sceneManager.PlayScreen (new ActionCallable (ResetGame));
		sceneManager.StartCoroutine_Auto (sceneManager.DisableTitleStageGUI ());

		// set to pause state
		Pause ();
		
		// World 1, stages 1, 2, 3, 5, 7 and 9 show tutorial pages 1 to 6 after half a second;
		// every other stage shows the mission board directly.
		if (currentWorld == 1 && currentStage == 1) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial1));
		} else if (currentWorld == 1 && currentStage==2) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial2));
		} else if (currentWorld == 1 && currentStage==3) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial3));
		} else if (currentWorld == 1 && currentStage==5) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial4));
		} else if (currentWorld == 1 && currentStage==7) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial5));
		} else if (currentWorld == 1 && currentStage==9) {
			StartCoroutine_Auto(ShowHelpDelayed(HelpPageMode.Tutorial6));
		} else {
			ShowMissionBoard ();
			// Pause and resume at OnStartClicked
		}
	}

	/// <summary>
	/// A new ReadyGo is created from the prefab on every call and is given postStart before it is
	/// shown.
	/// </summary>
	void ShowReadyGo(Boo.Lang.ICallable postStart){
		GameObject readyGoObject = Instantiate (readyGoPrefab) as GameObject;
		var ready = readyGoObject.GetComponent (typeof(ReadyGo)) as ReadyGo;
		ready.SetPostStart (postStart);
		ready.show();
	}

	public virtual void ShowMissionBoard(){
		sceneManager.ShowMissionBoard ();
	}
	public virtual void OnStartClicked() {
		sceneManager.HideMissionBoard ();
		ShowReadyGo (new ActionCallable (() => Resume ()));
	}

	public virtual System.Collections.IEnumerator ShowHelpDelayed(HelpPageMode mode)  {
		yield return new WaitForSeconds (0.5f);
		ShowHelpPage (mode);
	}
	public virtual void TimeOver() {
		sceneManager.ResultFailureScreen();
	}

	
	/// <summary>
	/// Results are recorded at once, while the success screen opens one second later, after
	/// ShowClearedDelayed has disabled the timer.
	/// </summary>
	public virtual void Cleared() {
		Debug.Log ("Cleared!!");
		CleardProcess ();
		StartCoroutine(ShowClearedDelayed ());
	}

	public virtual System.Collections.IEnumerator ShowClearedDelayed() {
		timeFacade.DisableTimer ();
		yield return new WaitForSeconds (1);
		sceneManager.ResultSuccessScreen ();
	}
	private void CleardProcess () {
		// The score and the star count go through checked ushort casts, so an out-of-range value
		// throws.
		var score = checked((ushort)scoreFacade.GetScore ());
		var stars = checked((ushort)ScoreDataService.HowManyStars (currentWorld, currentStage, score));
		StageMaxStarDataService.UpdateIfNewRecord (currentWorld, currentStage, stars);
		
		var bonusItem = ItemType.None;
		var show = false;
		// Three or more stars allow a bonus draw, which can still return None; show is true even
		// then.
		if (stars >= 3) {
			bonusItem = ItemProvideLogic.ProvideBonusItem();
			show = true;
		}
		
		StageUnlockLogic.ProgressingUnlock (StageDataProvider.GetNextWorld (currentWorld, currentStage) , 
		                                    StageDataProvider.GetNextStage(currentWorld, currentStage));

		if(StageUnlockLogic.StarsUnlock()) {
			UIStageManerger stageManager = GameObject.Find ("UIStageManerger").GetComponent (typeof(UIStageManerger)) as UIStageManerger;
			stageManager.resetStage ();
		}
		bool worldCleared = false;
		// Only a world's last stage can earn the world bonus, and only on its first clear. In that
		// case the next-stage button is enabled without checking IsNextStageExists.
		if (currentStage == StageDataProvider.GetStageSize (checked((short)currentWorld))) {
			worldCleared = ItemProvideLogic.ProvideWorldClearedBonusIfFirstTime (currentWorld);
		}
		if (worldCleared) {
			UIStageManerger stageManager = GameObject.Find ("UIStageManerger").GetComponent (typeof(UIStageManerger)) as UIStageManerger;
			stageManager.resetStage ();
			sceneManager.NextStageEnabled (true);
			sceneManager.NextStageAsBonusGot ();
		} else {
			sceneManager.NextStageEnabled (StageDataProvider.IsNextStageExists (currentWorld, currentStage));
		}
		sceneManager.SetResultInfo(score, stars, bonusItem, show);

	}

	public virtual void ShowBonusProvided () {
		sceneManager.ShowClearedBonus (currentWorld);
	}
	
	/// gui and planet stop movining and so on
	public virtual void PauseGame() {
		bgm.CalmDown ();
		sceneManager.PauseScreen ();
	}
	public virtual System.Collections.IEnumerator ResumeGame() {
		// The one-frame wait comes before the volume, the play screen and the resume broadcast are
		// restored.
		yield return null;

		bgm.DefaultVolume();
		sceneManager.PlayScreen (null);
		// Resume is an iterator, so its body runs only when it is started as a coroutine, as here.
		StartCoroutine_Auto (Resume ());
	}

	public virtual void Pause() {
		isGamePaused = true;

		// FindObjectsOfType returns the active objects, and DontRequireReceiver skips any object
		// whose scripts lack OnGamePlayPaused instead of logging an error.
		GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject o in objects) {
			o.SendMessage("OnGamePlayPaused", SendMessageOptions.DontRequireReceiver);  
		}
	}

	public virtual System.Collections.IEnumerator Resume() {
		// The flag is cleared and the broadcast sent on the coroutine's first step, and the final
		// yield ends it one frame later.
		isGamePaused = false;

		GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject o in objects) {
			o.SendMessage("OnGamePlayResumed", SendMessageOptions.DontRequireReceiver);  
		}
		yield return null;
	}
	public virtual void Mute() {
		GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject o in objects) {
			o.SendMessage("OnAudioMuted", SendMessageOptions.DontRequireReceiver);  
		}
		// The message is broadcast first, and the setting is then stored through MuteDataService;
		// Unmute mirrors this.
		MuteDataService.Mute ();
	}
	
	public virtual void Unmute() {
		GameObject[] objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject o in objects) {
			o.SendMessage("OnAudioUnMuted", SendMessageOptions.DontRequireReceiver);  
		}
		MuteDataService.UnMute ();
	}

	/** call me when TitleSelect, WorldSelect Clicked */
	public virtual void GracefulStop () {
	}
	
	/** call me when you press 'Retry' button in Success or Failure Popup */
	public virtual void Retry() {
		StartStage(currentWorld, currentStage);
	}
	
	
	public virtual void ResetGame() {
		// Resets the core's state, installs a newly generated normal cube, then destroys every
		// vegetable and seeds all positions again.
		planetCore.ResetState ();
		
		var cube = cubeFactory.Generate (CubeType.Normal);
		planetCore.SetCube(cube);
		
		planetCore.DestroyAllVegitables();
		planetCore.SeedAllPositions(true);
	}

	public virtual void AddCount () {
		// The displayed Time item count is refreshed after each change, as ForceEvolveToAdultTop
		// does for Grow items.
		timeFacade.AddCount ();
		UpdateTimeItemAmount ();
	}
	
	public virtual void UpdateTimeItemAmount (){
		ushort amount = timeFacade.GetAmount ();
		sceneManager.UpdateTimeItemAmount (amount);
	}
	
	public virtual void ForceEvolveToAdultTop(){
		forceEvoluterFacade.ForceEvolveToAdultTop ();
		UpdateGrowItemAmount ();
	}

	public virtual void UpdateGrowItemAmount (){
		var amount = forceEvoluterFacade.GetAmount ();
		sceneManager.UpdateGrowItemAmount (amount);
	}



	public virtual void ShowPausedHelpPage () {
		bgm.CalmDown ();
		sceneManager.ShowPausedHelp ();
	}
	
	public virtual void ShowHelpPage (HelpPageMode mode) {
		bgm.CalmDown ();
		sceneManager.ShowHelpPage (mode);
	}
	/// <summary>
	/// Help opened during play ends by resuming through ResumeGame, while EndOfTutorial instead
	/// shows the mission board, so play waits for the start button.
	/// </summary>
	public virtual void EndOfHelp () {
		sceneManager.HideHelpPage();
		bgm.DefaultVolume();
		StartCoroutine_Auto(ResumeGame());
	}
	public virtual void EndOfTutorial () {
		sceneManager.HideHelpPage ();
		bgm.DefaultVolume();
		ShowMissionBoard ();
	}

	public virtual void ShowDailyItem (ItemType type) {
		sceneManager.ShowDailyItem (type);
	}
	public virtual void HideDailyItem () {
		sceneManager.HideDailyItem ();
	}

	public virtual void ShowScoreSheet() {
		// Pauses before the sheet opens, and HideScoreSheet resumes play when it closes.
		Pause ();
		sceneManager.ShowScoreSheet ();
	}
	
	public virtual void HideScoreSheet() {
		StartCoroutine_Auto (Resume ());
		sceneManager.HideScoreSheet ();
	}
	


	public virtual void ShowTwitterSettings () {
		sceneManager.StartCoroutine_Auto (sceneManager.DisableTitleStageGUI ());
		sceneManager.ShowTwitterSettings ();
	}
	public virtual void CloseTwitterSettings () {
		sceneManager.CloseTwitterSettings ();
		sceneManager.StartCoroutine_Auto (sceneManager.EnableTitleStageGUI ());
	}
	
	public virtual void HideAll () {
		sceneManager.HideAll ();
	}
	
	public virtual void OnTwitterPostSuccessFinished () {
		sceneManager.FinishTwitterPost ();
	}
	
	public virtual void OnTwitterPostFinished () {
		sceneManager.CloseTwitterPost ();
	}

	public virtual void OpenInquiry () {
		sceneManager.ShowFAQ ();
	}
	public virtual void OpenInquiryURL () {
		Application.OpenURL(INQUIRY_URL);
	}
	
	public virtual void CloseInquiry () {
		sceneManager.Title ();
	}
	
	
	public virtual void OpenAppinfo () {
		sceneManager.ShowAppinfo ();
	}
	
	public virtual void CloseAppinfo () {
		sceneManager.Title ();
	}
	
	public virtual void OpenTwitterURL () {
		Application.OpenURL(TWITTER_URL);
	}
	



	public virtual void OpenConfirmQuit () {
		// If play is already paused it is left alone, so CancelQuit will not resume it. Otherwise
		// the pause is recorded so that cancelling undoes it.
		if(!isGamePaused){
			pausedByConfirmQuit = true;
			Pause();
		}
		sceneManager.ShowQuit();
	}
	public virtual void CancelQuit () {
		sceneManager.HideQuit ();
		if(pausedByConfirmQuit){
			pausedByConfirmQuit = false;
			StartCoroutine_Auto (Resume ());
		}
	}
	public virtual void ReallyQuit () {
		// allowQuitting is set before Quit so that OnApplicationQuit does not cancel it, and the
		// coroutine calls Quit again half a second later.
		allowQuitting = true;
		Application.Quit();
		StartCoroutine (QuitCoroutine());
	}
	public virtual System.Collections.IEnumerator QuitCoroutine() {
		yield return new WaitForSeconds (0.5f);
		Application.Quit();
	}
	public virtual void OnApplicationQuit() {
		// A quit not started by ReallyQuit is cancelled and handled like pressing cancel in the
		// quit dialog.
		if(!allowQuitting){
			Application.CancelQuit ();
			CancelQuit ();
		}
	}
	
	public virtual void Update() {
		// Escape, which is the back button on Android, counts only on that platform, while q
		// counts on every platform. GetKey stays true while the key is held, so OpenConfirmQuit
		// runs every frame: the first call pauses, and later calls only show the dialog again.
		if (Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) {
			OpenConfirmQuit ();
		} else if(Input.GetKey("q")) {
			OpenConfirmQuit ();
		}
	}

	
	public virtual void Main () { }
}
