/*
 * Keeps the best star count for each world and stage in PlayerPrefs and adds these counts up per
 * world or over all worlds. The ranges of worlds and stages come from StageDataProvider, and both
 * start at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class StageMaxStarDataService {
	public static string MAX_STAR_WORLD_STAGE_PREFIX = "max_star_stage_";
	public static string WORLD_STAGE_SEPARATOR = "_" ;
	
	public static void UpdateIfNewRecord(uint world, uint stage, uint star){
	  // For world 2 and stage 5 the key is "max_star_stage_2_5".
	  string key = MAX_STAR_WORLD_STAGE_PREFIX + world + WORLD_STAGE_SEPARATOR + stage;
      // A missing key reads as -1, so the first result stored is always kept, even zero stars.
      int best = PlayerPrefs.GetInt(key, -1);
      if((int)star > best) PlayerPrefs.SetInt(key, (int)star);
	}
	
	public static short GetMaxStar(ushort world, ushort stage){
	  string key = MAX_STAR_WORLD_STAGE_PREFIX + world + WORLD_STAGE_SEPARATOR + stage;
      int result = PlayerPrefs.GetInt(key, -1);
	  // A stage with no stored record counts as 0 stars.
	  return result >= 0?(short)result : (short)0;
	}

	public static short GetTotalMaxStars(){
	  ushort sum = 0;
	  
	  for(ushort world = 1;world <= StageDataProvider.GetWorldSize(); world ++){
	    // Each stage can hold at most 3 stars, so a world with 10 stages adds 30.
	    sum += (ushort)(3 * StageDataProvider.GetStageSize((short)world));
	  }
	  
	  return (short)sum;
	}
	
	public static uint GetTotalStars(uint world){
	  ushort stageSize = (ushort)StageDataProvider.GetStageSize((short)world);
	  
	  ushort sum = 0;
	  
	  for(ushort stage = 1; stage <= stageSize; stage ++){
	    sum += (ushort)GetMaxStar((ushort)world, stage);
	  }
	  return sum;
	}
	
	public static uint GetTotalStars(){
	  ushort total = 0;
	  
	  for(ushort world = 1;world <= StageDataProvider.GetWorldSize(); world ++){
		total += (ushort)GetTotalStars(world);
	  }
	  return total;
	}
}
