/*
 * Builds a fixed table of stage settings for eight worlds of twelve stages each and answers
 * lookups and progression queries against it. The static constructor sizes the per-world arrays
 * and the stages grid, then InitWorld1 through InitWorld8 each write their world's row of
 * StageData, so any getter sees the filled table once the class is first touched. Index 0 of each
 * per-world array and row and column 0 of the grid are placeholders, so worlds and stages are
 * numbered from 1. GetStageSize and GetWorldSize drive the end-of-game tests shared by
 * IsNextStageExists, GetNextWorld and GetNextStage, so those three agree on where play ends.
 */
using UnityEngine;

/*
 ### データ (ステージn) ###
 timeLimit
 ステージの制限時間（秒。99以下）
 
 quota
 ステージ限定指令（Quotaで使うCharacterTypeと字数をセットにしたクラス）
 指令用スカッシュの枚数分配列の配列をつくる
 1つの指令用スカッシュは1種類のスカッシュでできているので
 指令用スカッシュ1つにつきCharacterTypeと枚数の情報(Quota)が1つ入るよう
 CharacterTypeの列と枚数の列を対応させる
 
 spawnableTypes
 ステージで使用するスカッシュ
 ゲーム内で出現させるスカッシュの種類を順にenum型で記述する
 配列の列数は出現させるスカッシュの種類数
 
 skillableTypes
 ステージでスキル発動可能なスカッシュ
 一部のスカッシュは薄い色で表示され、そのスカッシュでスキルを発動させることはできない。
 配列が空なら全体スキル（4連結や5連結以上正解率100%など）
 */
[System.Serializable]
public class StageDataProvider
{
	/// <summary>
	/// Stage count per world, indexed by world number; slot 0 holds 0 and is not a real world.
	/// GetWorldSize derives the world count from this array's length, 9 - 1 = 8, and
	/// GetClearBonusAmount bounds its index by that count. Adding a world therefore means extending
	/// this array together with starsToUnlock, WORLD_CLEAR_BONUS_PROVIDE_AMOUNT and the first
	/// dimension of stages.
	/// </summary>
	public static int[] contentStages;
	/// <summary>
	/// Stars needed per world, indexed by world number. Worlds 1 to 4 hold -1, which
	/// GetStarsToUnlock hands back unchanged; worlds 5 to 8 rise by 36 each, from 108 to 216.
	/// </summary>
	public static int[] starsToUnlock;
	/// <summary>
	/// Indexed as [world, stage]. With 9 by 13 cells, the entries written below are worlds 1 to 8
	/// and stages 1 to 12; row 0 and column 0 are never assigned and stay null.
	/// </summary>
	public static StageData[,] stages;
	/// <summary>
	/// Clear bonus per world, indexed by world number and read only through GetClearBonusAmount.
	/// World 1 gives 1, each later world gives one more, and the amount stops growing at 5 from
	/// world 5 on.
	/// </summary>
	public static int[] WORLD_CLEAR_BONUS_PROVIDE_AMOUNT;
	public static string worldClearedBonusTextureDirectory;
	/// <summary>
	/// Holds eight paths indexed from 0, unlike the per-world arrays above, whose index 0 is a
	/// placeholder.
	/// </summary>
	public static string[] worldClearedBonusTexturePathes;
	/// <summary>
	/// A static constructor runs once, before the first use of any static member, so every lookup
	/// below sees the whole table. The InitWorld calls must come after stages is allocated, since
	/// each one writes into that grid.
	/// </summary>
	static StageDataProvider()
	{
		 contentStages = new int[]{ 0, 12, 12, 12, 12,12, 12, 12, 12 };
		 starsToUnlock = new int[]{ -1, -1, -1, -1, -1, 108, 144, 180, 216 };
		 stages = new StageData[9,13];
		 WORLD_CLEAR_BONUS_PROVIDE_AMOUNT = new int[]{ 0, 1, 2, 3, 4, 5, 5, 5, 5 };
		 worldClearedBonusTextureDirectory = "textures/Views/ClearedBonus/";
		 // Each path is built from worldClearedBonusTextureDirectory, so that field has to be
		 // assigned first; if this line ran earlier, the paths would lose their directory prefix.
		 worldClearedBonusTexturePathes = new string[] {worldClearedBonusTextureDirectory + "spring_clear", worldClearedBonusTextureDirectory + "summer_clear", worldClearedBonusTextureDirectory + "autumn_clear", worldClearedBonusTextureDirectory + "winter_clear", worldClearedBonusTextureDirectory + "curry_clear", worldClearedBonusTextureDirectory + "salad_clear", worldClearedBonusTextureDirectory + "minestrone_clear", worldClearedBonusTextureDirectory + "kimchi_clear"};

		// Each InitWorld method writes only its own row of stages, stages 1 to 12 once each, so
		// the eight calls don't depend on one another's order.
		InitWorld1();

		//World 2
		InitWorld2();


		//World 3
		InitWorld3();

		//World 4
		InitWorld4();


		//World 5
		InitWorld5();

		//World 6
		InitWorld6();

		//World 7
		InitWorld7();

		//World 8
		InitWorld8();
	}
	
