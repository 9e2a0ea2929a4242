/*
 * Runs the title menu. On start it shows the best score, restarts the background music, and sets
 * the music, sound and vibration toggles and volumes from PlayerPrefs. Each toggle pair shows one
 * button, the one that reverses the current setting. Its press handlers change the volume, swap
 * the buttons and save the preference. The menu also starts play through MenuManager, quits on
 * back, and grants 30 coins when a rewarded video finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScene : BaseMenu
{
    public GameObject musicOff;
    public GameObject musicOn;
    public GameObject soundOff;
    public GameObject soundOn;
    public GameObject vibrationOff;
    public GameObject vibrationOn;
    public GameObject coinsRewardPopUp;
    public Text highscoreText;
    void Start()
    {
        highscoreText.text = "<color=orange>Best: </color> " + GameManager.Instance.HighScore.ToString();
        SoundManager.Instance.StopBgs();
        SoundManager.Instance.PlayBackGround(0); // For diff levels change the index number 
        // A stored 1 means on. PlayerPrefs gives 0 for a missing key, so music starts muted until
        // the player turns it on; when it is on, the off button is shown.
        if(PlayerPrefs.GetInt("volume")==1)
        {
            musicOn.SetActive(false);
            musicOff.SetActive(true);
            SoundManager.Instance.Looper.volume = 0.7f;
        }
        else
        {
            musicOn.SetActive(true);
            musicOff.SetActive(false);
            SoundManager.Instance.Looper.volume = 0;
        }
        // One setting drives both one-shot audio sources together.
        if(PlayerPrefs.GetInt("sound")==1)
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);
            SoundManager.Instance.OneShotSfx.volume = 1;
            SoundManager.Instance.OneShotLooper.volume = 1;
        }
        else
        {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
            SoundManager.Instance.OneShotSfx.volume = 0;
            SoundManager.Instance.OneShotLooper.volume = 0;
        }
        // Only the buttons change here; SantaHit reads this key before vibrating on a hit.
        if(PlayerPrefs.GetInt("vibration")==1)
        {
            vibrationOn.SetActive(false);
            vibrationOff.SetActive(true);
        }
        else
        {
            vibrationOn.SetActive(true);
            vibrationOff.SetActive(false);
        }
        // Played after 0.6 s; MaryChristmasSound cancels any still-pending call first.
        Invoke("MaryChristmasSound",0.6f);
    }
    void Update()
    {
        // On Android the device back button also arrives as Escape, so it quits the app.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPress();
        }
    }
   public void MaryChristmasSound()
   {
        CancelInvoke("MaryChristmasSound");
        SoundManager.Instance.RandomMarryChirstmas();
   }
    public void OnMoreGameButtonPress()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    public void OnPlayButtonPress()
    {
        Debug.Log("OnPlayButton Press ...");
        SoundManager.Instance.PlayOneShotSFX(SoundManager.Instance.clicks);
        // Moves to the loading screen state rather than straight to gameplay.
        MenuManager.Instance.PushMenu(GameManager.GameState.LoadingScreen);
    }
    public void OnRewardedVideoPress()
    {
        Debug.Log("OnRewardedVideo Press ...");
        // OnRewardedVideoCompleted is passed as the callback, so coins are granted only when the
        // ad manager invokes it.
        AdManager.Instance.ShowRewardedVideoAd(OnRewardedVideoCompleted);
    }
    #region On Off of Music and sound
    public void OnMusicOnPress()
    {
        musicOff.SetActive(true);
        musicOn.SetActive(false);
        // Applies full volume at once; a later Start applies 0.7 for the same saved value.
        SoundManager.Instance.Looper.volume = 1;
        PlayerPrefs.SetInt("volume",1);
        PlayerPrefs.Save();
    }
    public void OnMusicOffPress()
    {
        musicOn.SetActive(true);
        musicOff.SetActive(false);
        SoundManager.Instance.Looper.volume = 0;
        PlayerPrefs.SetInt("volume",0);
        PlayerPrefs.Save();
    }
    
    public void OnSoundOnPress()
    {
        soundOff.SetActive(true);
        soundOn.SetActive(false);
        SoundManager.Instance.OneShotSfx.volume = 1;
        SoundManager.Instance.OneShotLooper.volume = 1;
        PlayerPrefs.SetInt("sound",1);
        PlayerPrefs.Save();
    }
    public void OnSoundOffPress()
    {
        soundOn.SetActive(true);
        soundOff.SetActive(false);
        SoundManager.Instance.OneShotSfx.volume = 0;
        SoundManager.Instance.OneShotLooper.volume = 0;
        PlayerPrefs.SetInt("sound",0);
        PlayerPrefs.Save();
    }
        public void OnVibrationOnPress()
    {
        vibrationOff.SetActive(true);
        vibrationOn.SetActive(false);
        // Vibrates once when vibration is turned on, so the player feels the new setting.
        Handheld.Vibrate();
        PlayerPrefs.SetInt("vibration",1);
        PlayerPrefs.Save();
    }
    public void OnVibrationOffPress()
    {
        vibrationOn.SetActive(true);
        vibrationOff.SetActive(false);
        PlayerPrefs.SetInt("vibration",0);
        PlayerPrefs.Save();
    }
    #endregion
    public override void OnBackBtnPress()
    {
        // In the editor Application.Quit is ignored, so this does nothing there.
        Application.Quit();
    }
    #region OnRewarded Video Callbacks
    public void OnRewardedVideoCompleted()
    {
        coinsRewardPopUp.SetActive(true);
        // Adds 30 to the stored coin total, so 12 becomes 42; SantaHit shows this key in its
        // counter.
        PlayerPrefs.SetInt("CurrentAgeCoins",PlayerPrefs.GetInt("CurrentAgeCoins") + 30);
        print("Rewarded Video Completed");
    }
    public void OnRewardedVideoNotAvailable()
    {
        print("Rewarded Video Not Available");
    }
    #endregion

    #region Default Unity
    void OnEnable()
    {
        print("OnEnable() " + name);
    }

    void OnDisable()
    {
        print("OnDisable() " + name);
    }
    #endregion

}
