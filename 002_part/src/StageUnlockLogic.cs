/*
 * Decides whether worlds and stages are locked by combining stored unlock flags with star totals.
 * World 1 is never locked. Any other world counts as open if either StageUnlockDataService check
 * reports it. ProgressingUnlock unlocks a locked stage only when total stars reach that world's
 * requirement, and StarsUnlock opens stage 1 of each world whose requirement is met.
 */
using UnityEngine;

public class StageUnlockLogic
{
public StageUnlockLogic () {
}
public static bool IsWorldLocked(uint world)
{
	if (world == 1) return false;
	if (!StageUnlockDataService.IsWorldLocked(world)) return false;
	if (StageUnlockDataService.IsUnlockedWorldOld(world)) return false;
	return true;
}
public static bool IsStageLocked(uint world, uint stage)
{
	if (IsWorldLocked(world)) return true;
	if (!StageUnlockDataService.IsStageLocked(world, stage)) return false;
	// A stage that passes IsUnlockedStageOld is saved through UnlockStage, so this query can also
	// write data.
	if (StageUnlockDataService.IsUnlockedStageOld(world, stage)) {
		StageUnlockDataService.UnlockStage(world, stage);
		return false;
	}
	return true;
}
public static bool ProgressingUnlock(uint worldToUnlock, object stageToUnlock)
{
	// A stage inside a locked world is treated as locked here. The method returns true both when
	// it unlocks the stage now and when the stage was already open.
	if (IsStageLocked(worldToUnlock, System.Convert.ToUInt32(stageToUnlock))) {
		ushort stars = (ushort)StageMaxStarDataService.GetTotalStars();
		if (StageDataProvider.GetStarsToUnlock((int)worldToUnlock) <= stars) {
			StageUnlockDataService.UnlockStage(worldToUnlock, System.Convert.ToUInt32(stageToUnlock));
			return true;
		}
		Debug.Log("Stars Not enough to unlock " + worldToUnlock + "-" + stageToUnlock + ". return false.");
		return false;
	}
	Debug.Log("" + worldToUnlock + "-" + stageToUnlock + " already Unlocked. return true.");
	return true;
}
public static bool StarsUnlock()
{
	ushort stars = (ushort)StageMaxStarDataService.GetTotalStars();
	bool unlocked = false;
	for (uint world = 1; world <= StageDataProvider.GetWorldSize(); world++) {
		int starsToUnlock = StageDataProvider.GetStarsToUnlock((int)world);
		// A negative requirement skips the world entirely, so that world is never unlocked by
		// stars.
		if (starsToUnlock < 0) {
			continue;
		}
		if (stars >= starsToUnlock) {
			StageUnlockDataService.UnlockStage(world, 1);
			unlocked = true;
		}
	}
	// True if at least one world met its requirement, even when its stage 1 was already unlocked.
	return unlocked;
}
public virtual void Main () {
	}
}
