/*
 * Keeps the player's count of each item type in PlayerPrefs, one integer key per type. GetAmount
 * writes DEFAULT_AMOUNT (2) the first time a type is read with nothing stored. CheckMaxAndModify
 * rewrites any stored amount at or above MAX_AMOUNT (99) as exactly 99.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ItemAmountDataService
{
    public ItemAmountDataService()
    {
    }

    public static string ITEM_AMOUNT_GROW_KEY = "item_amount_grow";
    public static string ITEM_AMOUNT_TIME_KEY = "item_amount_time";
    public static uint DEFAULT_AMOUNT = 2;
    public static uint MAX_AMOUNT = 99;
    /// <summary>
    /// A stored 120 is rewritten as 99 and gives true; 99 is rewritten as 99 and gives true; 98 is
    /// left alone and gives false.
    /// </summary>
    public static bool CheckMaxAndModify(ItemType type)
    {
        int amount = GetAmount(type);
        if (amount >= ((int) MAX_AMOUNT))
        {
            Update(type, MAX_AMOUNT);
            return true;
        }

        return false;
    }

    public static void Update(ItemType type, uint amount)
    {
        string key = ConvertItemTypeToKeyString(type);
        // A type with no key is not saved; the key lookup has already logged a warning for it.
        if (key != null)
            UnityEngine.PlayerPrefs.SetInt(key, ((int) amount));
    }

    public static int GetAmount(ItemType type)
    {
        string key = ConvertItemTypeToKeyString(type);
        // A missing key reads -1. Any negative value counts as unset and is replaced by the
        // default, so a first read returns 2.
        int stored = UnityEngine.PlayerPrefs.GetInt(key, -1);
        uint returnVal;
        if (stored < 0)
        {
            Update(type, DEFAULT_AMOUNT);
            returnVal = DEFAULT_AMOUNT;
        }
        else
        {
            returnVal = ((uint) stored);
        }

        return ((int) returnVal);
    }

    private static string ConvertItemTypeToKeyString(ItemType type)
    {
        string key = null;
        switch (type)
        {
            case ItemType.Grow:
            {
                key = ITEM_AMOUNT_GROW_KEY;
                
                break;
            }

            case ItemType.Time:
            {
                key = ITEM_AMOUNT_TIME_KEY;
                
                break;
            }

            default:
            {
                key = null;
                UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition("No such specified item type:", (object)type));
                
                break;
            }
        }

        return key;
    }

    public virtual void Main()
    {
    }
}
