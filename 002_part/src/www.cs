using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class ShowDateAndSystemLanguage : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle textStyle;
    public ShowDateAndSystemLanguage()
    {
        textStyle = new UnityEngine.GUIStyle();
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, 500, 50), UnityEngine.Application.systemLanguage.ToString(), textStyle);
        // Shows True only when the device language is Japanese.
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 50, 500, 50), (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese).ToString(), textStyle);
        // The hh pattern is a 12-hour clock with no AM/PM marker, so morning and evening times
        // look the same.
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 100, 500, 50), System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss"), textStyle);
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class ShowJapaneseSpriteText : UnityEngine.MonoBehaviour
{
    public ShowJapaneseSpriteText()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        // Needs a SpriteText on the same GameObject; without one the cast yields null and setting
        // Text throws.
        var spriteText = (SpriteText) GetComponent(typeof(SpriteText));
        spriteText.Text = "愛を誓ったあの日";
        UnityEngine.Debug.Log(spriteText.Text);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class BGM : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioSource titleBgm;
    public UnityEngine.AudioSource selectBgm;
    public UnityEngine.AudioSource bgm;
    private float defaultVolume;
    private float calmVolume;
    public BGM()
    {
        defaultVolume = 0.8f;
        calmVolume = 0.2f;
    }

    /// <summary>
    /// Applies the stored mute setting to all three tracks before any of them plays.
    /// </summary>
    public virtual void Awake()
    {
        if (MuteDataService.IsMute())
        {
            titleBgm.mute = true;
            selectBgm.mute = true;
            bgm.mute = true;
        }
        else
        {
            titleBgm.mute = false;
            selectBgm.mute = false;
            bgm.mute = false;
        }
    }

    public virtual void OnAudioMuted()
    {
        titleBgm.mute = true;
        selectBgm.mute = true;
        bgm.mute = true;
    }

    public virtual void OnAudioUnMuted()
    {
        titleBgm.mute = false;
        selectBgm.mute = false;
        bgm.mute = false;
    }

    /// <summary>
    /// Lowers every track to 0.2; DefaultVolume restores them to 0.8.
    /// </summary>
    public virtual void CalmDown()
    {
        titleBgm.volume = calmVolume;
        selectBgm.volume = calmVolume;
        bgm.volume = calmVolume;
    }

    public virtual void DefaultVolume()
    {
        titleBgm.volume = defaultVolume;
        selectBgm.volume = defaultVolume;
        bgm.volume = defaultVolume;
    }

    /// <summary>
    /// Only one of the three tracks plays at a time; each Play method stops the other two first.
    /// </summary>
    public virtual void PlayTitle()
    {
        selectBgm.Stop();
        bgm.Stop();
        // The isPlaying check keeps a repeat call from restarting the track from the beginning.
        if (!titleBgm.isPlaying)
            titleBgm.Play();
    }

    public virtual void StopTitle()
    {
        titleBgm.Stop();
    }

    public virtual void PlaySelect()
    {
        titleBgm.Stop();
        bgm.Stop();
        if (!selectBgm.isPlaying)
            selectBgm.Play();
    }

    public virtual void StopSelect()
    {
        selectBgm.Stop();
    }

    public virtual void PlayBgm()
    {
        titleBgm.Stop();
        selectBgm.Stop();
        if (!bgm.isPlaying)
            bgm.Play();
    }

    public virtual void StopBgm()
    {
        bgm.Stop();
    }

    public virtual void Main()
    {
    }
}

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
    /// Clamps a stored amount at or above MAX_AMOUNT back to 99 and reports whether the cap was
    /// reached.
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
        // An unknown item type yields a null key and the write is skipped.
        if (key != null)
            UnityEngine.PlayerPrefs.SetInt(key, ((int) amount));
    }

    public static int GetAmount(ItemType type)
    {
        string key = ConvertItemTypeToKeyString(type);
        // -1 marks a missing key; the first read stores and returns DEFAULT_AMOUNT, so a new
        // install starts with 2 of each item.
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
    /// <summary>
    /// True when nothing has been recorded yet or when the recorded day is earlier than today; a
    /// recorded day in the future gives false.
    /// </summary>
    public static bool IsNowNewDay()
    {
        DateTime today = System.DateTime.Today;
        string storedDay = UnityEngine.PlayerPrefs.GetString(ITEM_RECENT_PROVIDED_DAY_KEY, null);
        if (storedDay == null)
        {
            return true;
        }

        DateTime previousDay = new DateTime();
        // If the stored text fails to parse, previousDay stays at DateTime.MinValue, so the check
        // reports a new day.
        System.DateTime.TryParse(storedDay, out previousDay);
        return System.DateTime.Compare(previousDay.Date, today.Date) < 0;
    }

    public static void UpdateRecentItemProvidedDay()
    {
        // Stored with the default culture format and parsed back with TryParse under the current
        // culture, so a culture change between runs can affect the result.
        UnityEngine.PlayerPrefs.SetString(ITEM_RECENT_PROVIDED_DAY_KEY, System.DateTime.Now.Date.ToString());
    }

    public static bool IsWorldClearBonusProvided(short world)
    {
        // One key per world, the prefix followed by the world number, e.g. world 3 uses
        // "world_clear_bonus_provided_3".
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

[Serializable]
public class MuteDataService
{
    public MuteDataService()
    {
    }

    public static string MUTE_KEY = "sound_is_muted";
    /// <summary>
    /// Left at its default of 0, which is the stored value for unmuted.
    /// </summary>
    public static int UNMUTE;
    public static int MUTE = 1;
    public static void Mute()
    {
        UnityEngine.PlayerPrefs.SetInt(MUTE_KEY, MUTE);
    }

    public static void UnMute()
    {
        UnityEngine.PlayerPrefs.SetInt(MUTE_KEY, UNMUTE);
    }

    public static bool IsMute()
    {
        // -1 marks a missing key; the first read stores the unmuted value so later reads find it.
        int stored = UnityEngine.PlayerPrefs.GetInt(MUTE_KEY, -1);
        if (stored < 0)
        {
            MuteDataService.UnMute();
            return false;
        }

        // Any stored value other than UNMUTE counts as muted.
        return stored != MuteDataService.UNMUTE;
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class ScoreDataService
{
    public ScoreDataService()
    {
    }

    /// <summary>
    /// Returns a star count from 0 to 3 for a score on the given stage.
    /// </summary>
    public static uint HowManyStars(uint world, uint stage, uint score)
    {
        uint stageMaxScore = GetClearScore(world, stage);
        // A stage whose quotas add up to zero has no star scale, so it earns no stars.
        if (((int) stageMaxScore) <= 0)
            return 0;
          
        // Stages 1 and 2 of world 1 always award three stars once they have a positive clear
        // score, whatever the player scored.
        if (world == 1 && (stage == 1 || stage == 2))
            return 3;

        // Thresholds are in units of the summed quota score times 4; e.g. a clear score of 300
        // gives a 1200 bar, 800 for two stars, 400 for one, and any score at or below 400 earns no
        // stars.
        if ((((long) (int) stageMaxScore) * 4) > (int) score)
        {
            if ((((long) (int) stageMaxScore) * 4 * 2 / 3) > (int) score)
            {
                if ((((long) (int) stageMaxScore) * 4 / 3) >= (int) score)
                    return 0;
                
                return 1;
            }
            
            return 2;
        }

        return 3;
    }

    /// <summary>
    /// Sums each quota's vegetable score times its required count; an empty quota list gives 0.
    /// </summary>
    public static uint GetClearScore(uint world, uint stage)
    {
        StageData data = StageDataProvider.GetStageData(((short) world), ((short) stage));
        uint accum = 0;
        Quota[] quotas = data.quotas;
        for (int i = 0; i < quotas.Length; ++i) {
            Quota quota = quotas[i];
            // The sum is kept as uint, so an oversized total wraps around instead of failing.
            accum += (uint) (VegetableParameters.GetScore(quota.vegetable) * quota.count);
        }

        return accum;
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class StageData
{
    public Quota[] quotas;
    public short timeLimit;
    public CharacterType[] hiddenVegetables;
    public CharacterType[] ngVegetables;
    public StageData(short timeLimit, Quota[] quotas, CharacterType[] hiddenVegetables, CharacterType[] ngVegetables)
    {
        this.timeLimit = timeLimit;
        this.quotas = quotas;
        this.hiddenVegetables = hiddenVegetables;
        this.ngVegetables = ngVegetables;
    }

    /// <summary>
    /// Empty arrays instead of null, so Copy and the score sum can run on a default StageData.
    /// </summary>
    public StageData()
        : this(0, new Quota[0], new CharacterType[0], new CharacterType[0])
    {
    }

    public StageData(short timeLimit, Quota[] quotas)
        : this(timeLimit, quotas, new CharacterType[0], new CharacterType[0])
    {
    }

    public virtual StageData Copy()
    {
        // Quotas get a fresh array of copied entries, while the hidden and ng arrays are shared
        // with the source.
        Quota[] result = new Quota[quotas.Length];
        for (int i = 0; i < quotas.Length; ++i)
        {
            result[i] = quotas[i].Copy();
        }

        return new StageData(timeLimit, result, hiddenVegetables, ngVegetables);
    }

    public virtual void Main()
    {
    }
}
