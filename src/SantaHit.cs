/*
 * Handles the player's trigger contacts during play. A coin pickup updates a coin total saved in
 * PlayerPrefs. A hit spends a heart, then either blinks the player briefly before restoring its
 * colliders, or stops the run and shows a save-me offer. The blink is a chain of Invoke calls in
 * which SantaActivate and SantaDeActivate reschedule each other every 0.1 s until NormalSanta
 * cancels both. On the last heart an optional realtime countdown runs before the game-over popup;
 * GameManager's TryRevive event stops it, and Revived restarts the blink sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SantaHit : MonoBehaviour
{
    /// <summary>
    /// Shows the coin total and is parsed back as the count on each pickup, so its text must stay a
    /// plain integer.
    /// </summary>
    public Text counter;
    public ParticleSystem coinsEffect;
    public BoxCollider2D clickOne;
    public BoxCollider2D clickTwo;
    /// <summary>
    /// Each entry needs a child named life; OnRevived also uses its first child.
    /// </summary>
    public GameObject[] heartArray;
    /// <summary>
    /// Each object needs a bgParalax component, whose speed is set to zero at game over.
    /// </summary>
    public GameObject[] parallax;
    public GameObject GameOverPopUp;
    public GameObject SaveMePopUp;
    public Image clockFill;
    public BoxCollider2D santa;
    public BoxCollider2D rainDeer;

    void Start()
    {
        counter.text = string.Empty + PlayerPrefs.GetInt("CurrentAgeCoins");
        // Turns on the first HeartCounter hearts and leaves LifeCount equal to the number lit.
        // With 5 hearts and HeartCounter 3, hearts 0 to 2 show and LifeCount ends at 3. If
        // HeartCounter is zero or less, LifeCount keeps its earlier value.
        for (int i = 0; i < heartArray.Length; i++)
        {
            if (i < GameManager.Instance.HeartCounter)
            {
                heartArray[i].SetActive(true);
                GameManager.Instance.LifeCount = i + 1;
            }
            else
            {
                heartArray[i].SetActive(false);
            }
        }
        Debug.Log("Life Count : " + GameManager.Instance.LifeCount);
    }
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(name + " OnTriggerEnter " + other.name);
        if (other.name.Equals("coin"))
        {
            coinsEffect.Stop();
            coinsEffect.transform.position = other.transform.position;
            coinsEffect.Play();
            SoundManager.Instance.PlayOneShotSFX(SoundManager.Instance.coinPacks);
            other.gameObject.SetActive(false);
            // The count comes from the displayed text, not PlayerPrefs, and one is added when
            // saving.
            int coinCount = int.Parse(counter.text);

            // This is tested before the increment, so the voice plays when the shown total is 0,
            // 30, 60 and so on; collecting at 30 plays it and shows 31.
            if (coinCount%30==0)
            {
                SoundManager.Instance.RandomILoveCoins();
            }
            PlayerPrefs.SetInt("CurrentAgeCoins", coinCount + 1);
        
            PlayerPrefs.Save();
            counter.text = string.Empty + PlayerPrefs.GetInt("CurrentAgeCoins");

        }
        if (other.gameObject.CompareTag("hit"))
        {
            Debug.Log("i am hit ... ");
            if (GameManager.Instance.LifeCount > 1)
            {
                SoundManager.Instance.RandomGettingHit();
                // The decrement comes first and the new value is the index: LifeCount 3 becomes 2
                // and hides the life of heartArray[2], the last lit heart.
                GameManager.Instance.LifeCount -= 1;
                heartArray[GameManager.Instance.LifeCount].transform.Find("life").gameObject.SetActive(false);
                // These colliders stay off until NormalSanta runs at 3.5 s, so they raise no
                // triggers meanwhile; the blink starts at 0.3 s.
                santa.enabled = false;
                rainDeer.enabled = false;
                Invoke("SantaActivate", 0.3f);
                Invoke("ClickEnable",1f);
                Invoke("NormalSanta", 3.5f);
                if(PlayerPrefs.GetInt("vibration")==1)
                {
                    Handheld.Vibrate();
                }
                Debug.Log("Life Count in if : " + GameManager.Instance.LifeCount);
            }
            else
            {
                 SoundManager.Instance.RandomGettingHit();
                // On the last heart LifeCount drops to 0 and heartArray[0] loses its life.
                GameManager.Instance.LifeCount -= 1;
                heartArray[GameManager.Instance.LifeCount].transform.Find("life").gameObject.SetActive(false);
                santa.enabled = false;
                rainDeer.enabled = false;
                Debug.Log("Life Count in else : " + GameManager.Instance.LifeCount);
                Debug.Log("Boom ... Game Over !!!");
                // Freezing the time scale stops physics and scaled timers, but the parallax moves
                // a fixed step every frame, so its speed is zeroed as well.
                Time.timeScale = 0;
                for(int i=0;i<parallax.Length;i++)
                {
                    parallax[i].GetComponent<bgParalax>().speed = 0;
                }
                SaveMePopUp.SetActive(true);
                SoundManager.Instance.PlayOneShotSFX(SoundManager.Instance.popUp);
                // The countdown offer runs only when saveMeCounter is a multiple of 5 and a
                // rewarded ad is ready; otherwise game over shows at once.
                if(GameManager.Instance.saveMeCounter%5==0 && AdManager.Instance.RewardedAvailable)
                {
                    StartCoroutine(SaveMePopUpWait());

                }
                else
                {
                    SaveMePopUp.SetActive(false);
                    GameOverPopUp.SetActive(true);
                    SoundManager.Instance.PlayOneShotSFX(SoundManager.Instance.popUp);
                    SoundManager.Instance.OneShotvolumeDown();
                    HighScoreSetup();
                }
                // Gameover and updating the highscore
            }
        }
    }
    public void ClickEnable()
    {
        CancelInvoke("ClickEnable");
    }
    /// <summary>
    /// Each call toggles the object and schedules the other call 0.1 s later. The toggling also
    /// runs OnDisable and OnEnable, so the GameManager handlers are removed and added back each
    /// cycle.
    /// </summary>
    public void SantaActivate()
    {
        CancelInvoke("SantaActivate");
        gameObject.SetActive(true);
        Invoke("SantaDeActivate", 0.1f);
    }
    public void SantaDeActivate()
    {
        CancelInvoke("SantaDeActivate");
        gameObject.SetActive(false);
        Invoke("SantaActivate", 0.1f);
    }
    public void NormalSanta()
    {
        // Cancels the pending calls in both directions, so the blink ends with the object active
        // and the colliders on.
        CancelInvoke("NormalSanta");
        CancelInvoke("SantaActivate");
        CancelInvoke("SantaDeActivate");
        gameObject.SetActive(true);
        santa.enabled = true;
        rainDeer.enabled = true;
    }
    IEnumerator SaveMePopUpWait()
    {

            Debug.Log("its not working ...");

       #region Save Me Wait
       // Realtime waits are used because Time.timeScale is 0 here, and a scaled wait would not
       // finish. Ten 0.4 s steps drain the fill from 0.9 to 0, and one more wait makes 4.4 s
       // before game over.
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.9f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.8f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.7f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.6f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.5f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.4f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.3f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.2f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.1f;
       yield return new WaitForSecondsRealtime(0.4f);
       clockFill.fillAmount = 0.0f;
       yield return new WaitForSecondsRealtime(0.4f);
        SaveMePopUp.SetActive(false);
        GameOverPopUp.SetActive(true);
        SoundManager.Instance.PlayOneShotSFX(SoundManager.Instance.popUp);
        SoundManager.Instance.OneShotvolumeDown();
        HighScoreSetup();
       #endregion
    }

    void HighScoreSetup()
    {
        // Keeps the larger of the stored run score and GameManager.HighScore; a tie leaves it
        // unchanged.
        if (PlayerPrefs.GetInt("CurrentAgeScore") > GameManager.Instance.HighScore)
        {
            GameManager.Instance.HighScore = PlayerPrefs.GetInt("CurrentAgeScore");
        }
    }
    #region SaveMeCallBacks
    void OnTryRevive()
    {
        // Stops the countdown coroutine so the game-over popup it would show does not appear
        // during a revive attempt.
        StopAllCoroutines();
    }
    void OnRevived()
    {
        print("OnRevived SantaHit");
        GameOverPopUp.SetActive(false);
        // Restores only the first heart and its first child, then reuses the same blink timings as
        // a hit.
        heartArray[0].SetActive(true);
        heartArray[0].transform.GetChild(0).gameObject.SetActive(true);
        Invoke("SantaActivate", 0.3f);
        Invoke("ClickEnable",1f);
        Invoke("NormalSanta", 3.5f);
    }
    void OnEnable()
    {
        // Each enable adds one handler and the matching disable removes it, so
        // GameManager.Instance must exist at both times.
        GameManager.Instance.Revived += OnRevived;
        GameManager.Instance.TryRevive += OnTryRevive;
    }
    void OnDisable()
    {
        GameManager.Instance.Revived -= OnRevived;
        GameManager.Instance.TryRevive -= OnTryRevive;
    }
    #endregion
}
