/*
 * Pops up an object whose scale starts flat, makes it follow the mouse ray relative to where
 * following began, and shrinks and destroys it when hidden. show tweens the scale up, and iTween
 * calls play when that tween completes. hide halts the tweens, shrinks the object to zero and then
 * calls stop.
 */
using System;

using UnityEngine;


[System.Serializable]
public class Huki : MonoBehaviour
{
	private float originX, originY;
	private float startX, startY;
	
	public Huki(){}
	
	public virtual void Awake ()
	{
		SetDefault();
	}
	
	public virtual void SetDefault ()
	{
		enabled = false;
		
		Vector3 scale = transform.localScale;
		scale.y = 0;
		transform.localScale = scale;
		
		Vector3 localPosition = transform.localPosition;
		localPosition.y = localPosition.y + 2;
		transform.localPosition = localPosition;
		
		Vector3 position = transform.position;
		position.z = position.z + 0.2f;
		transform.position = position;
		
		originX = transform.localPosition.x;
		originY = transform.localPosition.y;
	}
	
	public virtual void play ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		startX = ray.origin.x - ray.origin.z;
		startY = ray.origin.y;
		
		enabled = true;
	}
	
	public virtual void stop ()
	{
		GameObject.Destroy(gameObject);
	}
	
	public virtual void show ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",10, "y",11f, "time",0.2f, "EaseType","easeOutBack", "oncomplete","play"));
	}
	
	public virtual void hide ()
	{
		enabled = false;
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("x",0, "y",0, "time",0.1f, "EaseType","easeOutSine", "oncomplete","stop"));
	}
	
	public virtual void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 localPosition = transform.localPosition;
		// x moves by the change in the ray origin's x minus z since play, and y by the change in
		// the origin's y; if origin x grows by 1 and z by 0.5, the object shifts 0.5 in x.
		localPosition.x = originX - (startX - ray.origin.x + ray.origin.z);
		localPosition.y = originY + (ray.origin.y - startY);
		transform.localPosition = localPosition;
	}
	
	public virtual void Main (){}
}
