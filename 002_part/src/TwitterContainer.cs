/*
 * Hosts one TwitterModule, created from a prefab in Awake, and opens its post, account
 * registration and settings screens. The post and registration openers pause the game first; the
 * settings view does not. Callers may pass their own callbacks, while the post view opened without
 * arguments destroys the module's contents on success or cancel, and settings success or cancel
 * closes settings through GameManager.
 */
using UnityEngine;

public class TwitterContainer : MonoBehaviour {
	
	public GameManager gameManager;
	public GameObject twitterModuleObjPrefab;  //contain twitter module
	private TwitterModule twitterModule;
	private LoadingControl loadingControl;

	// Use this for initialization
	void Awake () {
		// The instance is parented and its local transform reset so it sits at the container's
		// origin with no rotation and unit scale.
		GameObject moduleObject = Instantiate(twitterModuleObjPrefab) as GameObject;
		moduleObject.transform.parent = transform;
		moduleObject.transform.localPosition = Vector3.zero;
		moduleObject.transform.localRotation = Quaternion.identity;
		moduleObject.transform.localScale = Vector3.one;
		twitterModule = moduleObject.GetComponent(typeof(TwitterModule)) as TwitterModule;
		// Needs an object tagged Loading that carries a LoadingControl to exist by the time Awake
		// runs.
		loadingControl = GameObject.FindWithTag("Loading").GetComponent(typeof(LoadingControl)) as LoadingControl;
	}
	
	public virtual void ShowTwitterPostView () {
		gameManager.Pause();
		twitterModule.openAsPost(new TwitterModuleInfo("", info => OnSuccessPost(), info => OnCancelPost(), info => OnErrorPost()));
	}


	protected virtual void ShowLoading()
	{
		loadingControl.StartLoading();
	}


	protected virtual void HideLoading()
	{
		loadingControl.HideLoading();
	}


	protected virtual void OnSuccessPost ()
	{
		twitterModule.DestroyContents();
	}
	
	protected virtual void OnCancelPost ()
	{
		twitterModule.DestroyContents();
	}
	
	protected virtual void OnErrorPost ()
	{
	}
	

	public virtual void ShowTwitterAccountRegister(TwitterModuleInfo callback)
	{
		gameManager.Pause();
		twitterModule.accountRegisterScreen( callback );

	}
	
	public virtual void ShowTwitterPost(TwitterModuleInfo callback)
	{
		gameManager.Pause();
		twitterModule.openAsPost( callback );
	}
	
	public virtual void ShowTwitterSettingsView ()
	{
		twitterModule.openAsSettings(new TwitterModuleInfo("", info => OnSuccessSettings(), info => OnCancelSettings(), info => OnErrorSettings(), ShowLoading, HideLoading));
	}
	
	protected virtual void OnSuccessSettings ()
	{
		gameManager.CloseTwitterSettings();
	}
	
	protected virtual void OnCancelSettings ()
	{
		gameManager.CloseTwitterSettings();
	}
	
	protected virtual void OnErrorSettings ()
	{
	}


	public virtual void DestroyContents()
	{
		twitterModule.DestroyContents();
	}
	
	
}
