using System;
using UnityEngine;
public class TwitterModule : MonoBehaviour {

	public bool PostTweetEditable;
	public GameObject backGround;

	public GameObject accountRegisterJa;
	public GameObject accountRegisterEn;
	public GameObject accountRevokeJa;
	public GameObject accountRevokeEn;
	public GameObject postTweetJa;
	public GameObject postTweetEn;

	GameObject registerPrefab;
	GameObject revokePrefab;
	GameObject postPrefab;

	GameObject back;
	GameObject inner;
	TwitterModuleInfo keptInfo;

	// Use this for initialization
	void Awake () {
		if(Application.systemLanguage == SystemLanguage.Japanese){
			registerPrefab 	= accountRegisterJa;
			revokePrefab 	= accountRevokeJa;
			postPrefab		= postTweetJa;
		} else {
			registerPrefab 	= accountRegisterEn;
			revokePrefab 	= accountRevokeEn;
			postPrefab		= postTweetEn;
		}
	}

	void destroyInner(){
		UnityEngine.Object.Destroy(inner);
	}

	/// <summary>
	/// Creates the backdrop only once per content set; DestroyContents leaves the field pointing at
	/// a destroyed object, which Unity compares equal to null, so the next screen builds a new
	/// backdrop.
	/// </summary>
	void setBackground(){
		if(back == null){
			GameObject old = UnityEngine.Object.Instantiate(backGround) as GameObject;
			old.transform.parent = this.gameObject.transform;
			// validate position
			old.transform.localPosition = Vector3.zero;
			old.transform.localRotation = Quaternion.identity;
			old.transform.localScale = Vector3.one;
			
			back = old;
		}
	}

	public void DestroyContents(){
		keptInfo = null;
		UnityEngine.Object.Destroy(inner);
		UnityEngine.Object.Destroy(back);
	}

	/// <summary>
	/// Only one inner screen exists at a time: the previous one is destroyed before the new one
	/// takes its place.
	/// </summary>
	void setInner(GameObject newInner){
		UnityEngine.Object.Destroy(inner);
		inner = newInner;

		inner.transform.parent = this.gameObject.transform;
	}

	public void postTweetScreen(TwitterModuleInfo callback){
		postTweetScreen(callback, PostTweetEditable);
	}

	public void postTweetScreen(TwitterModuleInfo callback, bool editable){
		// The error callback runs on missing credentials, and no post screen is built.
		if(TwitterFeature.LoadAuthInfo() == null){
			callback.error(callback);
			return;
		}

		setBackground();
		
		GameObject old = UnityEngine.Object.Instantiate(postPrefab) as GameObject;
		
		old.transform.parent = this.gameObject.transform;
		old.transform.localPosition = Vector3.zero;
		old.transform.localRotation = Quaternion.identity;
		old.transform.localScale = Vector3.one;

		setInner(old);

		TwitterPostView view = old.GetComponent<TwitterPostView>();
		// setTweetEditable should called before SetInfo
		view.setTweetEditable(editable);
		view.SetInfo(callback);
	}
	
	public void accountRegisterScreen(TwitterModuleInfo callback){
		setBackground();
		
		GameObject old = UnityEngine.Object.Instantiate(registerPrefab) as GameObject;
		
		old.transform.parent = this.gameObject.transform;
		old.transform.localPosition = Vector3.zero;
		old.transform.localRotation = Quaternion.identity;
		old.transform.localScale = Vector3.one;

		setInner(old);

		TwitterRegisterView view = old.GetComponent<TwitterRegisterView>();
		view.SetInfo(callback);
	}
	
	public void accountRevokeScreen(TwitterModuleInfo callback){
		setBackground();
		
		GameObject old = UnityEngine.Object.Instantiate(revokePrefab) as GameObject;
		
		old.transform.parent = this.gameObject.transform;
		old.transform.localPosition = Vector3.zero;
		old.transform.localRotation = Quaternion.identity;
		old.transform.localScale = Vector3.one;
		
		setInner(old);

		TwitterRevokeView view = old.GetComponent<TwitterRevokeView>();
		view.SetInfo(callback);
	}

	public void openAsSettings(TwitterModuleInfo callback){
		Twitter.AccessTokenResponse auth = TwitterFeature.LoadAuthInfo();
		// on registered
		callback.success = openAsSettings;
		if(auth == null){
			accountRegisterScreen(callback);
		} else {
			accountRevokeScreen(callback);
		}
	}

	public void openAsPost(TwitterModuleInfo callback){
		Twitter.AccessTokenResponse auth = TwitterFeature.LoadAuthInfo();
		if(auth == null){
			// login
			keptInfo = callback.Clone();
			// on registered
			callback.success = openAsPost;

			accountRegisterScreen(callback);
		} else {
			// on login
			if(keptInfo != null){
				callback = keptInfo;
			}
			postTweetScreen(callback);
		}
	}
}
