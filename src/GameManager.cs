using UnityEngine;

/// <summary>
/// Holds the run's counters and the best score, and raises the revive events SantaHit listens to.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public enum GameState
    {
        StartScene,
        LoadingScreen,
        LevelSelection,
        RateUs,
        SantaRun,
        SantaRunOne,
        SantaRunTwo,
        SelectionScene,
        GamePlayScene
    }

    public int HeartCounter;
    public int LifeCount;
    public int counterRateUs;
    public int saveMeCounter;

    public event System.Action TryRevive;
    public event System.Action Revived;

    public int HighScore
    {
        get { return PlayerPrefs.GetInt("HighScore"); }
        set
        {
            PlayerPrefs.SetInt("HighScore", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Uses up the run's save-me, so the next game over in this run offers none.
    /// </summary>
    public void OnTryRevive()
    {
        saveMeCounter++;
        if (TryRevive != null)
        {
            TryRevive();
        }
    }

    /// <summary>
    /// Gives back one life, so the next hit is the last one.
    /// </summary>
    public void OnRevived()
    {
        LifeCount = 1;
        if (Revived != null)
        {
            Revived();
        }
    }
}
