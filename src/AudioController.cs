/*
 * A persistent audio singleton. Background music plays on one source, general sound effects on a
 * shared source, and gear sounds on one source per ArmsType. Clips are picked by using the enum
 * value as a list index.
 */
using System.Collections.Generic;
using StarkSDKSpace;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioSource audioMU;//音乐音源
    public AudioSource audioSE;//音效音源
    public List<AudioSource> audios = new List<AudioSource>();//装备专属音源

    public List<AudioClip> soundMusics;    //背景音乐

    public List<AudioClip> soundEffectSE;  //游戏音效

    public List<AudioClip> soundEffectAE;  //装备音效

    static public AudioController Instance
    {
        get
        {
            if (instance == null)
            {
                // AddComponent runs Awake at once, which claims instance. The new object has no
                // clips or sources assigned.
                instance = (AudioController)new GameObject().AddComponent(typeof(AudioController));
            }

            return instance;
        }
    }

    static private AudioController instance;

    public void Awake()
    {
        // This runs before the duplicate check, so a duplicate is marked persistent and then
        // destroyed; the first instance is kept.
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void PlaySoundEffect(SEType set, float volume = 1)
    {
        // The clip list must follow SEType order. Because the source is shared, a new effect cuts
        // off the one already playing.
        AudioClip clip = soundEffectSE[(int)set];
        if (clip != null && audioSE != null)
        {
            audioSE.clip = clip;
            audioSE.volume = volume;
            audioSE.Play();
        }
    }
    public float audioTime;//音乐播放计时器

    /// <summary>
    /// 专用音效
    /// </summary>
    /// <param name="at"></param>
    /// <param name="volume"></param>
    public void PlaySoundEffect(ArmsType at, float volume = 1)
    {
        AudioClip clip = soundEffectAE[(int)at];
        // audios and soundEffectAE both need an entry at each ArmsType index. This lets different
        // gear sounds play without interrupting each other.
        AudioSource ads = audios[(int)at];
        if (clip != null && ads != null)
        {
            ads.clip = clip;
            ads.volume = volume;
            ads.Play();
        }
    }

    public void PlayMusic(MUType index, float volume = 0.7f)
    {
        AudioClip clip = soundMusics[(int)index];
        if (clip != null && audioMU != null)
        {
            audioMU.clip = clip;
            audioMU.loop = true;
            audioMU.volume = volume;
            audioMU.Play();
        }
    }

    public void StopMusic()
    {
        if (audioMU != null && audioMU.isPlaying)
        {
            audioMU.Stop();
        }
    }

    public void PauseMusic()
    {
        if (audioMU != null && audioMU.isPlaying)
        {
            // Saves the playback position before pausing.
            audioTime = audioMU.time;
            audioMU.Pause();
        }
    }
}
