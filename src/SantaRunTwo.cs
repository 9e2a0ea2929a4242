/*
 * Runs the same hold-to-climb level with a six-stage spawn cycle. Holding the screen raises the
 * leader object and tilts one sprite up, releasing lowers it and tilts the sprite down, and at
 * either height limit the sprite eases back to level. Start sets three lives, zeroes the saved
 * score, starts the three text blink loops and schedules ObsticalSpawner after 1 s. Each stage
 * replays obstacle tweens, re-enables that stage's coins and reschedules the next stage, and
 * stages one, three and five add a point to the score in PlayerPrefs. Pause and resume save and
 * restore the parallax speed around a timeScale of 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The future age: the same timed climb and sink, with a six-step spawn cycle and a single tilting
/// sprite instead of a following rig.
/// </summary>
public class SantaRunTwo : BaseMenu {
	public UnityEngine.UI.Text hoOne;
	public UnityEngine.UI.Text hoTwo;
	public UnityEngine.UI.Text hoThree;
	public GameObject santa;
	public GameObject obsticalOne;
	public GameObject[] coinOne;
	public GameObject obsticalTwo;
	public GameObject[] coinTwo;
	public GameObject obsticalThree;
	public GameObject[] coinThree;
	public GameObject obsticalFour;
	public GameObject[] coinFour;
	public GameObject obsticalFive;
	public GameObject[] coinFive;
	public GameObject obsticalSix;
	public GameObject[] coinSix;
	public GameObject obsticalSeven;
	public GameObject obsticalEight;
	/// <summary>
	/// Current stage of the six-step cycle. Only 1 to 6 match a branch, so any other value stops
	/// spawning after the first call.
	/// </summary>
	public int spawnCounter;
	public TweenRotation santaRotation;
	public GameObject rainDeerOne;
	public GameObject rainDeerTwo;
	public GameObject GameOverPopUp;
	public GameObject extraLifePopUp;
	public BoxCollider2D clickOne;
	public BoxCollider2D clickTwo;
	public GameObject[] parallax;
	public GameObject PausePopUp;
	public float[] parallaxSpeedArray;
	public GameObject _Leader;
	public List<GameObject> playerRigParts;
	Vector2 lastLocation;
	public Transform refUpRotation;
	public Transform refDownRotation;
	public Transform _reindeerTransform;
	/// <summary>
	/// The sprite that Update tilts while the leader climbs, sinks or rests at a height limit.
	/// </summary>
	public Transform _santaSpriteTransform;
	public bool b_toggleScreenPress;
	public UnityEngine.UI.Text gameScore;
	public int scoreCounter;
	/// <summary>
	/// Climb and sink speed in units per second, scaled by Time.deltaTime in Update.
	/// </summary>
	[SerializeField]
	private float movementSpeed = 1f;


	void Awake(){
		// The texts fade out within 0.1 s, ignoring timeScale, so they are hidden before their
		// blink loops start.
		hoOne.CrossFadeAlpha(0.0f,0.1f,true);
		hoTwo.CrossFadeAlpha(0.0f,0.1f,true);
		hoThree.CrossFadeAlpha(0.0f,0.1f,true);
	}

	void Start(){

		Singleton<SoundManager>.Instance.StopBgs ();
		Singleton<SoundManager>.Instance.PlayBackGround (4);
		// Lives are set here in Start, not in Awake as in the stone age.
		Singleton<GameManager>.Instance.LifeCount = 3;

		Debug.Log("Why it is not working ... ");

		// Each text blinks on a 1.3 s cycle, and the third one starts first at 0.1 s.
		Invoke("HoOneActivate",0.5f);
		Invoke("HoTwoActivate",0.3f);
		Invoke("HoThreeActivate",0.1f);

		// The first spawn comes after 1 s, sooner than the 3 s of the stone age.
		Invoke("ObsticalSpawner",1f);

		Singleton<GameManager>.Instance.HeartCounter = 3;

		// The score is zeroed and saved before it is read back, so the label shows 0.
		PlayerPrefs.SetInt("CurrentAgeScore", 0);
		PlayerPrefs.Save();

		gameScore.text = ""+PlayerPrefs.GetInt("CurrentAgeScore");
		scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore");

		scoreCounter = 0;

		// Holds one saved parallax speed, starting with the scene's, so parallax must have at most
		// one entry.
		parallaxSpeedArray = new float[1];
		for(int i=0;i<parallax.Length;i++){
			parallaxSpeedArray[i] = parallax[i].GetComponent<bgParalax>().speed;
		}

	}

	public void HoOneActivate(){

		CancelInvoke("HoOneActivate");
		hoOne.CrossFadeAlpha(1.0f,0.3f,true);
		Invoke("HoOneDeActivate",0.65f);

	}

	public void HoOneDeActivate(){

		CancelInvoke("HoOneDeActivate");
		hoOne.CrossFadeAlpha(0.0f,0.3f,true);
		Invoke("HoOneActivate",0.65f);

	}

	public void HoTwoActivate(){

		CancelInvoke("HoTwoActivate");
		hoTwo.CrossFadeAlpha(1.0f,0.3f,true);
		Invoke("HoTwoDeActivate",0.65f);

	}

	public void HoTwoDeActivate(){

		CancelInvoke("HoTwoDeActivate");
		hoTwo.CrossFadeAlpha(0.0f,0.3f,true);
		Invoke("HoTwoActivate",0.65f);

	}

	public void HoThreeActivate(){

		CancelInvoke("HoThreeActivate");
		hoThree.CrossFadeAlpha(1.0f,0.3f,true);
		Invoke("HoThreeDeActivate",0.65f);

	}

	public void HoThreeDeActivate(){

		CancelInvoke("HoThreeDeActivate");
		hoThree.CrossFadeAlpha(0.0f,0.3f,true);
		Invoke("HoThreeActivate",0.65f);

	}

	void Update () {

		if(b_toggleScreenPress)
		{
			
			// Above a local height of 500, climbing stops and the sprite turns back to level in
			// world space at rate 10, about 17% of the gap per frame at 60 fps.
			if (_Leader.transform.localPosition.y > 500f){
				
				_santaSpriteTransform.rotation = Quaternion.Slerp(_santaSpriteTransform.rotation, Quaternion.identity, 10f * Time.deltaTime); 

			} else {
				
				// Climbing tilts the sprite toward refUpRotation at rate 6: at 60 fps, 6 × 1/60 =
				// 0.1, so a tenth of the remaining angle per frame.
				_santaSpriteTransform.localRotation = Quaternion.Slerp(_santaSpriteTransform.localRotation, refUpRotation.localRotation, 6f * Time.deltaTime);

				// Translate uses the leader's own axes, so up follows its rotation.
				_Leader.transform.Translate (Vector2.up * movementSpeed * Time.deltaTime);

			}

		}else{
			
			// Below a local height of 10, sinking stops and the sprite levels out.
			if (_Leader.transform.localPosition.y < 10f){
				
				_santaSpriteTransform.rotation = Quaternion.Slerp(_santaSpriteTransform.rotation, Quaternion.identity, 10f * Time.deltaTime); 

			} else {
				
				// Sinking blends world rotations, while climbing above blends local ones.
				_santaSpriteTransform.rotation = Quaternion.Slerp(_santaSpriteTransform.rotation, refDownRotation.rotation, 6f * Time.deltaTime);

				_Leader.transform.Translate (-Vector2.up * movementSpeed * Time.deltaTime);

			}

		}

	}

	public void OnScreenPress(){

		Debug.Log("OnScreenPress ...");
		// Update reads this flag each frame to choose climbing or sinking.
		b_toggleScreenPress = true;
	}

	public void OnScreenRelease(){
		
		Debug.Log("OnScreenRelease ...");
		b_toggleScreenPress = false;
	}

	public void OnReleaseFunctionality(){
		
		// Clears only pending calls of itself and changes no other state.
		CancelInvoke("OnReleaseFunctionality");

	}
	// ----------------- Obstical Generator Section ------------
	//
	public void ObsticalOneGenerator(){
		
		// Re-enables every coin of the group, including any turned off since its last pass.
		for(int i=0;i<coinOne.Length;i++){
			coinOne[i].SetActive(true);
		}
		obsticalOne.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalTwoGenerator(){
		
		for(int i=0;i<coinTwo.Length;i++){
			coinTwo[i].SetActive(true);
		}
		obsticalTwo.GetComponent<TweenPosition>().ResetAndPlay();
		// Stage two also replays obsticalSeven, which has no coin group of its own.
		obsticalSeven.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalThreeGenerator(){
		
		for(int i=0;i<coinThree.Length;i++){
			coinThree[i].SetActive(true);
		}
		obsticalThree.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalFourGenerator(){
		
		for(int i=0;i<coinFour.Length;i++){
			coinFour[i].SetActive(true);
		}
		// Stage four replays obsticalEight alongside obsticalFour.
		obsticalEight.GetComponent<TweenPosition>().ResetAndPlay();
		obsticalFour.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalFiveGenerator(){
		
		for(int i=0;i<coinFive.Length;i++){
			coinFive[i].SetActive(true);
		}
		obsticalFive.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalSixGenerator(){
		
		for(int i=0;i<coinSix.Length;i++){
			coinSix[i].SetActive(true);
		}
		obsticalSix.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalSpawner(){

		Debug.Log("Why it is not working Still ... ");
		Debug.Log("spawner count : "+ spawnCounter);
		// Clearing the pending call first keeps a single spawn chain, even if this method is also
		// called from elsewhere.
		CancelInvoke("ObsticalSpawner");

		if(spawnCounter == 1){
			
			ObsticalOneGenerator();
			spawnCounter  = 2;
			// The wait is 3.5 s after stages one to five and 4.5 s after stage six, so a cycle
			// lasts 22 s and adds 3 points.
			Invoke("ObsticalSpawner",3.5f);
			// Builds on the stored score, not scoreCounter: a saved 4 becomes 5, which is shown
			// and saved.
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();
			
		}
		else if(spawnCounter == 2){
			
			ObsticalTwoGenerator();
			spawnCounter = 3;
			Invoke("ObsticalSpawner",3.5f);
			
		}
		else if(spawnCounter == 3){
			
			ObsticalThreeGenerator();
			spawnCounter = 4;
			Invoke("ObsticalSpawner",3.5f);
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();
			
		}
		else if(spawnCounter == 4){
			
			ObsticalFourGenerator();
			spawnCounter = 5;
			Invoke("ObsticalSpawner",3.5f);
			
		}
		else if(spawnCounter == 5){
			
			ObsticalFiveGenerator();
			spawnCounter = 6;
			Invoke("ObsticalSpawner",3.5f);
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();
			
		}
		else if(spawnCounter == 6){
			
			ObsticalSixGenerator();
			spawnCounter = 1;
			// Wraps to stage one after the longest gap of the cycle.
			Invoke("ObsticalSpawner",4.5f);
			
		}

	}
	//------------------ Home Button ------------
	//	
	public void OnHomeButtonPress(){

		Singleton<SoundManager>.Instance.OneShotvolumeUp();
		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
		AdManager.Instance.ShowInterstitial();
		Debug.Log("OnHome Button Press");
		// timeScale is global, so it is reset before leaving; otherwise a paused clock would carry
		// into the start scene.
		Time.timeScale = 1;
		Singleton<MenuManager>.Instance.PopMenuToState (GameManager.GameState.StartScene);

	}
	//------------------------------------------
	//
	//------------------ Replay Button ------------
	//	
	public void OnReplayButtonPress(){

		Singleton<SoundManager>.Instance.OneShotvolumeUp();
		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
		AdManager.Instance.ShowInterstitial();

		Debug.Log("OnReplay Button Press");
		GameOverPopUp.SetActive(false);
		Time.timeScale = 1;
		// Popping and then pushing the same state rebuilds this level, resetting lives and score;
		// the new run gets its save-me back.
		Singleton<GameManager>.Instance.saveMeCounter = 0;
		Singleton<MenuManager>.Instance.PopMenu();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.SantaRunTwo);

	}
	//------------------------------------------
	//
	//------------------ Pause Button ------------
	//	
	public void OnPauseButtonPress(){

		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.popUpOne);
		// Stops the Invoke timers and deltaTime-driven motion; the parallax speed is saved for
		// Resume and then zeroed directly below.
		Time.timeScale = 0;

		for(int i=0;i<parallax.Length;i++){
			parallaxSpeedArray[i] = parallax[i].GetComponent<bgParalax>().speed;
			parallax[i].GetComponent<bgParalax>().speed = 0;
			Debug.Log("Parallax speed : " + parallax[i]);
		}

		Singleton<SoundManager>.Instance.OneShotvolumeDown();
		PausePopUp.SetActive(true);

	}
	//------------------------------------------
	//
	//------------------ Resume Button ------------
	//		
	public void OnResumeButtonPress(){
		

		PausePopUp.SetActive(false);

		Singleton<SoundManager>.Instance.OneShotvolumeUp();
		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
		Time.timeScale = 1;

		for(int i=0;i<parallax.Length;i++){
			// Restores the speed saved by Pause. Without an earlier pause, it is the speed the
			// level started with.
			parallax[i].GetComponent<bgParalax>().speed = parallaxSpeedArray[i];
		}
	}
	//------------------------------------------
	//
	//------------------ Reward Button ------------
	//	
	public void OnButtonRewardedPress(){
		
		// The ad is shown only when ready, and its completion opens the extra-life pop-up;
		// OnTryRevive runs either way.
		if(AdManager.Instance.RewardedAvailable)
		{
			AdManager.Instance.ShowRewardedVideoAd(OnRewardedVideoCompleted);
		}
		Singleton<GameManager>.Instance.OnTryRevive ();		
	
	}
	
	//Rewarded Video ...
	public void OnRewardedVideoCompleted()
	{
		extraLifePopUp.SetActive (true);
		Debug.Log("Reward with a life");	
	}

	public void OnRewardedVideoSkiped()
	{
		Debug.Log("Rewarded Video Skipped");	
	}	

	public void OnRewardedVideoNotAvailable()
	{
		Debug.Log("Show pop up for try again later");	
	}
	//------------------------------------------
	//
	//------------------ Extra Life Okay Button ------------
	//	
	public void OnExtraLifeOkayButtonPressed(){
		
		// Resume then hides the pause pop-up, restarts the clock and restores the parallax speed.
		Singleton<GameManager>.Instance.OnRevived();

		OnResumeButtonPress();
	}


	void OnEnable(){

	}

	void OnDisable(){

	}

}
