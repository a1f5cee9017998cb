/*
 * On Awake it forces a garbage collection, caps the frame rate at 30, opens the title through
 * gameManager and logs the stage lock matrix.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Monad : MonoBehaviour
{
	public GameManager gameManager;

	public Monad()
	{
	}
	private void Initialize()
	{
		Application.targetFrameRate = 30;
	}

	public virtual
	void Awake()
	{
		GC.Collect(100);

		this.Initialize();
		gameManager.Title();

		Debug.Log (StageUnlockDataService.LockStatusMatrixString ());
	}

	public virtual void  Main()
	{
	}

}
