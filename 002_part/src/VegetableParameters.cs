/*
 * Holds vegetable tuning tables and uses them for weighted random draws. One draw picks how long a
 * vegetable takes to become adult, and another picks which character type it becomes. The score
 * table is indexed by a type's enum value.
 */
using System;
using UnityEngine;

[Serializable]
public static class VegetableParameters {
	/// <summary>
	/// EvolutionTimeList and EvolutionTimeRate are parallel arrays: entry i of the time list is
	/// drawn with weight rate[i].
	/// </summary>
	public static int[] EvolutionTimeList = new int[]{0, 0, 6, 7, 8, 10, 12};
	public static int[] EvolutionTimeRate = new int[]{0, 0, 2, 3, 4, 2, 1};
	public static CharacterType[] CharacterTypeArray = new CharacterType[]{
		   CharacterType.Seed,
		   CharacterType.Tane,
			CharacterType.Tomato,
		   CharacterType.Hakusai,
		   CharacterType.Onion,
		   CharacterType.Nasu,
		   CharacterType.Daikon,
		   CharacterType.Corn,
		   CharacterType.Carrot,
		   CharacterType.Cabbage,
		   CharacterType.Imo,
		   CharacterType.Paprica,
		   CharacterType.Broccoli,
		   CharacterType.Chili,
		   CharacterType.GreenChili,
		   CharacterType.Garlic
	};
	public static int[] scores = new int[]{0, 0, 10, 12, 16, 20, 40, 45, 50, 55, 60, 65, 140, 40, 60, 20}; 
	/// <summary>
	/// These weights are looked up by a type's enum value, not by its position in
	/// CharacterTypeArray.
	/// </summary>
	public static int[] EvolutionTypeRate = new int[]{0, 0, 140, 65, 60, 55, 50, 45, 40, 20, 16, 12, 10, 50, 16, 55};
	
	
	public static short GetScore(CharacterType type){
	  return (short)scores[(int)type];
	}

	public static short GetTimeToBeAdult(){
	  short total = 0;
	  foreach(int rate in EvolutionTimeRate) total += (short)rate;
	  // The weights sum to 12; the integer Range excludes its upper bound, so the draw falls in
	  // 1..12: index 2 (time 6) wins for 1 and 2 and index 6 (time 12) only for 12.
	  float rand = UnityEngine.Random.Range(1, total + 1);
	  short current = 0;
	  for(int i = 0;i < EvolutionTimeRate.Length;i ++){
	    current += (short)EvolutionTimeRate[i];
	    // The loop walks the running total and returns the first index whose total reaches the
	    // draw. A draw of 5 gives totals 0, 0, 2 and 5, which selects index 3, a time of 7.
	    if(current < Mathf.Round(rand))continue;
		return (short)EvolutionTimeList[i];
	  }
	  return 0;
	}
	
	public static CharacterType GetTypeToBeAdult(){
	  // Passes an empty array, so no types are excluded.
	  return GetTypeToBeAdult(new CharacterType[0]);
	}
	
	public static CharacterType GetTypeToBeAdult(CharacterType[] ignores){
	  short total = 0;
	  foreach(int rate in EvolutionTypeRate) total += (short)rate;
	  // The weights sum to 634, so the draw is an integer from 1 to 634.
	  float rand = UnityEngine.Random.Range(1, total + 1);
	  short current = 0;
	  for(int i = 0;i < CharacterTypeArray.Length;i ++){
	    // Types are visited in the array's order, and each adds the weight found at its enum value
	    // to the running total.
	    current += (short)EvolutionTypeRate[(int)CharacterTypeArray[i]];
	    if(current < Mathf.Round(rand))continue;
		return CharacterTypeArray[i];
	  }
	  // The method returns Tomato if the running total never reaches the draw.
	  return CharacterType.Tomato;
	}
}
