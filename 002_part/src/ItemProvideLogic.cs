/*
 * Gives Grow and Time items by rewriting their stored counts through ItemAmountDataService: a
 * chance of a bonus after a good clear, a daily item, and one-off tutorial and world-clear
 * bonuses. Bonus and daily gifts add one to a randomly chosen eligible type. The one-off bonuses
 * add a set amount to both types, capped at MAX_ITEM_AMOUNT, and mark themselves as given.
 */
using UnityEngine;

[System.Serializable]
public class ItemProvideLogic {
	/// <summary>
	/// A type already at MAX_ITEM_AMOUNT is left out of bonus draws, and a type at
	/// MAX_ITEM_AMOUNT_DAILY or more is left out of the daily draw.
	/// </summary>
	public static int MAX_ITEM_AMOUNT=99;
	public static int MAX_ITEM_AMOUNT_DAILY=4;
	public static float PROVIDE_RATE=0.2f;
	public static short TUTORIAL_BONUS_ITEM_PROVIDE_AMOUNT=2;

	public static ItemType ProvideBonusItem() {
		int growAmt = ItemAmountDataService.GetAmount (ItemType.Grow);
		int timeAmt = ItemAmountDataService.GetAmount (ItemType.Time);
		var candidates = new Boo.Lang.List();
		if (growAmt<MAX_ITEM_AMOUNT) candidates.Add (ItemType.Grow);
		if (timeAmt<MAX_ITEM_AMOUNT) candidates.Add (ItemType.Time);
		// Random.value lies between 0 and 1, so with a rate of 0.2 about one call in five gives an
		// item. When both counts are 99 or more there are no candidates, and None is returned.
		if ( candidates.Count>0 && PROVIDE_RATE > Random.value) {
			return ProvideItemRandomly(candidates);
		} else {
			return ItemType.None;
		}
	}
	private static ItemType ProvideItemRandomly(Boo.Lang.List candidates) {
		// Random.Range with int bounds excludes the upper bound, so with two candidates the index
		// is 0 or 1.
		ushort index = checked((ushort)Random.Range(0, candidates.Count));
		ItemType selectedType = (ItemType)candidates[index];
		ItemAmountDataService.Update(selectedType, checked((uint)(ItemAmountDataService.GetAmount(selectedType)+1)));
		return selectedType;
	}
	private static ItemType ProvideDailyItem(){
		int growAmt = ItemAmountDataService.GetAmount (ItemType.Grow);
		int timeAmt = ItemAmountDataService.GetAmount (ItemType.Time);
		var candidates = new Boo.Lang.List();
		if (growAmt<MAX_ITEM_AMOUNT_DAILY) candidates.Add (ItemType.Grow);
		if (timeAmt<MAX_ITEM_AMOUNT_DAILY) candidates.Add (ItemType.Time);

		ItemType provided = (candidates.Count>0) 
			? ProvideItemRandomly (candidates) : ItemType.None;
		return provided;
	}

	public static ItemType ProvideDailyItemIfNewDay() {
		ItemType provided = ItemType.None;
		if (ItemProvideDataService.IsNowNewDay ()) {
			provided = ProvideDailyItem();

		}
		// The provide day is recorded only when an item was actually given, so a new day with both
		// counts at 4 or more is left unrecorded.
		if (provided != ItemType.None) {
			UnityEngine.Debug.Log ("NewItemProvided:" + provided);
			ItemProvideDataService.UpdateRecentItemProvidedDay ();	
		} else {
			UnityEngine.Debug.Log ("NoItemProvided:" + provided);
		}
		return provided;
	}

	
	public static bool ProvideTutorialBonusItemIfFirstTime() {
		if (!ItemProvideDataService.IsTutorialBonusItemProvided ()) {
			int growAmt = ItemAmountDataService.GetAmount (ItemType.Grow);
			int timeAmt = ItemAmountDataService.GetAmount (ItemType.Time);
			
			var provided = TUTORIAL_BONUS_ITEM_PROVIDE_AMOUNT;
			// For example, Grow at 98 plus 2 makes 100, which is at least 99, so Grow is set to
			// 99; Grow at 50 becomes 52.
			if (growAmt + provided >= MAX_ITEM_AMOUNT) {
				ItemAmountDataService.Update (ItemType.Grow, checked((uint)MAX_ITEM_AMOUNT));
			} else {
				ItemAmountDataService.Update (ItemType.Grow, checked((uint)(growAmt + provided)));
			}
			if (timeAmt + provided >= MAX_ITEM_AMOUNT) {
				ItemAmountDataService.Update (ItemType.Time, checked((uint)MAX_ITEM_AMOUNT));
			} else {
				ItemAmountDataService.Update (ItemType.Time, checked((uint)(timeAmt + provided)));
			}
			
			ItemProvideDataService.MarkAsProvidedTutorialBonusItem ();
			return true;
		} else {
			return false;
		}
	}
	
	public static bool ProvideWorldClearedBonusIfFirstTime(ushort world) {
		if (!ItemProvideDataService.IsWorldClearBonusProvided (checked((short)world))) {
			int growAmt = ItemAmountDataService.GetAmount (ItemType.Grow);
			int timeAmt = ItemAmountDataService.GetAmount (ItemType.Time);
			
			var provided = StageDataProvider.GetClearBonusAmount(world);
			if (growAmt + provided >= MAX_ITEM_AMOUNT) {
				ItemAmountDataService.Update (ItemType.Grow, checked((uint)MAX_ITEM_AMOUNT));
			} else {
				ItemAmountDataService.Update (ItemType.Grow, checked((uint)(growAmt + provided)));
			}
			if (timeAmt + provided >= MAX_ITEM_AMOUNT) {
				ItemAmountDataService.Update (ItemType.Time, checked((uint)MAX_ITEM_AMOUNT));
			} else {
				ItemAmountDataService.Update (ItemType.Time, checked((uint)(timeAmt + provided)));
			}
			
			ItemProvideDataService.MarkAsProvidedWorldClearBonus (checked((short)world));
			return true;
		} else {
			return false;
		}
	}

	public virtual void Main () {}
}
