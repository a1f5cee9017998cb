/*
 * Builds a localized score tweet after a stage and hands it to TwitterContainer for posting.
 * PostTweet records the world, stage and score, then posts at once when saved auth exists, or
 * opens account registration first, whose success callback resumes with PostTweetInner. Outcome
 * callbacks report back to GameManager, and loading show and hide requests go to the tagged
 * LoadingControl.
 */
using UnityEngine;
using Twitter;

public class TweetPoster : MonoBehaviour {
	
	public GameManager gameManager;
	
	private TwitterContainer twitterContainer;
	private LoadingControl loadingControl;
	/// <summary>
	/// Kept as fields because the registration path finishes later in a callback, which reads them
	/// when it builds the text.
	/// </summary>
	private ushort world, stage, score;
	
	private static string TEXT1_ja = "は、";
	private static string TEXT2_ja = "にて★★★(score:";
	private static string TEXT3_ja = " )を獲得!現在[★";
	
	private static string TEXT1_en = " got ★★★ at ";
	private static string TEXT2_en = "(score:";	
	private static string TEXT3_en = ")! Now[★";
	private static string TEXT4 = "]!\n";

	private static string COMMON_INFO_TEXT = "http://vegetable-panic.example/\n#vegetable_panic";


	// Use this for initialization
	void Awake () {
		
		twitterContainer = GetComponent(typeof(TwitterContainer)) as TwitterContainer;
		loadingControl = GameObject.FindWithTag("Loading").GetComponent(typeof(LoadingControl)) as LoadingControl;
		
	}

	public void PostTweet(ushort world, ushort stage, ushort score)
	{
		this.world = world;
		this.stage = stage;
		this.score = score;

		AccessTokenResponse accessToken = TwitterFeature.LoadAuthInfo();
		
		if (accessToken == null) {
			twitterContainer.ShowTwitterAccountRegister( new TwitterModuleInfo("", OnRegisterSuccess, OnRegisterCanceled, OnRegisterError, ShowLoading, HideLoading) );
		} else {
			PostTweetInner();	
		}		
	}

	private void PostTweetInner()
	{
		ushort totalStar=0;
		ushort stagesPerWorld = 12;
		ushort worldIndex;
		// Worlds are 1-based in the star service, hence worldIndex + 1.
		for (worldIndex = 0; worldIndex < StageDataProvider.GetWorldSize(); worldIndex++) totalStar +=  (ushort)StageMaxStarDataService.GetTotalStars((uint)(worldIndex + 1));

		// The maximum assumes 12 stages per world at 3 stars each; with 4 worlds that is 12 * 4 *
		// 3 = 144.
		var maxStar = (ushort)( stagesPerWorld * StageDataProvider.GetWorldSize() * 3 );
		
		// Reloaded here because on the registration path no token existed when PostTweet ran; its
		// screen name opens the text.
		AccessTokenResponse token = TwitterFeature.LoadAuthInfo();
		string text = "";
		// For world 2, stage 5, score 1200 and 40 of 144 stars, the English text is the screen
		// name, then " got ★★★ at 2-5(score:1200)! Now[★40/144]!" and a newline, then the shared
		// footer.
		if (Application.systemLanguage == SystemLanguage.Japanese) text += token.ScreenName + TEXT1_ja + world + "-" + stage + TEXT2_ja + score + TEXT3_ja + totalStar + "/" + maxStar + TEXT4 + COMMON_INFO_TEXT;
		else text += token.ScreenName + TEXT1_en + world + "-" + stage + TEXT2_en + score + TEXT3_en  + totalStar + "/" + maxStar + TEXT4 + COMMON_INFO_TEXT;

		twitterContainer.ShowTwitterPost(new TwitterModuleInfo(text, info => OnPostTweetSuccessFinished(), info => OnPostTweetFinished(), OnPostTweetError, ShowLoading, HideLoading) );
	}


	void ShowLoading()
	{
		loadingControl.StartLoading();
	}

	void HideLoading()
	{
		loadingControl.HideLoading();
	}


	void OnPostTweetFinished ()
	{
		gameManager.OnTwitterPostFinished();
	}

	void OnPostTweetError (TwitterModuleInfo info)
	{
	}

	void OnPostTweetSuccessFinished ()
	{
		gameManager.OnTwitterPostSuccessFinished();
	}

	void OnRegisterSuccess(TwitterModuleInfo info)
	{
		PostTweetInner();
	}

	void OnRegisterCanceled(TwitterModuleInfo info)
	{
		//Register canceled
		gameManager.OnTwitterPostFinished();
	}
	
	void OnRegisterError(TwitterModuleInfo info)
	{
	}

}
