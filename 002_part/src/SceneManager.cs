/*
 * Switches the game's screens by enabling and disabling GUI components assigned in the inspector.
 * Most Show methods call HideAll first to turn every overlay off, then re-enable the bar and the
 * one panel they need. The in-play HUD is handled separately by ShowPlayScreen and HidePlayScreen,
 * which also toggle camera layers 10 and 11. Title and stage-select objects are told to enable or
 * disable themselves through messages broadcast after a short delay.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

public class SceneManager : MonoBehaviour
{
/// <summary>
/// Every method dereferences these fields directly, so each one needs an assigned reference.
/// </summary>
public AmebaBar bar;
public BackTexture back;
public StageResultFailure stageResultFailure;
public StageResultSuccess stageResultSuccess;
public MissionBoard missionBoard;
public Pause pause;
public HelpPage help;
public ClearedBonus clearedBonus;
public FAQ faq;
public Appinfo appinfo;
public Quit quit;
public ScoreSheet scoreSheet;
public DailyItem dailyItem;
public PlayGUI playGui;
public GameObject playGui2;
public TwitterContainer twitterContainer;
public Sun sun;
public DisplayQuotas quotas;
public DisplayNGs ngs;
public DisplayScore score;
public void Awake() {
	// The scene opens with every overlay off except the bar, and with the play HUD visible.
	HideAll();
	bar.enabled = true;
	ShowPlayScreen();
}
/// <summary>
/// This leaves the HUD parts, scoreSheet and quit's counterpart screens alone, apart from score.
/// Callers that still want the score must re-enable it afterwards.
/// </summary>
public void HideAll () {
	bar.enabled = false;
	stageResultFailure.enabled = false;
	stageResultSuccess.enabled = false;
	missionBoard.enabled = false;
	pause.enabled = false;
	help.enabled = false;
	clearedBonus.enabled = false;
	score.enabled = false;
	faq.enabled = false;
	quit.enabled = false;
	dailyItem.enabled = false;
	appinfo.enabled = false;
}
/// <summary>
/// Sends the same world and stage numbers to the four panels that display them.
/// </summary>
public void SetCurrentStage (ushort currentWorld, ushort currentStage) {
	pause.SetCurrentStage(currentWorld, currentStage);
	missionBoard.SetCurrentStage(currentWorld, currentStage);
	stageResultSuccess.SetCurrentStage(currentWorld, currentStage);
	stageResultFailure.SetCurrentStage(currentWorld, currentStage);
}
/// <summary>
/// The uint score is cast to int for the success panel.
/// </summary>
public void SetResultInfo (uint score, ushort star, ItemType item, bool tweetable) {
	stageResultSuccess.SetScore((int)score);
	stageResultSuccess.SetStars(star);
	stageResultSuccess.SetResultItem(item);
	stageResultSuccess.SetTweetable(tweetable);
}
public void UpdateTimeItemAmount (uint amount) { playGui.UpdateTimeItemAmount(amount); }
public void UpdateGrowItemAmount (uint amount) { playGui.UpdateGrowItemAmount(amount); }
public void NextStageEnabled (bool enable) { stageResultSuccess.NextButtonEnabled(enable); }
public void NextStageAsBonusGot () { stageResultSuccess.NextStageAsBonusGot(); }
public void ShowClearedBonus (uint world) {
	Debug.Log("ShowClearedBonus");
	HideAll();
	bar.enabled = true;
	// The world number is narrowed to ushort for the bonus panel.
	clearedBonus.SetCurrentWorld((ushort)world);
	clearedBonus.enabled = true;
}
public void ShowHelpPage (HelpPageMode mode) {
	HideAll();
	bar.enabled = true;
	help.SetMode(mode);
	help.enabled = true;
}
public void ShowDailyItem (ItemType type) {
	HideAll();
	bar.enabled = true;
	dailyItem.SetMode(type);
	dailyItem.enabled = true;
}
public void HideDailyItem () {
	HideAll();
	// Leaving the daily item returns the title and stage-select objects through their enable
	// messages, which arrive after the delay.
	StartCoroutine(EnableTitleStageGUI());
}
public void ShowPausedHelp () {
	HideAll();
	bar.enabled = true;
	help.SetMode(HelpPageMode.All);
	help.enabled = true;
}
public void HideHelpPage () { HideAll(); }
public void ShowMissionBoard () {
	HideAll();
	// The mission board appears alongside the score but without the bar.
	missionBoard.enabled = true;
	score.enabled = true;
}
public void HideMissionBoard () {
	HideAll();
	score.enabled = true;
}
public void ResultFailureScreen () {
	HideAll();
	bar.enabled = true;
	stageResultFailure.enabled = true;
}
public void ResultSuccessScreen () {
	HideAll();
	bar.enabled = true;
	stageResultSuccess.enabled = true;
}
public void PauseScreen () {
	HideAll();
	bar.enabled = true;
	// Pausing keeps the play HUD visible beneath the pause panel.
	ShowPlayScreen();
	pause.enabled = true;
}
public void Title () {
	// The coroutine waits before broadcasting, so the messages arrive after HideAll and the
	// background change below.
	StartCoroutine(EnableTitleStageGUI());
	HideAll();
	bar.enabled = true;
	HidePlayScreen();
	back.ChangeTexture(BackType.Full);
}
/// <summary>
/// This overload only switches the background; the ushort overload performs the full title-style
/// setup.
/// </summary>
public void WorldSelect () { back.ChangeTexture(BackType.Play); }
public void WorldSelect (ushort world) {
	StartCoroutine(EnableTitleStageGUI());
	HideAll();
	bar.enabled = true;
	HidePlayScreen();
	back.ChangeTexture(BackType.Full);
}
/// <summary>
/// Unlike Title and WorldSelect(ushort), this sends no enable broadcast.
/// </summary>
public void StageSelect (ushort world) {
	HideAll();
	HidePlayScreen();
	bar.enabled = true;
	back.ChangeTexture(BackType.Full);
}
public void ShowFAQ () {
	HideAll();
	// While the FAQ is shown, title and stage-select objects receive their disable messages after
	// the delay.
	StartCoroutine(DisableTitleStageGUI());
	bar.enabled = true;
	faq.enabled = true;
}
public void ShowAppinfo () {
	HideAll();
	StartCoroutine(DisableTitleStageGUI());
	bar.enabled = true;
	appinfo.enabled = true;
}
public void ShowQuit () {
	// Quit is layered over the current screen without HideAll, and HideQuit undoes both steps.
	StartCoroutine(DisableTitleStageGUI());
	quit.enabled = true;
}
public void HideQuit () {
	StartCoroutine(EnableTitleStageGUI());
	quit.enabled = false;
}
/// <summary>
/// The score sheet is toggled on its own; HideAll never changes it.
/// </summary>
public void ShowScoreSheet () {
	scoreSheet.enabled = true;
}
public void HideScoreSheet () {
	scoreSheet.enabled = false;
}
public void ShowTwitterSettings () {
	Debug.Log("show twitter settings called");
	twitterContainer.ShowTwitterSettingsView();
}
public void CloseTwitterSettings () {
	twitterContainer.DestroyContents();
}
/// <summary>
/// Returns to the success screen and leaves the tweet option unchanged. FinishTwitterPost also
/// marks the result as no longer tweetable.
/// </summary>
public void CloseTwitterPost () {
	twitterContainer.DestroyContents();
	ResultSuccessScreen();
}
public void FinishTwitterPost () {
	twitterContainer.DestroyContents();
	stageResultSuccess.SetTweetable(false);
	ResultSuccessScreen();
}
public void PlayScreen (ICallable preShowPlayScreen) {
	back.ChangeTexture(BackType.Play);
	HideAll();
	// The optional callback runs after the overlays are hidden and the play background is set, but
	// before the HUD appears.
	if (preShowPlayScreen != null) { preShowPlayScreen.Call(new object[0]); }
	ShowPlayScreen();
}
public void ShowPlayScreen () {
	// Adds layers 10 and 11 to the main camera's mask: (1<<10)|(1<<11) is 1024+2048 = 3072.
	// HidePlayScreen clears the same bits.
	Camera.main.cullingMask |= ((1 << 10) | (1 << 11));
	playGui.enabled = true;
	// playGui2 is a whole GameObject, so it is switched with active rather than with a component's
	// enabled flag.
	playGui2.active = true;
	ngs.Show();
	sun.show();
	score.enabled = true;
	quotas.enabled = true;
}
public void HidePlayScreen () {
	Camera.main.cullingMask &= ~((1 << 10) | (1 << 11));
	playGui.enabled = false;
	playGui2.active = false;
	ngs.Hide();
	sun.hide();
	quotas.enabled = false;
	score.enabled = false;
}
public void ShowTitleScreen () {
	GameObject topGUICamera = GameObject.FindWithTag("TopGUICamera");
	Camera cam = topGUICamera.GetComponent(typeof(Camera)) as Camera;
	// Sets bit 14 (value 16384) on the camera of the TopGUICamera-tagged object; HideTitleScreen
	// clears it.
	cam.cullingMask |= (1 << 14);
}
public void HideTitleScreen () {
	GameObject topGUICamera = GameObject.FindWithTag("TopGUICamera");
	Camera cam = topGUICamera.GetComponent(typeof(Camera)) as Camera;
	cam.cullingMask &= ~(1 << 14);
}
public IEnumerator DisableTitleStageGUI () {
	// Waits 0.1 s, then messages every active GameObject. DontRequireReceiver lets objects without
	// a handler be skipped without error.
	yield return new WaitForSeconds(0.1f);
	GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
	// Every object receives OnTitleDisabled before any object receives OnStageSelectDisabled.
	for (int i = 0, l = objects.Length; i < l; i++) objects[i].SendMessage("OnTitleDisabled", SendMessageOptions.DontRequireReceiver);
	for (int i = 0, l = objects.Length; i < l; i++) objects[i].SendMessage("OnStageSelectDisabled", SendMessageOptions.DontRequireReceiver);
}
public IEnumerator EnableTitleStageGUI () {
	yield return new WaitForSeconds(0.1f);
	GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
	// The same two-pass order applies here: every object gets OnTitleEnabled before any gets
	// OnStageSelectEnabled.
	for (int i = 0, l = objects.Length; i < l; i++) objects[i].SendMessage("OnTitleEnabled", SendMessageOptions.DontRequireReceiver);
	for (int i = 0, l = objects.Length; i < l; i++) objects[i].SendMessage("OnStageSelectEnabled", SendMessageOptions.DontRequireReceiver);
	}
public void Main () {
	}
}
