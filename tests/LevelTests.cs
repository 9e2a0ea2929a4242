/*
 * Plays one era's level from a fresh boot and drives it with scripted lines handed to
 * Program.Play, such as touches, button names and waits, then checks score, coins, hearts, popups,
 * time scale and ads. Every test calls Enter first, which leaves the open level in level and its
 * runner's SantaHit in santa for the asserts. Play's constructor has already cleared the engine
 * and PlayerPrefs, and its Dispose fails the test on any error output.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using State = GameManager.GameState;

public class LevelTests : Play
{
    /// <summary>
    /// Dynamic because the three eras open different menu types that share member names such as
    /// santa, coinOne and gameScore; a misspelled member fails only when its line runs.
    /// </summary>
    dynamic level;
    SantaHit santa;

    /// <summary>
    /// The unlock must be stored before Start so the boot reads it; the 0.5 second wait is past the
    /// tap delay, which AnEraTapOpensItsLevelOnceAfterADelay places between 0.3 and 0.4 seconds.
    /// </summary>
    void Enter(string tap = "OnCurrentAgeClick")
    {
        PlayerPrefs.SetInt("StoneAgeUnlock", 2);
        Start();
        ToLevelSelection();
        Do(tap, "wait 0.5");
        level = Program.Top;
        santa = ((GameObject)level.santa).GetComponent<SantaHit>();
    }

    /// <summary>
    /// Each 3.6 second wait outlasts the blink after a hit, during which hits take no heart, so the
    /// three hits take the three starting hearts down to none.
    /// </summary>
    void LoseAllHearts()
    {
        Do("touch hit", "wait 3.6", "touch hit", "wait 3.6", "touch hit");
    }

    /// <summary>
    /// Each row gives the era tap, the seconds of play after the coin and the score expected by
    /// then; the coin that hid when touched must be shown again.
    /// </summary>
    [Theory]
    [InlineData("OnCurrentAgeClick", 27, 4)]
    [InlineData("OnStoneAgeClick", 26, 5)]
    [InlineData("OnFutureAgeClick", 24, 4)]
    public void TheWavesCycleAndScoreAtTheOddSteps(string tap, float seconds, int score)
    {
        Enter(tap);
        Do("touch coin");
        GameObject coin = ((GameObject[])level.coinOne)[0];
        Assert.False(coin.activeSelf);
        Do("wait " + seconds);
        Assert.True(coin.activeSelf);
        Assert.Equal(score.ToString(), level.gameScore.text);
        Assert.Equal(score, PlayerPrefs.GetInt("CurrentAgeScore"));
        Assert.InRange(((GameObject)level.obsticalOne).transform.localPosition.x, -1300, 1299);
    }

    [Fact]
    public void HoldClimbsReleaseSinksWithinTheBoundsAndTheBackgroundWraps()
    {
        Enter();
        GameObject leader = level._Leader;
        // Four seconds of holding must leave the leader between 500 and 504, and four of release
        // between 6 and 10, so each movement stops at a bound; the runner keeps 1.5 world units
        // behind the leader.
        Do("OnScreenPress", "wait 4");
        Assert.InRange(leader.transform.localPosition.y, 500, 504);
        Assert.Equal(leader.transform.position.x - 1.5f, santa.transform.position.x, 2);
        Do("OnScreenRelease", "wait 4");
        Assert.InRange(leader.transform.localPosition.y, 6, 10);
        bgParalax strip = ((GameObject[])level.parallax)[0].GetComponent<bgParalax>();
        Assert.InRange(strip.bgOne.transform.localPosition.x - strip.bgTwo.transform.localPosition.x, 1270, 1285);
    }

    [Fact]
    public void ACoinCountsAndAHitTakesAHeartThenBlinks()
    {
        PlayerPrefs.SetInt("vibration", 1);
        Enter();
        Do("touch coin");
        Assert.Equal(("1", 1), (santa.counter.text, PlayerPrefs.GetInt("CurrentAgeCoins")));
        Do("touch hit");
        Assert.Equal(2, GameManager.Instance.LifeCount);
        Assert.False(santa.heartArray[2].transform.Find("life").gameObject.activeSelf);
        Assert.Contains("Vibrate", output.ToString());
        // Trace of the blink: hits right after the first and 3.3 seconds later leave two hearts,
        // yet at 3.6 seconds the runner is active and enabled again and the next hit takes a
        // heart, so the blink ends between 3.3 and 3.6 seconds.
        Do("touch hit", "wait 3.3", "touch hit");
        Assert.Equal(2, GameManager.Instance.LifeCount);
        Do("wait 0.3");
        Assert.True(santa.gameObject.activeSelf && santa.santa.enabled);
        Do("touch hit");
        Assert.Equal(1, GameManager.Instance.LifeCount);
    }

    [Fact]
    public void TheLastHeartStopsTheRunAndCountsDownToGameOver()
    {
        PlayerPrefs.SetInt("HighScore", 1);
        Enter();
        Do("wait 12");
        LoseAllHearts();
        Assert.Equal((0f, 0f), (Time.timeScale, santa.parallax[0].GetComponent<bgParalax>().speed));
        Assert.True(santa.SaveMePopUp.activeSelf);
        // The countdown runs although Time.timeScale is 0: about half filled after 2 seconds, and
        // by 4.5 seconds the save-me popup has given way to game over.
        Do("wait 2");
        Assert.InRange(santa.clockFill.fillAmount, 0.4f, 0.6f);
        Do("wait 2.5");
        Assert.Equal((false, true), (santa.SaveMePopUp.activeSelf, santa.GameOverPopUp.activeSelf));
        Assert.Equal(2, GameManager.Instance.HighScore);
    }

    [Fact]
    public void WithNoVideoReadyTheLastHeartEndsTheRunAndKeepsAHigherBest()
    {
        PlayerPrefs.SetInt("HighScore", 50);
        Enter();
        // Cleared after Enter, just before the hearts are lost: with no video ready the last heart
        // goes straight to game over, and the stored 50 stays above the run's score.
        Advertisement.ready = false;
        LoseAllHearts();
        Assert.Equal((false, true), (santa.SaveMePopUp.activeSelf, santa.GameOverPopUp.activeSelf));
        Assert.Equal(50, GameManager.Instance.HighScore);
    }

    [Theory]
    [InlineData("OnCurrentAgeClick")]
    [InlineData("OnStoneAgeClick")]
    [InlineData("OnFutureAgeClick")]
    public void SaveMeRevivesWithOneHeartOncePerRun(string tap)
    {
        Enter(tap);
        LoseAllHearts();
        // Five seconds after the rewarded tap the extra-life popup stands in place of game over;
        // OK then restores one heart, normal time and a strip speed of 5, and a second loss skips
        // the offer.
        Do("OnButtonRewardedPress", "wait 5");
        Assert.True(level.extraLifePopUp.activeSelf);
        Assert.False(santa.GameOverPopUp.activeSelf);
        Do("OnExtraLifeOkayButtonPressed");
        Assert.True(santa.heartArray[0].transform.Find("life").gameObject.activeSelf);
        Assert.Equal((1, 1f, 5f), (GameManager.Instance.LifeCount, Time.timeScale, santa.parallax[0].GetComponent<bgParalax>().speed));
        Do("wait 3.6", "touch hit");
        Assert.Equal((false, true), (santa.SaveMePopUp.activeSelf, santa.GameOverPopUp.activeSelf));
    }

    [Fact]
    public void PauseStopsTimeAndTheBackgroundUntilResume()
    {
        Enter();
        Do("OnPauseButtonPress");
        bgParalax strip = ((GameObject[])level.parallax)[2].GetComponent<bgParalax>();
        Assert.Equal((0f, 0f, true), (Time.timeScale, strip.speed, level.PausePopUp.activeSelf));
        Do("wait 12");
        Assert.Equal("0", level.gameScore.text);
        Do("OnResumeButtonPress", "wait 11");
        Assert.Equal((1f, 5f, false), (Time.timeScale, strip.speed, level.PausePopUp.activeSelf));
        Assert.Equal("1", level.gameScore.text);
    }

    [Fact]
    public void HomeShowsAnInterstitialAndTheNewBest()
    {
        Enter();
        Advertisement.ready = false;
        Do("wait 12");
        LoseAllHearts();
        Advertisement.ready = true;
        Do("OnHomeButtonPress", "wait 0.1");
        Assert.Contains("Ad shown: video", output.ToString());
        Assert.Equal(new[] { State.StartScene }, Open());
        Assert.Equal(1f, Time.timeScale);
        Assert.EndsWith("Best: </color> 2", Top<StartScene>().highscoreText.text);
    }

    [Fact]
    public void RemovedAdsStopInterstitialsButNotRewardedVideos()
    {
        PlayerPrefs.SetInt("RA", 1);
        Enter();
        LoseAllHearts();
        Do("OnButtonRewardedPress", "OnHomeButtonPress");
        Assert.Contains("Ad shown: rewardedVideo", output.ToString());
        Assert.DoesNotContain("Ad shown: video", output.ToString());
    }

    [Theory]
    [InlineData("OnCurrentAgeClick")]
    [InlineData("OnStoneAgeClick")]
    [InlineData("OnFutureAgeClick")]
    public void ReplayRebuildsTheLevel(string tap)
    {
        // Eleven seconds of play earn a score of 1, as PauseStopsTimeAndTheBackgroundUntilResume
        // shows, so the replay reading 0 proves a reset; it must be a new menu in the same stack
        // place, with three hearts and a fresh save-me offer.
        Enter(tap);
        Do("wait 11");
        LoseAllHearts();
        Do("OnButtonRewardedPress", "OnReplayButtonPress", "wait 0.1");
        BaseMenu replayed = Program.Top;
        Assert.NotSame(level, replayed);
        Assert.Equal(new[] { State.StartScene, State.LoadingScreen, State.LevelSelection, replayed.state }, Open());
        Assert.Equal(("0", 3), (((dynamic)replayed).gameScore.text, GameManager.Instance.LifeCount));
        LoseAllHearts();
        Assert.True(((GameObject)((dynamic)replayed).santa).GetComponent<SantaHit>().SaveMePopUp.activeSelf);
    }
}