	/// <summary>
	/// Returns 9999 for any world outside 1 to 8, for example 0 or 9 because Length is 9. That is
	/// above every stored entry. In range, the int entry is narrowed to short, which holds all
	/// stored values unchanged: world 6 gives 144 and world 2 gives -1. The bound here is
	/// starsToUnlock.Length, not GetWorldSize, so both arrays must keep the same length for the two
	/// checks to agree.
	/// </summary>
	public static short GetStarsToUnlock(int world)
	{
		if (world <= 0 || world >= starsToUnlock.Length)
		{
			return 9999;
		}
	
		return (short)starsToUnlock[world];
	}
	
	/// <summary>
	/// Expects world 1 to 8 and stage 1 to 12. Outside the 9 by 13 bounds GetValue throws an
	/// IndexOutOfRangeException. In row or column 0 the cell is null, so the as-cast yields null
	/// and the Copy call throws a NullReferenceException. The time cap below acts on the object
	/// that Copy returns.
	/// </summary>
	public static StageData GetStageData(short world, short stage)
	{
		StageData stageData = (stages.GetValue(world, stage) as StageData).Copy();
		const int TIME_LIMIT_MAX = 99;
		
		// Caps the time limit at 99 seconds. For example, a stored 120 is logged and becomes 99.
		// The stored 99 of world 4 stage 12 passes unchanged because the test is strictly greater
		// than.
		if (stageData.timeLimit > TIME_LIMIT_MAX)
		{
			Debug.LogWarning("Time limit is greater than " + TIME_LIMIT_MAX + "!");
			stageData.timeLimit = TIME_LIMIT_MAX;
		}
		
		return stageData;
	}
	
	/// <summary>
	/// Returns 12 for worlds 1 to 8 and 0 for anything else, including negative values. The
	/// progression methods below rely on that 0: since their stage argument is unsigned, 0 &lt;=
	/// currentStage is true, so any stage counts as the last stage of an unknown world.
	/// </summary>
	public static int GetStageSize(short world)
	{
		if (world < 1 || world > GetWorldSize())
		{
			return 0;
		}
		
		return contentStages[world];
	}
	
	/// <summary>
	/// Gives 8 with the current data, one less than contentStages.Length because slot 0 is a
	/// placeholder.
	/// </summary>
	public static int GetWorldSize()
	{
		return contentStages.Length - 1;
	}
	
	/// <summary>
	/// The parameter is unsigned, so only 0 and values above GetWorldSize fall into the zero
	/// branch. In range, world 3 gives 3 and world 7 gives 5. The bound is GetWorldSize, not this
	/// array's own length, so WORLD_CLEAR_BONUS_PROVIDE_AMOUNT needs at least as many entries as
	/// contentStages.
	/// </summary>
	public static ushort GetClearBonusAmount(ushort world) 
	{
		if (world <= 0 || world > GetWorldSize())
		{
			return 0;
		}
		else
		{
			return (ushort)WORLD_CLEAR_BONUS_PROVIDE_AMOUNT[world];
		}
	}
	
	/// <summary>
	/// False only when the stage has reached the stage count of its world and the world has reached
	/// the last world. For example, (8, 12) gives false, while (7, 12) and (8, 11) give true. The
	/// int-to-uint comparisons are done as long, so no value wraps. The false case is the same case
	/// in which GetNextWorld and GetNextStage return 0.
	/// </summary>
	public static bool IsNextStageExists(uint currentWorld, uint currentStage)
	{
		var nextStageExists = !(GetStageSize((short)currentWorld) <= currentStage && GetWorldSize() <= currentWorld);
		return nextStageExists;
	}
	
