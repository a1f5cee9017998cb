using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GlowPlane : MonoBehaviour
{
		/// <summary>
		/// Looked up once in Awake; Update polls it every frame while the component is enabled.
		/// </summary>
		PlayerStatusManager playerStatus;
		GameObject parentObj;
	
		/**
		 * disables updates, finds the player status and hides the plane by scaling it to zero
		 */
		public virtual void Awake()
		{
				// Update stays off until show turns it on, so the rotation check only runs while
				// the plane is shown or shrinking.
				enabled = false;

				playerStatus = GameObject.Find("/PlayerStatus").GetComponent(typeof(PlayerStatusManager)) as PlayerStatusManager;
				
				// Zero scale keeps the plane invisible; show grows only x and z, so y stays zero.
				gameObject.transform.localScale = new Vector3(0,0,0);
		}
		
		/**
		 * shows the Glow Plane
		 */
		public virtual void show( GameObject parentObj )
		{
				enabled = true;
	
				// Parenting makes the plane follow the given object until reset detaches it.
				gameObject.transform.parent = parentObj.transform;
						
				// When this 0.4 s grow ends, iTween calls hide, so each show runs grow, a 0.45 s
				// pause, then the shrink.
				iTween.ScaleTo(
						gameObject, 
						new Hashtable() {
								{ "x", 0.8f },
								{ "z", 0.8f },
								{ "time", 0.4f },
								{ "EaseType", "easeOutExpo" },
								{ "oncomplete", "hide" }
						}
				);
				
		}
		
		/**
		 * hides the Glow Plane using a scale tween
		 * on complete calls moveHide
		 */
		public virtual void hide( )
		{
				iTween.ScaleTo(
						gameObject, 
						new Hashtable() {
								{ "x", 0 },
								{ "z", 0 },
								{ "time", 0.55f },
								{ "delay", 0.45f },
								{ "EaseType", "easeInExpo" },
								{ "onComplete", "moveHide" }
						}
				);
		}
		
		/// <summary>
		/// Reached either when the hide tween ends or from Update when the player rotates; stopping
		/// all tweens first cuts any pending grow or hide chain before the 0.3 s shrink that ends
		/// in reset.
		/// </summary>
		public virtual void moveHide( )
		{						
				// Disabling first stops Update from calling this again on every frame that
				// rotation continues.
				enabled = false;
				
				iTween.Stop( gameObject );
				
				iTween.ScaleTo(
						gameObject, 
						new Hashtable() {
								{ "x", 0 },
								{ "z", 0 },
								{ "time", 0.3f },
								{ "onComplete", "reset" }
						}
				);				

		}
		
		/**
		 * resets the rotation and position of the glow plane
		 */
		public virtual void reset( )
		{
				
				gameObject.transform.parent = null;
				
				Quaternion rotation = gameObject.transform.rotation;
				rotation.x = 0;
				gameObject.transform.rotation = rotation;
				rotation = gameObject.transform.rotation;
				rotation.y = 0;
				gameObject.transform.rotation = rotation;
				rotation = gameObject.transform.rotation;
				rotation.z = 0;
				gameObject.transform.rotation = rotation;
				
				Vector3 position = gameObject.transform.localPosition;
				position.x = 0;
				gameObject.transform.localPosition = position;
				position = gameObject.transform.localPosition;
				// With no parent, local position is world position, so the plane rests at (0, 2.9,
				// 0).
				position.y = 2.9f;
				gameObject.transform.localPosition = position;
				position = gameObject.transform.localPosition;
				position.z = 0;
				gameObject.transform.localPosition = position;
		}
		
		public virtual void Update () {
				
				if( playerStatus.IsRotating() )
						moveHide ();
		}
		
		public virtual void Main()
		{
		}
}
