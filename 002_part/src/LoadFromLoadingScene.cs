/*
 * Starts loading the Vegetable scene asynchronously at high background priority as soon as the
 * object starts, and keeps the screen from dimming meanwhile. The coroutine ends when the load
 * completes.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LoadFromLoadingScene : MonoBehaviour
{
	
	public void Awake()
	{
    }
 
    public IEnumerator Start()
    {
    	iPhoneSettings.screenCanDarken = false;
    	
        Debug.Log("start background scene loading...");
 
        Application.backgroundLoadingPriority = ThreadPriority.High;
 
        AsyncOperation async = Application.LoadLevelAsync("Vegetable");
        yield return async;
    }
 
    public IEnumerator Progress(AsyncOperation async)
    {
        while(true)
        {
            yield return null;
        }
    }
}
