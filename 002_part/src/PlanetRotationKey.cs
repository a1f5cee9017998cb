/*
 * Lets the keys t, g, y, h, b and n start the six cube rotations while the player is not picking.
 * It is a keyboard counterpart to drag rotation, without the sound.
 */
using System;
using UnityEngine;


[System.Serializable]
public class PlanetRotationKey : MonoBehaviour
{
	/**
		開始処理に移るためのスワイプの移動量
	*/
	public float animationStartMovementThreshold = 10;
	private PlanetAnimationController planetAnimationController;

	private PlanetCore planetCore;

	private PlayerStatusManager playerStatus;
	
	public void Start () {
		planetAnimationController = GetComponent(typeof(PlanetAnimationController)) as PlanetAnimationController;
		planetCore = GetComponent(typeof(PlanetCore)) as PlanetCore;
		// Needs a root-level object named PlayerStatus, and the animation controller and
		// PlanetCore must sit on this same object.
		playerStatus = GameObject.Find("/PlayerStatus").GetComponent(typeof(PlayerStatusManager)) as PlayerStatusManager;
	}
	
	public void Update () {
		if(!playerStatus.IsPicking())
		{
			// The else-if chain handles one key per frame. Each key enables all faces, marks the
			// player rotating and plays its animation, in that order.
			if (Input.GetKeyDown ("t")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.LeftTop);}
			else if (Input.GetKeyDown ("g")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.TopLeft);}
			
			else if (Input.GetKeyDown ("y")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.RightTop);}
			else if (Input.GetKeyDown ("h")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.TopRight);}

			else if (Input.GetKeyDown ("b")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.RightLeft);}
			else if (Input.GetKeyDown ("n")) {planetCore.EnableAllPlanes();playerStatus.BeRotating();planetAnimationController.Play(RotationState.LeftRight);}
		}
	}
	
	
}
