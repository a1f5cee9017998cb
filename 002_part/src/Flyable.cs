/*
 * Moves the object straight up on each unpaused frame while enabled, and destroys it once it has
 * risen past destroyDistance.
 */
using UnityEngine;


[System.Serializable]
public class Flyable : MonoBehaviour
{
	public float flyingSpeed;
	public float destroyDistance;
	
	private float flyingDistance;
	
	public bool gamePaused;
	
	public Flyable()
	{
		flyingSpeed = 0.3f;
		destroyDistance = 200.0f;
	}

	public virtual void OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	
	public virtual void OnGamePlayResumed ()
	{
		gamePaused = false;
	}

	public virtual void FlyAway ()
	{
		enabled = true;
	}

	public virtual void Awake () {}
	
	public virtual void Update ()
	{
		if(gamePaused) return;
		
		transform.parent = null;
		
		// Speed is scaled by 100 per second, so the default 0.3 gives 30 units a second and 200
		// units takes about 6.7 seconds.
		float moveOffset = flyingSpeed * Time.deltaTime * 100;
		
		Vector3 localPosition = transform.localPosition;
		localPosition.y = localPosition.y + moveOffset;
		transform.localPosition = localPosition;
		flyingDistance += moveOffset;
		
		if(flyingDistance > destroyDistance)
		{
			GameObject.Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
		enabled = false;
	}
}
