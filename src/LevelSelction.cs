/*
 * Runs the level selection screen. Start may queue the rating prompt, switches music, settles the
 * stone age unlock kept in PlayerPrefs and shows the coins. count runs from 0 to 2 and marks which
 * of three ages the wheel faces; the next and back handlers step it, play the matching wheel
 * tweens, toggle the arrows, retint the background and flip the vehicles. Age clicks push their
 * run state after 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LevelSelction : BaseMenu {

    public GameObject bg;
	public int count;
	public GameObject buttonNext;
	public GameObject	buttonBack;
	public SpriteButton stoneButton;
	public GameObject wheelTween;
	public GameObject wheenTweenReal;
    public GameObject lockStoneAge;
    public Text coinsText;

	public GameObject partyPoop;
	public GameObject dino;
	public GameObject stick;

	public GameObject airplane;
	public GameObject stickTwo;

	public GameObject drone;
	public GameObject stickThree;

	void Start()
    {
        // The counter lives on GameManager, so it outlasts this menu; the prompt appears only on
        // the visit that makes it exactly 3, and only while RateUs is still 0.
        Singleton<GameManager>.Instance.counterRateUs++;

        if (PlayerPrefs.GetInt("RateUs") == 0 && Singleton<GameManager>.Instance.counterRateUs == 3)
        {
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.RateUs);
        }

			Singleton<SoundManager>.Instance.StopBgs ();
			Singleton<SoundManager>.Instance.PlayBackGround (3);
			// Resetting to 0 and then calling the next handler leaves count at 1, with the first
			// wheel tweens played forward, both arrows shown and colour 1, so the screen opens one
			// step in; this also plays the click sound.
			count = 0;

			this.OnNextButtonPress ();

			partyPoop.SetActive (false);

        int coins = PlayerPrefs.GetInt("CurrentAgeCoins");
        int score = PlayerPrefs.GetInt("CurrentAgeScore");

        // The stone age unlocks once, at 3000 coins, at a score of 150, or when ads were removed.
        if ( PlayerPrefs.GetInt("StoneAgeUnlock") == 0 && (coins >= 3000 || score >= 150 || AdManager.Instance.RemoveAds) )
        {
            PlayerPrefs.SetInt("StoneAgeUnlock", 1);           
        }

    // State 1 is passed through within this same call. When the stored balance is at least 3000,
    // 3000 coins are deducted, whichever condition unlocked the age, and then the state becomes 2.
    // Example: 3500 coins stores 500 and the label shows 500; a score of 150 with 800 coins
    // deducts nothing.
    if(PlayerPrefs.GetInt("StoneAgeUnlock") == 1)
    {
        if(coins >= 3000)
        {
            PlayerPrefs.SetInt("CurrentAgeCoins",coins -3000);
        }

        PlayerPrefs.SetInt("StoneAgeUnlock",2);
        this.stoneButton.enabled = true;
        this.lockStoneAge.SetActive(false);
    }

    if(PlayerPrefs.GetInt("StoneAgeUnlock") >= 2)
    {
        this.stoneButton.enabled = true;
        this.lockStoneAge.SetActive(false);
    }

    // The balance is read back from PlayerPrefs, so the label includes any deduction made above.
    coinsText.text = PlayerPrefs.GetInt("CurrentAgeCoins").ToString();
}


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPress();
        }
    }

	/// <summary>
	/// Each vehicle and stick needs at least two TweenRotation components, indexed in component
	/// order. This flip plays the vehicles' second tween and the sticks' first, the reverse of
	/// DinoNormalFlip.
	/// </summary>
	public void DinoReturnFlip () {

		this.dino.GetComponents<TweenRotation> ()[1].ResetAndPlay ();
		this.airplane.GetComponents<TweenRotation> ()[1].ResetAndPlay ();
		this.drone.GetComponents<TweenRotation> ()[1].ResetAndPlay ();

		this.stick.GetComponents<TweenRotation> ()[0].ResetAndPlay();
		this.stickTwo.GetComponents<TweenRotation> ()[0].ResetAndPlay();
		this.stickThree.GetComponents<TweenRotation> ()[0].ResetAndPlay();
	}

	public void DinoNormalFlip () {
		this.dino.GetComponents<TweenRotation> ()[0].ResetAndPlay ();
		this.airplane.GetComponents<TweenRotation> ()[0].ResetAndPlay ();
		this.drone.GetComponents<TweenRotation> ()[0].ResetAndPlay ();

		this.stick.GetComponents<TweenRotation> ()[1].ResetAndPlay();
		this.stickTwo.GetComponents<TweenRotation> ()[1].ResetAndPlay();
		this.stickThree.GetComponents<TweenRotation> ()[1].ResetAndPlay();
	}

		public void OnCurrentAgeClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.blackHole);
        Invoke("GoToCurrentLevel",0.4f);
    }

    public void GoToCurrentLevel ()
    {
        // Cancelling pending calls of the same name means two clicks within 0.4 seconds push the
        // state only once.
        CancelInvoke("GoToCurrentLevel");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SantaRun);

    }

    public void OnStoneAgeClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.blackHole);
        Invoke("GoToStoneAgeLevel",0.4f);
    }

    public void GoToStoneAgeLevel ()
    {
        CancelInvoke("GoToStoneAgeLevel");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SantaRunOne);
    }

    public void OnFutureAgeClick()
    {
        Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.blackHole);
        Invoke("GoToFutureAgeLevel",0.4f);
    }

    public void GoToFutureAgeLevel()
    {
        CancelInvoke("GoToFutureAgeLevel");
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SantaRunTwo);
    }

    public void OnNextButtonPress()
    {
			Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.levelSelectionClick);
		// Only counts 0 and 1 advance; at 2 only the sound plays. Going from 0 to 1 uses the first
		// wheel tweens and from 1 to 2 the second, and at 2 the next arrow hides.
		if (count == 0) {
			count = count+1;
			this.wheelTween.GetComponents<TweenRotation> () [0].PlayForward ();
			this.wheenTweenReal.GetComponents<TweenRotation> () [0].PlayForward ();
			this.buttonNext.SetActive (true);
			this.buttonBack.SetActive (true);
			this.bg.GetComponent<ProceduralColorSwitcher> ().AnimateColor (1);
			this.DinoNormalFlip ();
		} else if (count == 1) {
			count = count+1;
			this.wheelTween.GetComponents<TweenRotation> () [1].PlayForward ();
			this.wheenTweenReal.GetComponents<TweenRotation> () [1].PlayForward ();
			this.bg.GetComponent<ProceduralColorSwitcher> ().AnimateColor (2);
			this.buttonNext.SetActive (false);
			this.DinoNormalFlip ();
			this.buttonBack.SetActive (true);
		}
    }

    public void OnBackButtonPress()
    {
		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.levelSelectionClick);
		
			// Steps mirror the next handler. From 2 to 1 the second wheel tweens reverse and
			// colour 1 returns; from 1 to 0 the first tweens reverse, the back arrow hides and
			// colour 0 returns. At 0 only the sound plays.
			if (count == 2) {
				count = count-1;
				this.wheelTween.GetComponents<TweenRotation> () [1].PlayReverse ();
				this.wheenTweenReal.GetComponents<TweenRotation> () [1].PlayReverse ();
				this.buttonNext.SetActive (true);
				this.buttonBack.SetActive (true);
				this.bg.GetComponent<ProceduralColorSwitcher> ().AnimateColor (1);
				this.DinoReturnFlip ();
			} else if (count == 1) {
				count = count-1;
				this.wheelTween.GetComponents<TweenRotation> () [0].PlayReverse ();
				this.wheenTweenReal.GetComponents<TweenRotation> () [0].PlayReverse ();
				this.buttonBack.SetActive (false);
				this.buttonNext.SetActive (true);
				this.bg.GetComponent<ProceduralColorSwitcher> ().AnimateColor (0);
				this.DinoReturnFlip ();
			} 
    }

    public override void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.StartScene);
    }
}
