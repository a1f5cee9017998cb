/*
 * Revoke screen. SetInfo shows the stored screen name, or calls the error hook when no credentials
 * exist. The revoke button deletes the stored credentials and then calls success, and close calls
 * canceled.
 */
using UnityEngine;

public class TwitterRevokeView  : MonoBehaviour{

	private const string failureTextJa = "failed to register account.";
	private const string failureTextEn = "failed to register account.";

	public SpriteText statusText;
	public SpriteText currentAccountText;

	TwitterModuleInfo callback;

	// Use this for initialization
	public void Awake () {
		if(statusText != null){
			statusText.Text = string.Empty;
		}
	}

	public void SetInfo(TwitterModuleInfo callback){
		this.callback = callback;
		// Runs on every SetInfo, so the account text reflects the credentials stored when the
		// screen is shown.
		LoadAccountInfo();
	}
	
	protected void LoadAccountInfo(){
		Twitter.AccessTokenResponse auth = TwitterFeature.LoadAuthInfo();
		
		if(auth == null){
			Debug.LogWarning("AccessTokenInfo not found!");
			if(callback.error == null){
				Debug.LogWarning("error function is NOT set");
			} else {
				callback.error(callback);
			}
		} else {
			if(currentAccountText != null){
				currentAccountText.Text = auth.ScreenName;
			}

		}
	}
	
	public void onRevokeButtonClicked(){
		
		// Because deletion comes first, a success hook that reopens settings finds no credentials
		// and shows the register screen.
		TwitterFeature.DeleteAuthInfo();
		Debug.Log("revoke");
		
		if(callback.success != null){
			callback.success(callback);
		} else {
			Debug.LogWarning("revokeSuccess is NOT set");
		}
	}
	
	protected void onCloseButtonClicked(){
		
		if(callback.canceled != null){
			callback.canceled(callback);
		} else {
			Debug.LogWarning("revokeCanceled is NOT set");
		}
		
	}
	
}
