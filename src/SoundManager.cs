using UnityEngine;

/// <summary>
/// Music on Looper, effects on OneShotSfx, voices on OneShotLooper.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public AudioSource Looper;
    public AudioSource OneShotSfx;
    public AudioSource OneShotLooper;

    public AudioClip clicks;
    public AudioClip blackHole;
    public AudioClip levelSelectionClick;
    public AudioClip coinPacks;
    public AudioClip popUp;
    public AudioClip popUpOne;
    public AudioClip Hello_Friends;

    // 0 main menu, 1 current age, 2 stone age, 3 level selection, 4 future age.
    public AudioClip[] backGrounds;

    public AudioClip[] marryChirstmas;
    public AudioClip[] iLoveCoins;
    public AudioClip[] gettingHit;
    public AudioClip[] ohHoWatchOut;
    public AudioClip[] hohoho;

    public void StopBgs()
    {
        Looper.Stop();
    }

    public void PlayBackGround(int index)
    {
        Looper.clip = backGrounds[index];
        Looper.loop = true;
        Looper.Play();
    }

    public void PlayOneShotSFX(AudioClip clip)
    {
        OneShotSfx.PlayOneShot(clip);
    }

    public void PlayOneShots(AudioClip clip)
    {
        OneShotLooper.PlayOneShot(clip);
    }

    /// <summary>
    /// Silences the voices while a popup is up.
    /// </summary>
    public void OneShotvolumeDown()
    {
        OneShotLooper.volume = 0;
    }

    /// <summary>
    /// Gives the voices back the stored sound setting: 1 is on.
    /// </summary>
    public void OneShotvolumeUp()
    {
        OneShotLooper.volume = PlayerPrefs.GetInt("sound") == 1 ? 1 : 0;
    }

    public void RandomMarryChirstmas()
    {
        PlayRandom(marryChirstmas);
    }

    public void RandomILoveCoins()
    {
        PlayRandom(iLoveCoins);
    }

    public void RandomGettingHit()
    {
        PlayRandom(gettingHit);
    }

    public void RandomohHoWatchOut()
    {
        PlayRandom(ohHoWatchOut);
    }

    public void RandomHohoho()
    {
        PlayRandom(hohoho);
    }

    void PlayRandom(AudioClip[] clips)
    {
        PlayOneShots(clips[Random.Range(0, clips.Length)]);
    }
}
