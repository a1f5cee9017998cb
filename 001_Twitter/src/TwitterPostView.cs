/*
 * Post screen. SetInfo fills the field from the info. Submitting runs prePost, disables both
 * buttons and posts with the stored credentials. onTweetResult then re-enables the buttons, calls
 * success or error (showing the localized failure text), and calls postPost last.
 */
using UnityEngine;

public class TwitterPostView : MonoBehaviour{

	private const string failureTextJa = "つぶやきに失敗しました。";
	private const string failureTextEn = "failed to tweet.";

	public SpriteText statusText;
	public UIButton submitButton;
	public UIButton cancelButton;
	public UITextField tweetField;

	TwitterModuleInfo callback;

	public void Awake(){
		if(tweetField != null){
			tweetField.Text = string.Empty;
		}
		// With an empty info, a cancel before SetInfo logs a warning instead of failing on null.
		callback = new TwitterModuleInfo();
	}

	public void setTweetEditable(bool editable){
		tweetField.controlIsEnabled = editable;
	}

	public void SetInfo(TwitterModuleInfo callback){
		this.callback = callback;
		// Overwrites whatever the field holds, including text set earlier by setTweetString.
		tweetField.Text = callback.tweet;

	}

	public void setTweetString(string tweet){
		tweetField.Text = tweet;
	}

	/// <summary>
	/// With no stored credentials nothing is posted and the failure is reported at once.
	/// </summary>
	public void onSubmitButtonClicked(){
		Twitter.AccessTokenResponse auth = TwitterFeature.LoadAuthInfo();

		if(callback != null && callback.prePost != null){
			callback.prePost();
		}

		// Both buttons stay disabled until onTweetResult runs for this request.
		submitButton.controlIsEnabled = false;
		cancelButton.controlIsEnabled = false;
		if(auth != null) StartCoroutine(TwitterFeature.PostToTwitter(tweetField.Text, auth, onTweetResult));
		else onTweetResult(false);
	}

	protected void onTweetResult(bool success){

		submitButton.controlIsEnabled = true;
		cancelButton.controlIsEnabled = true;

		if(success){
			if(callback.success != null){
				callback.success(callback);
			} else {
				Debug.LogWarning("tweetSuccess is not set");
			}
		} else {
			if(statusText != null){
				// The language is checked on each failure rather than cached like TwitterModule's
				// prefab choice.
				if(Application.systemLanguage == SystemLanguage.Japanese){
					statusText.Text = failureTextJa;
				} else {
					statusText.Text = failureTextEn;
				}
			}
			if(callback.error != null){
				callback.error(callback);
			}
		}

		if(callback != null && callback.postPost != null){
			callback.postPost();
		}
	}

	protected void onCancelButtonClicked(){
		
		if(callback.canceled != null){
			callback.canceled(callback);
		} else {
			Debug.LogWarning("tweetCanceled is NOT set");
		}
		
	}

}
