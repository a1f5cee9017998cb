/*
 * Base for touchable objects: a coroutine started in Awake polls the first touch every frame and
 * calls overridable hooks. A touch counts only if it begins on this object's collider, and moves
 * are forwarded only after such a start. An ending always resets the state and calls OnTouchEnded.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class TouchDetector : MonoBehaviour
{
	public bool gamePaused;
	public bool detectionEnabled;
	
	protected Touch touch;
	
	private string touchStatus;
	
	public TouchDetector()
	{
		detectionEnabled = true;
		touchStatus = "idle";
	}
	
	public virtual void Awake ()
	{
		StartCoroutine(Detection());
	}

	public virtual void OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	
	public virtual void OnGamePlayResumed ()
	{
		gamePaused = false;
	}
	
	public virtual IEnumerator Detection ()
	{
		while(true)
		{
			// While detection is off or the game is paused, frames pass without touches being handled.
			if(!detectionEnabled) { yield return null; continue; }
			if(gamePaused) { yield return null; continue; }
			
			if(Input.touchCount > 0) // Primary touch only.
			{
				touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began && IsHit())
				{
					OnTouchBegan();
					touchStatus = "began";
				}
				else if(touch.phase == TouchPhase.Moved)
				{
					if(touchStatus == "began")
					{
						touchStatus = "moved";
						OnTouchMoved();
					}
					else if(touchStatus == "moved")
					{
						OnTouchMoved();
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					// This runs for any ending first touch, even one that began elsewhere, so
					// subclasses can see an end without a matching begin.
					touchStatus = "idle";
 					OnTouchEnded();
				}
			}
			
			yield return null;
		} // end of while loop.
	}
	
	private bool IsHit ()
	{
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
		RaycastHit hit = new RaycastHit();
		
		// Without a collider nothing counts as hit; the ray reaches 100 units.
		return (collider != null) ? collider.Raycast(ray, out hit, 100.0f) : false;
	}

	public virtual void OnTouchBegan ()
	{
	}

	public virtual void OnTouchEnded ()
	{
	}
	
	public virtual void OnTouchCanceled ()
	{
	}

	public virtual void OnTouchMoved ()
	{
	}

	public virtual void Main ()
	{
	}
}
