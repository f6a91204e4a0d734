/*
 * Plays music chosen by the active scene's build index, plus one-shot sound effects that other
 * scripts request through PlaySFX with one of the public clips. Volumes are read from
 * MainManager.Instance in Start and written back by SaveAudioSettings, so MainManager.Instance
 * must exist when Start runs. MuteMusic fades the music out gradually, while MuteInstantly stops
 * it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    [Header("---------- Audio Source ----------")]
    [SerializeField]
    AudioSource musicSource;
    [SerializeField]
    AudioSource SFXSource;

    [Header("---------- Audio Clips ----------")]
    public AudioClip background;
    public AudioClip battleMusic;
    public AudioClip bossMusic;
    public AudioClip tradeBackground;
    public AudioClip buttonClick;
    public AudioClip enemyHit;
    public AudioClip mimicHit;
    public AudioClip mimicDeath;
    public AudioClip win;
    public AudioClip lose;
    public AudioClip sus;
    public AudioClip heal;
    public AudioClip shield;
    public AudioClip buy;
    public AudioClip swap;
    public AudioClip openDoor;
    public AudioClip closeDoor;
    public AudioClip tryDoor;
    public AudioClip doorFall;
    public AudioClip dive;
    public AudioClip rumbling;
    public AudioClip dialog;

    void Start()
    {
        int currentScene = SceneManager.GetActiveScene().buildIndex;
        // Build index 0 plays background, index 1 plays battleMusic, and any other index plays
        // tradeBackground.
        if (currentScene == 0)
        {
            musicSource.clip = background;
            musicSource.Play();
        }
        else if (currentScene == 1)
        {
            musicSource.clip = battleMusic;
            musicSource.Play();
        }
        else
        {
            musicSource.clip = tradeBackground;
            musicSource.Play();
        }
        musicSource.volume = MainManager.Instance.MusicVolume;
        SFXSource.volume = MainManager.Instance.SFXVolume;
    }

    public void PlaySFX(AudioClip clip)
    {
        // PlayOneShot lets effects overlap instead of replacing the source's assigned clip.
        SFXSource.PlayOneShot(clip);
    }

    public void PlayButtonSFX()
    {
        SFXSource.clip = buttonClick;
        SFXSource.Play();
    }

    public void MuteMusic()
    {
        StartCoroutine(Mute());
    }

    public void MuteInstantly()
    {
        musicSource.Stop();
    }

    public void StartMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }

    IEnumerator Mute()
    {
        // Lowers the volume by 0.1 every 0.1 s. From 1.0 it reaches 0 after about ten steps,
        // roughly one second, because AudioSource volume cannot go below 0.
        for (int i = 1; musicSource.volume > 0; i++)
        {
            musicSource.volume = musicSource.volume - 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void SaveAudioSettings()
    {
        // Stores the current volumes in MainManager.Instance, where Start reads them back.
        MainManager.Instance.MusicVolume = musicSource.volume;
        MainManager.Instance.SFXVolume = SFXSource.volume;
    }
}
