/*
 * Saves whether sound is muted as a PlayerPrefs integer, 1 for muted and 0 for unmuted.
 */
using System;

[Serializable]
public class MuteDataService
{
    public MuteDataService()
    {
    }

    public static string MUTE_KEY = "sound_is_muted";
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
        int stored = UnityEngine.PlayerPrefs.GetInt(MUTE_KEY, -1);
        // A missing key reads -1; the unmuted value is then saved and false returned. Any other
        // stored value except 0 counts as muted.
        if (stored < 0)
        {
            MuteDataService.UnMute();
            return false;
        }

        return stored != MuteDataService.UNMUTE;
    }

    public virtual void Main()
    {
    }
}
