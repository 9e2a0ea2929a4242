/*
 * Boots the scene afresh for each test and drives the menus through Program.Play: the main menu's
 * settings and rewarded coins, the loading screen, the era wheel and its stone-age lock, the
 * rate-us prompt, delayed era taps, the back key on each screen and the template menus. Checks
 * read stored PlayerPrefs, toggles, volumes, captured console lines and Open(), which lists the
 * menu stack with the start scene first. Values a test stores before Start are what the boot
 * reads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using State = GameManager.GameState;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuShowsBestScoreAndAppliesStoredSettings()
    {
        // A stored volume of 1 boots with the music-off button shown and the looper at 0.7, while
        // pressing music on in SettingsSwitchTheTogglesAndVolumesAndAreStored gives 1; sound is
        // not stored here, so both effect sources stay silent.
        PlayerPrefs.SetInt("HighScore", 42);
        PlayerPrefs.SetInt("volume", 1);
        PlayerPrefs.SetInt("vibration", 1);
        Start();
        StartScene menu = Top<StartScene>();
        SoundManager sound = SoundManager.Instance;
        Assert.EndsWith("Best: </color> 42", menu.highscoreText.text);
        Assert.Equal("backGrounds0", sound.Looper.clip.name);
        Assert.True(sound.Looper.isPlaying);
        Assert.Equal((true, false, 0.7f), (menu.musicOff.activeSelf, menu.musicOn.activeSelf, sound.Looper.volume));
        Assert.Equal((true, false, 0f, 0f), (menu.soundOn.activeSelf, menu.soundOff.activeSelf, sound.OneShotSfx.volume, sound.OneShotLooper.volume));
        Assert.Equal((true, false), (menu.vibrationOff.activeSelf, menu.vibrationOn.activeSelf));
    }

    [Fact]
    public void SettingsSwitchTheTogglesAndVolumesAndAreStored()
    {
        Start();
        StartScene menu = Top<StartScene>();
        SoundManager sound = SoundManager.Instance;
        // Each on press must set its volume to 1, store 1 and swap to the off button; the
        // vibration press also vibrates, seen in the captured output.
        Do("OnMusicOnPress", "OnSoundOnPress", "OnVibrationOnPress");
        Assert.Equal((1f, 1f, 1f), (sound.Looper.volume, sound.OneShotSfx.volume, sound.OneShotLooper.volume));
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("volume"), PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("vibration")));
        Assert.Equal((true, true, true), (menu.musicOff.activeSelf, menu.soundOff.activeSelf, menu.vibrationOff.activeSelf));
        Assert.Contains("Vibrate", output.ToString());
        Do("OnMusicOffPress", "OnSoundOffPress", "OnVibrationOffPress");
        Assert.Equal((0f, 0f, 0f), (sound.Looper.volume, sound.OneShotSfx.volume, sound.OneShotLooper.volume));
        Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("volume"), PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("vibration")));
        Assert.Equal((true, true, true), (menu.musicOn.activeSelf, menu.soundOn.activeSelf, menu.vibrationOn.activeSelf));
    }

    [Fact]
    public void AFinishedVideoGivesThirtyCoinsOnlyThen()
    {
        // Trace: 12 stored coins stay 12 after a skipped video and become 42 after a finished one,
        // a reward of 30, with the reward popup shown.
        PlayerPrefs.SetInt("CurrentAgeCoins", 12);
        Start();
        Advertisement.result = ShowResult.Skipped;
        Do("OnRewardedVideoPress");
        Assert.Equal(12, PlayerPrefs.GetInt("CurrentAgeCoins"));
        Advertisement.result = ShowResult.Finished;
        Do("OnRewardedVideoPress");
        Assert.Equal(42, PlayerPrefs.GetInt("CurrentAgeCoins"));
        Assert.True(Top<StartScene>().coinsRewardPopUp.activeSelf);
    }

    [Fact]
    public void PlayTurnsTheLoadingScreenThenOpensLevelSelection()
    {
        Start();
        // The stub's cross-fade jumps straight to its target alpha, so the asserts see whole
        // values, 1 at 0.15 seconds and 0 at 0.65; level selection opens between 2.85 and 3.05
        // seconds, which is why ToLevelSelection waits 3.1.
        Do("OnPlayButtonPress", "wait 0.15");
        LoadingScreen loading = Top<LoadingScreen>();
        Assert.Equal(1f, loading.hoOne.alpha);
        Do("wait 0.5");
        Assert.Equal(0f, loading.hoOne.alpha);
        Assert.NotEqual(Quaternion.identity, loading.circleOne.transform.rotation);
        Do("wait 2.2");
        Assert.Equal(State.LoadingScreen, Program.Top.state);
        Do("wait 0.2");
        Assert.Equal(new[] { State.StartScene, State.LoadingScreen, State.LevelSelection }, Open());
    }

    [Fact]
    public void TheWheelStepsBetweenTheThreeEras()
    {
        PlayerPrefs.SetInt("CurrentAgeCoins", 25);
        Start();
        ToLevelSelection();
        LevelSelction wheel = Top<LevelSelction>();
        ProceduralColorSwitcher colours = wheel.bg.GetComponent<ProceduralColorSwitcher>();
        Assert.Equal("25", wheel.coinsText.text);
        Assert.Equal("backGrounds3", SoundManager.Instance.Looper.clip.name);
        Assert.Equal((1, true, true), (wheel.count, wheel.buttonNext.activeSelf, wheel.buttonBack.activeSelf));
        Do("OnNextButtonPress", "wait 1.1");
        Assert.Equal(-0.866f, (wheel.dino.transform.localRotation * new Vector3(1, 0, 0)).y, 3);
        Assert.Equal((2, false, true), (wheel.count, wheel.buttonNext.activeSelf, wheel.buttonBack.activeSelf));
        Assert.Equal(ProceduralColorSwitcher.eColorState.Color3, colours.currColorState);
        Vector3 turned = wheel.wheelTween.transform.localRotation * new Vector3(1, 0, 0);
        Assert.Equal(-0.5f, turned.x, 3);
        // Trace: the extra Next at count 2 must be ignored, since otherwise the two Backs would
        // end at 1; they reach 0, hide the back arrow and turn the wheel home to identity, with
        // the dino tilted the other way, 0.866 instead of -0.866.
        Do("OnNextButtonPress", "OnBackButtonPress", "OnBackButtonPress", "wait 1.1");
        Assert.Equal((0, true, false), (wheel.count, wheel.buttonNext.activeSelf, wheel.buttonBack.activeSelf));
        Assert.Equal(ProceduralColorSwitcher.eColorState.Color1, colours.currColorState);
        Assert.Equal(Quaternion.identity, wheel.wheelTween.transform.localRotation);
        Assert.Equal(0.866f, (wheel.dino.transform.localRotation * new Vector3(1, 0, 0)).y, 3);
    }

    [Fact]
    public void ALockedStoneAgeIgnoresTaps()
    {
        // Each value is one short of what TheStoneAgeOpensForGoodAndTakesCoinsOnlyForThem accepts,
        // 3000 coins or a score of 150, so the stone age stays locked and the tap leaves the wheel
        // on top.
        PlayerPrefs.SetInt("CurrentAgeCoins", 2999);
        PlayerPrefs.SetInt("CurrentAgeScore", 149);
        Start();
        ToLevelSelection();
        LevelSelction wheel = Top<LevelSelction>();
        Assert.False(wheel.stoneButton.enabled);
        Assert.True(wheel.lockStoneAge.activeSelf);
        Do("OnStoneAgeClick", "wait 1");
        Assert.Equal(State.LevelSelection, Program.Top.state);
    }

    /// <summary>
    /// Any one row must unlock: coins pay 3000 (3000 leaves 0, 6500 leaves 3500), while a score of
    /// 150 or the RA flag leaves the 20 coins untouched.
    /// </summary>
    [Theory]
    [InlineData("CurrentAgeCoins", 3000, 0)]
    [InlineData("CurrentAgeCoins", 6500, 3500)]
    [InlineData("CurrentAgeScore", 150, 20)]
    [InlineData("RA", 1, 20)]
    public void TheStoneAgeOpensForGoodAndTakesCoinsOnlyForThem(string key, int value, int coinsLeft)
    {
        PlayerPrefs.SetInt("CurrentAgeCoins", 20);
        PlayerPrefs.SetInt(key, value);
        Start();
        ToLevelSelection();
        Assert.Equal(PlayerPrefs.GetInt("CurrentAgeCoins").ToString(), Top<LevelSelction>().coinsText.text);
        // Clearing score and RA before the second visit shows that the unlock itself is kept and
        // the coins are not charged again.
        PlayerPrefs.SetInt("CurrentAgeScore", 0);
        PlayerPrefs.SetInt("RA", 0);
        Do("back");
        ToLevelSelection();
        LevelSelction wheel = Top<LevelSelction>();
        Assert.Equal(coinsLeft, PlayerPrefs.GetInt("CurrentAgeCoins"));
        Assert.True(wheel.stoneButton.enabled);
        Assert.False(wheel.lockStoneAge.activeSelf);
        Do("OnStoneAgeClick", "wait 0.5");
        Assert.Equal(State.SantaRunOne, Program.Top.state);
    }

    /// <summary>
    /// Back from level selection returns to the start scene alone, as
    /// TheBackKeyQuitsLeavesOrPopsEachScreen checks, so each call counts one more visit.
    /// </summary>
    void Visit()
    {
        Do("back");
        ToLevelSelection();
    }

    [Fact]
    public void RateUsOpensOnTheThirdVisitUntilAccepted()
    {
        Start();
        ToLevelSelection();
        // Trace: the first visit and this one pass, and the third pushes RateUs over level
        // selection; No closes it and resets counterRateUs to 0, the Yes after three more visits
        // expects it open again, and after Yes four visits no longer bring it.
        Visit();
        Assert.Equal(State.LevelSelection, Program.Top.state);
        Visit();
        Assert.Equal(new[] { State.StartScene, State.LoadingScreen, State.LevelSelection, State.RateUs }, Open());
        Assert.True(MenuManager.Instance.menuStack.ElementAt(1) != null);
        Do("OnNoButtonPress");
        Assert.Equal((State.LevelSelection, 0), (Program.Top.state, GameManager.Instance.counterRateUs));
        Visit();
        Visit();
        Visit();
        Do("OnYesButtonPress");
        Assert.Contains("Open URL https://play.google.com/store/apps/details?id=com.veldetia.santarun", output.ToString());
        Assert.Equal(State.LevelSelection, Program.Top.state);
        for (int i = 0; i < 4; i++) Visit();
        Assert.Equal(State.LevelSelection, Program.Top.state);
    }

    [Theory]
    [InlineData("OnCurrentAgeClick", State.SantaRun)]
    [InlineData("OnStoneAgeClick", State.SantaRunOne)]
    [InlineData("OnFutureAgeClick", State.SantaRunTwo)]
    public void AnEraTapOpensItsLevelOnceAfterADelay(string tap, State level)
    {
        PlayerPrefs.SetInt("StoneAgeUnlock", 2);
        Start();
        ToLevelSelection();
        // Three taps in a row must push the level once; it is not open at 0.3 seconds and is by
        // 0.4.
        Do(tap, tap, tap, "wait 0.3");
        Assert.Equal(State.LevelSelection, Program.Top.state);
        Do("wait 0.1");
        Assert.Equal(new[] { State.StartScene, State.LoadingScreen, State.LevelSelection, level }, Open());
    }

    [Fact]
    public void TheBackKeyQuitsLeavesOrPopsEachScreen()
    {
        Start();
        ToLevelSelection();
        Do("back");
        Assert.Equal(new[] { State.StartScene }, Open());
        // Pushed straight through MenuManager; back must pop it, and from SelectionScene also hide
        // the level-completed effect, until back on the start scene alone requests quit.
        MenuManager.Instance.PushMenu(State.GamePlayScene);
        Do("back");
        Assert.Equal(new[] { State.StartScene }, Open());
        MenuManager.Instance.PushMenu(State.SelectionScene);
        Do("wait 0.1");
        Assert.True(ParticleManager.Instance.LevelCompleted.activeSelf);
        Do("back");
        Assert.Equal(new[] { State.StartScene }, Open());
        Assert.False(ParticleManager.Instance.LevelCompleted.activeSelf);
        Assert.False(Engine.QuitRequested);
        Do("back");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DummySceneOnlyLogsTheBackKey()
    {
        // Built without Start, so after the engine was cleared this DummyScene is the only object
        // to receive the back key.
        new GameObject("DummyScene").AddComponent<DummyScene>();
        Engine.Run(0.1f);
        Do("back");
        Assert.Contains("Custom Back Button Implementation", output.ToString());
    }

    [Fact]
    public void TheTemplateMenusShowAndHideTheLevelCompletedEffect()
    {
        Start();
        MenuManager.Instance.PushMenu(State.GamePlayScene);
        // Play on GamePlayScene must push SelectionScene with the effect shown, and GoAhead push a
        // second GamePlayScene on top rather than pop, hiding the effect again.
        Do("Play");
        Assert.Equal(State.SelectionScene, Program.Top.state);
        Assert.True(ParticleManager.Instance.LevelCompleted.activeSelf);
        Do("GoAhead");
        Assert.Equal(new[] { State.StartScene, State.GamePlayScene, State.SelectionScene, State.GamePlayScene }, Open());
        Assert.False(ParticleManager.Instance.LevelCompleted.activeSelf);
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Start();
        Do("OnMoreGameButtonPress");
        Assert.Contains("Open URL https://play.google.com/store/apps/dev?id=DEVELOPER_ID", output.ToString());
    }

    [Fact]
    public void SwitchSceneAndStateLoadsTheNamedScene()
    {
        new NavigationManager().SwitchSceneAndState("Level2", State.SantaRun);
        Assert.Equal("Level2", Engine.LoadedLevel);
    }
}
