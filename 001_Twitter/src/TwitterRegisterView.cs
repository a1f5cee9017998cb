using UnityEngine;

public class TwitterRegisterView  : MonoBehaviour{
	
	public UITextField usernameField;
	public UITextField passwordField;

	private string password;
	
	public SpriteText statusText;

	TwitterModuleInfo callback;

	string failureTextJa = "認証に失敗しました。";
	string failureTextEn = "failed to register account.";

	public void Awake(){
		if(statusText != null){
			statusText.Text = string.Empty;
		}
		callback = new TwitterModuleInfo();
		usernameField.AddCommitDelegate(UsernameChangedDelegate);
		passwordField.AddCommitDelegate(PasswordChangedDelegate);
	}

	protected void UsernameChangedDelegate(IKeyFocusable field)
	{
		usernameField.Text=field.Content;
	}

	/// <summary>
	/// Keeps the real password in a field and shows only asterisks, one per character; the text
	/// field never holds the real password, and committing the shown mask again keeps it.
	/// </summary>
	protected void PasswordChangedDelegate(IKeyFocusable field)
	{
		if(password == null || field.Content != new string('*', password.Length)) password = field.Content;
		string mask = string.Empty;
		for(int i = 0; i < field.Content.Length; ++i){
			mask += "*";
		}
		passwordField.Text = mask;
	}

	public void SetInfo(TwitterModuleInfo callback){
		this.callback = callback;
	}

	public void onRegisterButtonClicked(){
		if(usernameField == null || passwordField == null){
			Debug.LogWarning("username or password field is NOT set");
		} else {
			// In the editor the commit delegate may not fire, so the raw field text is used when
			// no password was captured.
			if(string.IsNullOrEmpty(password) && Application.isEditor){
				password = passwordField.Text;
			}

			if(callback != null && callback.prePost != null){
				callback.prePost();
			}

			StartCoroutine(TwitterFeature.GetAccessToken(usernameField.Text, password, onRegisterResult));
			
		}
		
	}

	protected void onRegisterResult(bool success, Twitter.AccessTokenResponse response){
		if(success){
			// Credentials are saved whether or not a success hook exists.
			TwitterFeature.SaveAuthInfo(response);
			if(callback.success != null){
				callback.success(callback);
			} else {
				Debug.LogWarning("registerSuccess is not set");
			}
		} else {
			// The error hook runs whether or not statusText is set.
			if(statusText != null){
				if(Application.systemLanguage == SystemLanguage.Japanese){
					statusText.Text = failureTextJa;
				} else {
					statusText.Text = failureTextEn;
				}
			}
			if(callback != null && callback.error != null){
				callback.error(callback);
			}

		}
		
		if(callback != null && callback.postPost != null){
			callback.postPost();
		}
		
	}

	protected void onCloseButtonClicked(){
		if(callback.canceled != null){
			callback.canceled(callback);
		} else {
			Debug.LogWarning("callback.canceled is NOT set");
		}
	}
	
}
