/*
 * Hosts the Twitter screens under this object: one shared background plus one current screen,
 * built from Japanese or English prefabs. Each screen method instantiates a prefab, resets its
 * local transform, replaces the previous screen and passes the TwitterModuleInfo to the view.
 * openAsSettings and openAsPost show the register screen when no credentials are stored, and they
 * replace the success hook so that finishing registration calls them again. keptInfo carries the
 * caller's original hooks across that registration step.
 */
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
		// The prefab set is fixed here once, so a later language change does not switch screens.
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

	void setBackground(){
		// The background is created once and reused by every screen until DestroyContents destroys
		// it.
		if(back == null){
			GameObject created = UnityEngine.Object.Instantiate(backGround) as GameObject;
			created.transform.parent = this.gameObject.transform;
			// validate position
			created.transform.localPosition = Vector3.zero;
			created.transform.localRotation = Quaternion.identity;
			created.transform.localScale = Vector3.one;
			
			back = created;
		}
	}

	public void DestroyContents(){
		// Dropping keptInfo means a later openAsPost uses the hooks it is given, not stale ones.
		keptInfo = null;
		UnityEngine.Object.Destroy(inner);
		UnityEngine.Object.Destroy(back);
	}

	void setInner(GameObject newInner){
		// Only one screen exists at a time; Unity removes the old one at the end of the current
		// frame.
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
		
		GameObject screen = UnityEngine.Object.Instantiate(postPrefab) as GameObject;
		
		screen.transform.parent = this.gameObject.transform;
		screen.transform.localPosition = Vector3.zero;
		screen.transform.localRotation = Quaternion.identity;
		screen.transform.localScale = Vector3.one;

		setInner(screen);

		TwitterPostView view = screen.GetComponent<TwitterPostView>();
		// setTweetEditable should called before SetInfo
		view.setTweetEditable(editable);
		view.SetInfo(callback);
	}
	
	public void accountRegisterScreen(TwitterModuleInfo callback){
		setBackground();
		
		GameObject screen = UnityEngine.Object.Instantiate(registerPrefab) as GameObject;
		
		screen.transform.parent = this.gameObject.transform;
		screen.transform.localPosition = Vector3.zero;
		screen.transform.localRotation = Quaternion.identity;
		screen.transform.localScale = Vector3.one;

		setInner(screen);

		TwitterRegisterView view = screen.GetComponent<TwitterRegisterView>();
		view.SetInfo(callback);
	}
	
	public void accountRevokeScreen(TwitterModuleInfo callback){
		setBackground();
		
		GameObject screen = UnityEngine.Object.Instantiate(revokePrefab) as GameObject;
		
		screen.transform.parent = this.gameObject.transform;
		screen.transform.localPosition = Vector3.zero;
		screen.transform.localRotation = Quaternion.identity;
		screen.transform.localScale = Vector3.one;
		
		setInner(screen);

		TwitterRevokeView view = screen.GetComponent<TwitterRevokeView>();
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
		// Example: a caller passes info with success S. The clone keeps S and info.success becomes
		// openAsPost; once registration saves credentials, openAsPost(info) swaps in the clone, so
		// the post screen reports to S.
		if(auth == null){
			// login
			keptInfo = callback.Clone();
			// on registered
			callback.success = openAsPost;

			accountRegisterScreen(callback);
		} else {
			// on login
			if(keptInfo != null){
				// keptInfo stays set after use, so later calls also get the cloned hooks until
				// DestroyContents.
				callback = keptInfo;
			}
			postTweetScreen(callback);
		}
	}
}
