/*
 * Keeps which stages are unlocked as one integer bitmap per world in PlayerPrefs, where bit n
 * stands for stage n. It also reads the most recently unlocked world and stage to tell whether an
 * unlock is old.
 */
using System;
using UnityEngine;
using System.Text;

[Serializable]
public class StageUnlockDataService {
	public static string RECENT_UNLOCKED_WORLD_KEY = "recent_unlocked_world";
	public static string RECENT_UNLOCKED_WORLD_STAGE_PREFIX = "recent_unlocked_stage_";
	public static string UNLOCKED_STAGE_KEY_PREFIX = "unlocked_stage_at_world_";
	

	public static string LockStatusMatrixString(){
	  StringBuilder sb = new StringBuilder();
	
	  for(ushort w = 1;w <= StageDataProvider.GetWorldSize(); w ++){
		sb.Append("[");
        for(ushort s = 1;s <= StageDataProvider.GetStageSize((short)w); s ++){
		  // IsStageLocked writes 0 for any world that has no key yet, so building this string also
		  // saves those defaults.
		  if(IsStageLocked(w,s)) sb.Append("0,");
		  else sb.Append("1,");
		}
		// Removes the trailing comma, which gives rows such as "[1,0,0]".
		sb.Remove(sb.Length - 1, 1);
		sb.Append("]\n");
	  }
	  return sb.ToString();
	}

	public static void LockStage(uint world, uint stage){
	  Debug.Log("Lock " + world + "-" + stage + " .");
	  int bitmap = PlayerPrefs.GetInt(UNLOCKED_STAGE_KEY_PREFIX + world, -1);
	  if(bitmap < 0) bitmap = 0;
	  // For stage 3, the mask ~(1 << 3) clears only bit 3 and leaves every other stage unchanged.
	  int result = bitmap & ~(1 << (int)stage);
	  PlayerPrefs.SetInt(UNLOCKED_STAGE_KEY_PREFIX + world, result);
	}
	
	public static void UnlockStage(uint world, uint stage){
	  Debug.Log("Unlock " + world + "-" + stage + " .");
	  int bitmap = PlayerPrefs.GetInt(UNLOCKED_STAGE_KEY_PREFIX + world, -1);
	  if(bitmap < 0) bitmap = 0;
	  // Stages 1 and 3 unlocked give the bitmap 0b1010, or 10.
	  int result = bitmap | (1 << (int)stage);
	  PlayerPrefs.SetInt(UNLOCKED_STAGE_KEY_PREFIX + world, result);
	}
	
	public static bool IsStageLocked(uint world, uint stage){
	  int bitmap = PlayerPrefs.GetInt(UNLOCKED_STAGE_KEY_PREFIX + world, -1); // -1 means no key found.
	  if(bitmap < 0){
		// Saves an empty bitmap the first time a world is queried, so later reads find 0 instead
		// of the missing-key value.
		PlayerPrefs.SetInt(UNLOCKED_STAGE_KEY_PREFIX + world, 0);
		bitmap = 0;
	  }
	  int result = bitmap & ( 1 << (int)stage );
	  return result >> (int)stage == 0;
	}
	
	public static bool IsWorldLocked(uint world){
	  int bitmap = PlayerPrefs.GetInt(UNLOCKED_STAGE_KEY_PREFIX + world, -1);
	  // A world counts as unlocked once any bit is set. A missing key reads as -1 and counts as
	  // locked, and unlike IsStageLocked this check writes nothing.
	  return !(bitmap > 0) ;
	}
	
	public static bool IsUnlockedWorldOld(uint world){
	  if(world == 1) return true;
	  short recentWorld = (short)PlayerPrefs.GetInt(RECENT_UNLOCKED_WORLD_KEY, -1);
	  if(recentWorld < 0) return false;
	  // With 3 stored as the recent world, worlds up to 3 are old and world 4 is not.
	  if(recentWorld < world) return false;
	  
	  return true;
	}
	
	public static bool IsUnlockedStageOld(uint world, uint stage){
	  // Stage 1 of world 1 is always treated as old.
	  if(world == 1 && stage == 1) return true;
		
	  if(!IsUnlockedWorldOld(world)) return false;
	  
	  short recentStage = (short)PlayerPrefs.GetInt(RECENT_UNLOCKED_WORLD_STAGE_PREFIX + world, -1);
	  if(recentStage < 0) return false;
	  // The stage is old only if its world is old and the recent stage stored for that world is at
	  // least this stage.
	  if(recentStage < stage) return false;
	  
	  return true;
	}

}
