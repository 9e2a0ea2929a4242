/*
 * Shows a rating prompt with three blinking texts. Awake hides the texts and starts each blink
 * chain, third text first. The yes handler opens the store page, records RateUs as 1 so
 * LevelSelction stops asking, and pops the menu. The no handler pops the menu and resets
 * GameManager's visit counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RateUs : BaseMenu {

	public Text hoOne;
    public Text hoTwo;
    public Text hoThree;


    // Use this for initialization
  void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Awake()
	{
		this.hoOne.CrossFadeAlpha(0f, 0.1f, true);
		this.hoTwo.CrossFadeAlpha(0f, 0.1f, true);
		this.hoThree.CrossFadeAlpha(0f, 0.1f, true);

		// The starts are staggered from the last text to the first: hoThree at 0.1 seconds, hoTwo
		// at 0.3 and hoOne at 0.5.
		Invoke("HoOneActivate",0.5f);
        Invoke("HoTwoActivate",0.3f);
        Invoke("HoThreeActivate",0.1f);
	}

	    public void HoOneActivate()
    {
        CancelInvoke("HoOneActivate");

        this.hoOne.CrossFadeAlpha(1.0f, 0.3f, true);

        // Each text fades out 0.65 seconds after it starts fading in, then fades in again 0.65
        // seconds later, which makes a 1.3 second cycle.
        Invoke("HoOneDeActivate",0.65f);
    }

    public void HoOneDeActivate()
    {
        CancelInvoke("HoOneDeActivate");

        this.hoOne.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoOneActivate",0.65f);

    }

    public void HoTwoActivate()
    {
        CancelInvoke("HoTwoActivate");

        this.hoTwo.CrossFadeAlpha(1.0f, 0.3f, true);

        Invoke("HoTwoDeActivate",0.65f);
    }

    public void HoTwoDeActivate()
    {
        CancelInvoke("HoTwoDeActivate");

        this.hoTwo.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoTwoActivate",0.65f);
    }

    public void HoThreeActivate()
    {
        CancelInvoke("HoThreeActivate");

        this.hoThree.CrossFadeAlpha(1.0f, 0.3f, true);

        Invoke("HoThreeDeActivate",0.65f);
    }

    public void HoThreeDeActivate()
    {
        CancelInvoke("HoThreeDeActivate");

        this.hoThree.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoThreeActivate",0.65f);

    }

	public void OnYesButtonPress()
	{
		Debug.Log ("Yes Button Press");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.veldetia.santarun");

		PlayerPrefs.SetInt("RateUs",1);

		Singleton<MenuManager>.Instance.PopMenu();
	}

	public void OnNoButtonPress()
	{
		Debug.Log("No Button Press");

		Singleton<MenuManager>.Instance.PopMenu();

		// With the counter back at 0, LevelSelction shows this prompt again on its third Start
		// from here.
		Singleton<GameManager>.Instance.counterRateUs = 0;
	}


}