	/// <summary>
	/// Moves on to the next world once currentStage has reached the world's stage count. For
	/// example, (3, 12) gives 4, (3, 5) stays at 3, and (8, 12) gives 0. Call it with the same
	/// arguments as GetNextStage so that the two results describe one position.
	/// </summary>
	public static ushort GetNextWorld(uint currentWorld, uint currentStage)
	{
		if (GetStageSize((short)currentWorld) <= currentStage)
		{
			if (GetWorldSize() <= currentWorld)
			{
				return 0;
			}
			else
			{
				return (ushort)(currentWorld + 1);
			}
		}
		
		return (ushort)currentWorld;
	}
	
	/// <summary>
	/// Wraps to stage 1 of the next world once currentStage reaches the stage count, and otherwise
	/// adds one. For example, (3, 12) gives 1, (3, 5) gives 6, and (8, 12) gives 0. A 0 result must
	/// not be passed on to GetStageData, because column 0 of stages is empty.
	/// </summary>
	public static ushort GetNextStage(uint currentWorld, uint currentStage)
	{
		if (GetStageSize((short)currentWorld) <= currentStage)
		{
			if (GetWorldSize() <= currentWorld)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
		
		return (ushort)(currentStage + 1);
	}
	
	/// <summary>
	/// Writes row 1 of stages one cell at a time; SetValue takes the cell's indices as an int array
	/// of world and stage. Each StageData gets a time limit in seconds, a Quota array, a
	/// CharacterType array and a second CharacterType array, often empty. In every stage written by
	/// the eight InitWorld methods, no Quota type and no type in the fourth argument also appears
	/// in the third argument. Keep that when editing the data: here stage 7 names Daikon in the
	/// last array, and this world's hiddenVegetables does not contain Daikon.
	/// </summary>
	private static void InitWorld1()
	{
		// This one array instance is passed to every stage in this method that uses hiddenVegetables.
		// Stage 1 and stage 2 instead build their own 13-type list, which adds Corn, Daikon, Nasu,
		// Onion and Hakusai.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili, CharacterType.Broccoli, CharacterType.Paprica, CharacterType.Imo, CharacterType.Carrot, CharacterType.Cabbage};
	
		// Stage 1 is the lightest entry of the world: 40 seconds for a single quota of 6 Tomato,
		// with an empty last array.
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 6)}, new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili, CharacterType.Broccoli, CharacterType.Paprica, CharacterType.Imo, CharacterType.Carrot, CharacterType.Cabbage, CharacterType.Corn, CharacterType.Daikon, CharacterType.Nasu, CharacterType.Onion, CharacterType.Hakusai}, new CharacterType[]{}), new int[]{1, 1});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 12)}, new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili, CharacterType.Broccoli, CharacterType.Paprica,CharacterType.Imo, CharacterType.Carrot, CharacterType.Cabbage, CharacterType.Corn, CharacterType.Daikon, CharacterType.Nasu, CharacterType.Onion, CharacterType.Hakusai}, new CharacterType[]{}), new int[]{1, 2});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 4), new Quota(CharacterType.Hakusai, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 3});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Hakusai, 4), new Quota(CharacterType.Onion, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 4});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Nasu, 3), new Quota(CharacterType.Corn, 1)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 5});
		
		stages.SetValue(new StageData(35, new Quota[]{new Quota(CharacterType.Tomato, 10)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 6});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Onion, 4)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon}), new int[]{1, 7});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 5), new Quota(CharacterType.Hakusai, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Nasu}), new int[]{1, 8});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Daikon, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 9});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Corn, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 10});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Hakusai, 5), new Quota(CharacterType.Daikon, 3), new Quota(CharacterType.Nasu, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{1, 11});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Tomato, 6), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Daikon, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Hakusai}), new int[]{1, 12});
	}
	
	/// <summary>
	/// Each world defines its own hiddenVegetables list. Only the stages of that world share it.
	/// </summary>
	private static void InitWorld2()
	{
		// Compared with world 1's shared list, this one leaves out Carrot and Cabbage. Stage 3 is
		// the first here to ask for Carrot in a Quota, and stage 7 is the first to ask for
		// Cabbage.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili, CharacterType.Broccoli, CharacterType.Paprica, CharacterType.Imo};
	
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 9)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 1});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Daikon, 3), new Quota(CharacterType.Corn, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Hakusai}), new int[]{2, 2});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Carrot, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 3});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Hakusai, 5), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Corn, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 4});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Hakusai, 6), new Quota(CharacterType.Nasu, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 5});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 6), new Quota(CharacterType.Onion, 3), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Nasu}), new int[]{2, 6});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Carrot, 2), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 7});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 5), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Nasu, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Hakusai}), new int[]{2, 8});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Hakusai, 4), new Quota(CharacterType.Daikon, 3), new Quota(CharacterType.Corn, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Onion}), new int[]{2, 9});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Nasu, 3), new Quota(CharacterType.Corn, 3), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon}), new int[]{2, 10});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Hakusai, 4), new Quota(CharacterType.Nasu, 5), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 11});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Hakusai, 5), new Quota(CharacterType.Onion, 5)}, hiddenVegetables, new CharacterType[]{}), new int[]{2, 12});
	}
	
	private static void InitWorld3()
	{
		// Leaves out Paprica and Imo as well. Stage 6 asks for 3 Imo and stage 8 asks for 1
		// Paprica, so neither type can stay in this list.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili, CharacterType.Broccoli};
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Nasu, 5), new Quota(CharacterType.Corn, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{3, 1});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Daikon, 4), new Quota(CharacterType.Carrot, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 2});
		
		stages.SetValue(new StageData(55, new Quota[]{new Quota(CharacterType.Tomato, 5), new Quota(CharacterType.Nasu, 4), new Quota(CharacterType.Cabbage, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 3});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Onion, 7), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 4});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 6), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon}), new int[]{3, 5});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Corn, 4), new Quota(CharacterType.Imo, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 6});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Hakusai, 5), new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 7});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Tomato, 8), new Quota(CharacterType.Paprica, 1)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon, CharacterType.Nasu}), new int[]{3, 8});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 6), new Quota(CharacterType.Hakusai, 4), new Quota(CharacterType.Corn, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{3, 9});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Tomato, 8), new Quota(CharacterType.Hakusai, 5)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn}), new int[]{3, 10});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Paprica, 1), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{3, 11});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Tomato, 7), new Quota(CharacterType.Nasu, 6)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn, CharacterType.Cabbage}), new int[]{3, 12});
	}
	
	private static void InitWorld4()
	{
		// Shrinks to three types by also leaving out Broccoli, which stage 7 asks for once.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Chili};
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Hakusai, 6), new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Nasu, 5)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 1});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Carrot, 4), new Quota(CharacterType.Imo, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn}), new int[]{4, 2});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Hakusai, 5), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Daikon, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 3});
		
		// A single large quota of 10 Daikon in 70 seconds; quotas elsewhere in this world are
		// mostly split across two or three types.
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Daikon, 10)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 4});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Tomato, 10), new Quota(CharacterType.Paprica, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 5});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Daikon, 6), new Quota(CharacterType.Nasu, 6)}, hiddenVegetables, new CharacterType[]{CharacterType.Imo, CharacterType.Paprica}), new int[]{4, 6});
		
		stages.SetValue(new StageData(95, new Quota[]{new Quota(CharacterType.Onion, 8), new Quota(CharacterType.Corn, 8), new Quota(CharacterType.Broccoli, 1)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 7});
		
		stages.SetValue(new StageData(65, new Quota[]{new Quota(CharacterType.Daikon, 7), new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Cabbage, 1)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{4, 8});
		
		stages.SetValue(new StageData(90, new Quota[]{new Quota(CharacterType.Tomato, 17), new Quota(CharacterType.Carrot, 6), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn}), new int[]{4, 9});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 10)}, hiddenVegetables, new CharacterType[]{}), new int[]{4, 10});
		
		stages.SetValue(new StageData(95, new Quota[]{new Quota(CharacterType.Hakusai, 8), new Quota(CharacterType.Nasu, 8), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Imo, CharacterType.Daikon}), new int[]{4, 11});
		
		// Heaviest quota in the world, 10 + 6 + 6 = 22, with the longest limit in the table.
		stages.SetValue(new StageData(99, new Quota[]{new Quota(CharacterType.Hakusai, 10), new Quota(CharacterType.Daikon, 6), new Quota(CharacterType.Carrot, 6)}, hiddenVegetables, new CharacterType[]{CharacterType.Onion}), new int[]{4, 12});
	}
	
	private static void InitWorld5()
	{
		// Compared with world 4, this list brings back Broccoli, Imo, Cabbage, Corn, Daikon and
		// Hakusai and leaves out Chili. Stages 2, 4, 9 and 11 ask for Chili in a Quota, and stages
		// 8 and 10 name it in the last array.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Broccoli, CharacterType.Imo, CharacterType.Cabbage, CharacterType.Corn, CharacterType.Daikon, CharacterType.Hakusai};
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Nasu, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 1});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Chili, 4), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 2});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 4), new Quota(CharacterType.Carrot, 4)}, hiddenVegetables, new CharacterType[]{CharacterType.Nasu}), new int[]{5, 3});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Chili, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 4});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 12)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 5});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 7), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Nasu}), new int[]{5, 6});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Carrot, 4), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 7});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Tomato, 11), new Quota(CharacterType.Onion, 4), new Quota(CharacterType.Nasu, 4)}, hiddenVegetables, new CharacterType[]{CharacterType.Chili}), new int[]{5, 8});
		
		stages.SetValue(new StageData(80, new Quota[]{new Quota(CharacterType.Chili, 8), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Onion}), new int[]{5, 9});
		
		stages.SetValue(new StageData(55, new Quota[]{new Quota(CharacterType.Nasu, 4), new Quota(CharacterType.Carrot, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Chili}), new int[]{5, 10});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Nasu, 5), new Quota(CharacterType.Chili, 5)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 11});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 14), new Quota(CharacterType.Onion, 6)}, hiddenVegetables, new CharacterType[]{}), new int[]{5, 12});
	}
	
	private static void InitWorld6()
	{
		// Leaves out Broccoli and Chili. Stages 8, 10 and 12 each ask for Broccoli, so it cannot
		// be added here without breaking the rule noted on InitWorld1.
		var hiddenVegetables = new CharacterType[]{CharacterType.Garlic, CharacterType.GreenChili, CharacterType.Paprica, CharacterType.Imo, CharacterType.Nasu, CharacterType.Daikon, CharacterType.Hakusai};
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Corn, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{6, 1});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Carrot, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 2});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 12), new Quota(CharacterType.Cabbage, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 3});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Onion, 7), new Quota(CharacterType.Corn, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 4});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Tomato, 9), new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Carrot, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Cabbage}), new int[]{6, 5});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Corn, 5), new Quota(CharacterType.Cabbage, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 6});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 10), new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 7});
		
		stages.SetValue(new StageData(80, new Quota[]{new Quota(CharacterType.Tomato, 15), new Quota(CharacterType.Broccoli, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn, CharacterType.Carrot}), new int[]{6, 8});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Corn, 4), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{6, 9});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Onion, 9), new Quota(CharacterType.Broccoli, 1)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn, CharacterType.Cabbage}), new int[]{6, 10});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Carrot, 4), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{6, 11});
		
		stages.SetValue(new StageData(90, new Quota[]{new Quota(CharacterType.Tomato, 9), new Quota(CharacterType.Carrot, 9), new Quota(CharacterType.Broccoli, 1)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn, CharacterType.Cabbage}), new int[]{6, 12});
	}
	
	private static void InitWorld7()
	{
		// First list without Garlic. Stages 1, 4, 6, 8 and 9 ask for it in a Quota, and stage 10
		// names it in the last array.
		var hiddenVegetables = new CharacterType[]{CharacterType.Hakusai, CharacterType.Nasu, CharacterType.Daikon, CharacterType.Imo, CharacterType.Broccoli, CharacterType.Chili, CharacterType.GreenChili};
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Garlic, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 1});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Corn, 5), new Quota(CharacterType.Carrot, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 2});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 8), new Quota(CharacterType.Carrot, 4)}, hiddenVegetables, new CharacterType[]{CharacterType.Cabbage}), new int[]{7, 3});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Garlic, 4), new Quota(CharacterType.Cabbage, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 4});
		
		stages.SetValue(new StageData(30, new Quota[]{new Quota(CharacterType.Tomato, 15)}, hiddenVegetables, new CharacterType[]{CharacterType.Cabbage}), new int[]{7, 5});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Tomato, 8), new Quota(CharacterType.Garlic, 4), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Corn}), new int[]{7, 6});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Carrot, 4), new Quota(CharacterType.Cabbage, 3), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 7});
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Tomato, 11), new Quota(CharacterType.Garlic, 3), new Quota(CharacterType.Corn, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Carrot}), new int[]{7, 8});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Tomato, 3), new Quota(CharacterType.Garlic, 8), new Quota(CharacterType.Paprica, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Onion}), new int[]{7, 9});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Onion, 10), new Quota(CharacterType.Carrot, 5)}, hiddenVegetables, new CharacterType[]{CharacterType.Garlic}), new int[]{7, 10});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Corn, 5), new Quota(CharacterType.Cabbage, 5)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 11});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Tomato, 14), new Quota(CharacterType.Onion, 10), new Quota(CharacterType.Corn, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{7, 12});
	}
	
	private static void InitWorld8()
	{
		// First list without GreenChili. Stages 4, 8 and 12 ask for it in a Quota, and stage 6
		// names it in the last array; the other types left out here are likewise used in this
		// world's quotas or last arrays.
		var hiddenVegetables = new CharacterType[]{CharacterType.Nasu, CharacterType.Corn, CharacterType.Carrot, CharacterType.Imo, CharacterType.Paprica, CharacterType.Broccoli};
		
		stages.SetValue(new StageData(40, new Quota[]{new Quota(CharacterType.Onion, 6), new Quota(CharacterType.Daikon, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Hakusai}), new int[]{8, 1});
		
		stages.SetValue(new StageData(45, new Quota[]{new Quota(CharacterType.Onion, 5), new Quota(CharacterType.Garlic, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{8, 2});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Chili, 5), new Quota(CharacterType.Cabbage, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{8, 3});
		
		stages.SetValue(new StageData(60, new Quota[]{new Quota(CharacterType.Hakusai, 7), new Quota(CharacterType.GreenChili, 4)}, hiddenVegetables, new CharacterType[]{}), new int[]{8, 4});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Chili, 5), new Quota(CharacterType.Daikon, 6), new Quota(CharacterType.Garlic, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Tomato}), new int[]{8, 5});
		
		stages.SetValue(new StageData(50, new Quota[]{new Quota(CharacterType.Garlic, 4), new Quota(CharacterType.Cabbage, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon, CharacterType.GreenChili}), new int[]{8, 6});
		
		stages.SetValue(new StageData(90, new Quota[]{new Quota(CharacterType.Chili, 6), new Quota(CharacterType.Hakusai, 8), new Quota(CharacterType.Daikon, 5)}, hiddenVegetables, new CharacterType[]{CharacterType.Tomato}), new int[]{8, 7});
		
		stages.SetValue(new StageData(90, new Quota[]{new Quota(CharacterType.Chili, 8), new Quota(CharacterType.GreenChili, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Daikon, CharacterType.Garlic}), new int[]{8, 8});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Hakusai, 8), new Quota(CharacterType.Garlic, 4), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Onion}), new int[]{8, 9});
		
		stages.SetValue(new StageData(80, new Quota[]{new Quota(CharacterType.Tomato, 9), new Quota(CharacterType.Garlic, 5), new Quota(CharacterType.Cabbage, 2)}, hiddenVegetables, new CharacterType[]{CharacterType.Chili, CharacterType.Daikon}), new int[]{8, 10});
		
		stages.SetValue(new StageData(70, new Quota[]{new Quota(CharacterType.Hakusai, 10), new Quota(CharacterType.Daikon, 6), new Quota(CharacterType.Cabbage, 3)}, hiddenVegetables, new CharacterType[]{}), new int[]{8, 11});
		
		// Last cell written. (8, 12) is the one position for which IsNextStageExists returns false
		// and GetNextWorld and GetNextStage return 0.
		stages.SetValue(new StageData(90, new Quota[]{new Quota(CharacterType.Chili, 10), new Quota(CharacterType.Hakusai, 10), new Quota(CharacterType.GreenChili, 3)}, hiddenVegetables, new CharacterType[]{CharacterType.Garlic, CharacterType.Cabbage}), new int[]{8, 12});
	}
}
