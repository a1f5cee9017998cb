/*
 * Wraps a Loading component on the same object: it hides it on Awake, forwards hide and begin
 * calls to it, and stops screen dimming at Start.
 */
using UnityEngine;

[System.Serializable]
public class LoadingControl : MonoBehaviour
{
	private Loading loading;
	
	public void Awake()
	{
		loading= GetComponent(typeof(Loading)) as Loading;
	    loading.hide();
    }
 
    public void Start()
    {
    	iPhoneSettings.screenCanDarken = false;
    }
    
    public void HideLoading() {
    	loading.hide();
    }
    
    public void StartLoading() {
    	loading.Begin();
    }
}
