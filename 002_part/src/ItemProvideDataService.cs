/*
 * Records in PlayerPrefs which item gifts have been handed out: the day of the latest daily gift,
 * one clear-bonus flag per world and a one-time tutorial-bonus flag. IsNowNewDay compares the
 * stored day with today. Each Mark method sets the flag that the matching Is...Provided method
 * checks.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ItemProvideDataService
{
    public ItemProvideDataService()
    {
    }

    public static string ITEM_RECENT_PROVIDED_DAY_KEY = "item_recent_provided_day";
    public static string WORLD_CLEAR_BONUS_PROVIDED_KEY_PREFIX = "world_clear_bonus_provided_";
    public static string TUTORIAL_BONUS_PROVIDED_KEY = "tutorial_bonus_provided";
    public static short WORLD_CLEAR_BONUS_PROVIDED = 1;
    public static short TUTORIAL_BONUS_PROVIDED = 1;
    public static bool IsNowNewDay()
    {
        DateTime today = System.DateTime.Today;
        string storedDay = UnityEngine.PlayerPrefs.GetString(ITEM_RECENT_PROVIDED_DAY_KEY, null);
        if (storedDay == null)
        {
            return true;
        }

        DateTime previousDay = new DateTime();
        // If parsing fails, previousDay is left as DateTime.MinValue, so the comparison reports a
        // new day.
        System.DateTime.TryParse(storedDay, out previousDay);
        // Only dates are compared: a day stored yesterday at any hour makes today new, while one
        // stored today does not.
        return System.DateTime.Compare(previousDay.Date, today.Date) < 0;
    }

    public static void UpdateRecentItemProvidedDay()
    {
        // Written with the current culture's ToString and read back by TryParse in IsNowNewDay.
        UnityEngine.PlayerPrefs.SetString(ITEM_RECENT_PROVIDED_DAY_KEY, System.DateTime.Now.Date.ToString());
    }

    public static bool IsWorldClearBonusProvided(short world)
    {
        // The key is the prefix followed by the world number, so world 3 uses
        // world_clear_bonus_provided_3. A missing key reads -1, which is below the flag value 1.
        int providedCount = UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(WORLD_CLEAR_BONUS_PROVIDED_KEY_PREFIX, (object) world), -1);
        return providedCount >= WORLD_CLEAR_BONUS_PROVIDED;
    }

    public static void MarkAsProvidedWorldClearBonus(short world)
    {
        UnityEngine.PlayerPrefs.SetInt(RuntimeServices.op_Addition(WORLD_CLEAR_BONUS_PROVIDED_KEY_PREFIX, (object) world), WORLD_CLEAR_BONUS_PROVIDED);
    }

    public static bool IsTutorialBonusItemProvided()
    {
        int providedCount = UnityEngine.PlayerPrefs.GetInt(TUTORIAL_BONUS_PROVIDED_KEY, -1);
        return providedCount >= TUTORIAL_BONUS_PROVIDED;
    }

    public static void MarkAsProvidedTutorialBonusItem()
    {
        UnityEngine.PlayerPrefs.SetInt(TUTORIAL_BONUS_PROVIDED_KEY, TUTORIAL_BONUS_PROVIDED);
    }

    public virtual void Main()
    {
    }
}
