/*
 * Stores tutorial progress as a single ordered number under one PlayerPrefs key. It runs from 0
 * for none through 3 for the time-item step. Each check compares the number with its step using
 * >=, so finishing a later step also counts every earlier step as done. The Finish methods
 * overwrite the number rather than raising it.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialDataService {
    public static uint NO_PROGRESS = 0;
    public static string TUTORIAL_PROGRESS_KEY = "tutorial_progress";
    public static uint BASE_FINISHED = 1;
    public static uint GROWITEM_FINISHED = 2;
    public static uint TIMEITEM_FINISHED = 3;
	
    private static uint GetTutorialProgress(){
      int result = PlayerPrefs.GetInt(TUTORIAL_PROGRESS_KEY, -1); //Default to -1, in case you would get 0 when no key found.
	  if(result < 0) {
		// Saves 0 the first time progress is read, so the key exists from then on.
		PlayerPrefs.SetInt(TUTORIAL_PROGRESS_KEY, (int)NO_PROGRESS);
		result = 0;
	  }
      return (uint)result;
    }
	
	public static bool IsFirstTutorialFinished(){
	  uint progress = GetTutorialProgress();
	  return progress >= BASE_FINISHED; 
	}
	
	public static void FinishFirstTutorial(){
	  // Calling this after a later step has finished sets progress back to 1, and the later checks
	  // then return false.
	  PlayerPrefs.SetInt(TUTORIAL_PROGRESS_KEY, (int)BASE_FINISHED);
	}
	
	public static bool IsGrowItemTutorialFinished(){
	  uint progress = GetTutorialProgress();
	  return progress >= GROWITEM_FINISHED;
	}
	
	public static void FinishGrowItemTutorial(){
	  PlayerPrefs.SetInt(TUTORIAL_PROGRESS_KEY, (int)GROWITEM_FINISHED);
	}
	
	public static bool IsTimeItemTutorialFinished(){
	  uint progress = GetTutorialProgress();
	  return progress >= TIMEITEM_FINISHED;
	}
	
	public static void FinishTimeItemTutorial(){
	  PlayerPrefs.SetInt(TUTORIAL_PROGRESS_KEY, (int)TIMEITEM_FINISHED);	
	}
	
}
