/*
 * Switches among three music sources (title, select and in-play). Each Play method stops the other
 * two sources and starts its own only when it is not already playing, while each Stop method stops
 * just one. Awake copies the saved mute setting from MuteDataService onto all three, and the mute
 * and volume methods always change all three together.
 */
using System;

[Serializable]
public class BGM : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioSource titleBgm;
    public UnityEngine.AudioSource selectBgm;
    public UnityEngine.AudioSource bgm;
    /// <summary>
    /// Volumes used by DefaultVolume and CalmDown, set to 0.8 and 0.2 in the constructor.
    /// </summary>
    private float defaultVolume;
    private float calmVolume;
    public BGM()
    {
        defaultVolume = 0.8f;
        calmVolume = 0.2f;
    }

    public virtual void Awake()
    {
        // IsMute also stores the unmuted value when nothing is saved yet, so a first run starts
        // with sound.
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

    public virtual void PlayTitle()
    {
        selectBgm.Stop();
        bgm.Stop();
        // The isPlaying check keeps a repeated call from restarting the track.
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
