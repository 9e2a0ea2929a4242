/*
 * Runs one timed level in which holding the screen makes the leader object climb and tilts the rig
 * parts up, and releasing makes it sink. Each rig part after the first trails the part before it.
 * Start zeroes the saved score, starts three text blink loops built from paired Invoke calls, and
 * schedules ObsticalSpawner. ObsticalSpawner steps spawnCounter through seven stages; each stage
 * replays obstacle tweens, re-enables that stage's coins and reschedules the next stage, and
 * stages one, three, five and seven add a point to the score saved in PlayerPrefs. The button
 * handlers share Time.timeScale, the parallax speeds and the menu stack.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stone age: hold to climb, release to sink, with obstacles and coins spawned on a
/// fixed seven-step cycle that also saves the score.
/// </summary>
public class SantaRunOne : BaseMenu {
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
	public GameObject[] coinSeven;
	public GameObject obsticalEight;
	/// <summary>
	/// Current spawn stage, read and advanced by ObsticalSpawner. Only 1 to 7 match a branch, so
	/// any other value when the first spawn fires leaves no call scheduled and spawning stops.
	/// </summary>
	public int spawnCounter;
	/// <summary>
	/// Accumulated background angle in degrees. Update adds 0.8 per second to z, so after 10
	/// seconds the star has turned 8 degrees.
	/// </summary>
	public Vector3 rotationEuler;
	public GameObject bgStar;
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
	/// <summary>
	/// Scratch position for the follow loop in Update: the position of the part handled just before
	/// the current one.
	/// </summary>
	Vector2 lastLocation;
	public Transform refUpRotation;
	public Transform refDownRotation;
	public Transform _reindeerTransform;
	public Transform _santaTransform;
	public bool b_toggleScreenPress;
	public UnityEngine.UI.Text gameScore;
	public int scoreCounter;
	/// <summary>
	/// Speed of the leader's climb and sink in units per second, scaled by Time.deltaTime in
	/// Update.
	/// </summary>
	[SerializeField]
	private float movementSpeed = 1f;

	void Awake(){

		Singleton<GameManager>.Instance.LifeCount = 3;
		// The texts fade to transparent within 0.1 s, so they start hidden until their blink loops
		// begin; the true argument makes each fade ignore Time.timeScale.
		hoOne.CrossFadeAlpha(0.0f,0.1f,true);
		hoTwo.CrossFadeAlpha(0.0f,0.1f,true);
		hoThree.CrossFadeAlpha(0.0f,0.1f,true);

	}

	void Start(){

		Singleton<SoundManager>.Instance.StopBgs ();
		Singleton<SoundManager>.Instance.PlayBackGround (2);

		Singleton<GameManager>.Instance.HeartCounter = 3;

		// The score is zeroed and saved before it is read back, so the label and scoreCounter both
		// start at 0.
		PlayerPrefs.SetInt("CurrentAgeScore", 0);
		PlayerPrefs.Save();

		gameScore.text = ""+PlayerPrefs.GetInt("CurrentAgeScore");
		scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore");

		// The third text lights first at 0.1 s, then the second at 0.3 s and the first at 0.5 s.
		// Each loop then repeats every 1.3 s, 0.65 s on and 0.65 s off.
		Invoke("HoOneActivate",0.5f);
		Invoke("HoTwoActivate",0.3f);
		Invoke("HoThreeActivate",0.1f);

		// The first spawn comes 3 s after Start; Invoke runs on scaled time, so a pause with
		// timeScale 0 holds it.
		Invoke("ObsticalSpawner",3f);

		scoreCounter = 0;

		// Pause stores one speed per parallax entry here, starting with the scene's, so parallax
		// must not hold more than three items.
		parallaxSpeedArray = new float[3];
		for(int i=0;i<parallax.Length;i++){
			parallaxSpeedArray[i] = parallax[i].GetComponent<bgParalax>().speed;
		}

	}

	public void HoOneActivate(){

		// Clearing any pending call of this method keeps a single on/off chain per text, even if
		// it is started twice.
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

		rotationEuler += Vector3.forward * 0.8f * Time.deltaTime;
		bgStar.transform.rotation = Quaternion.Euler(rotationEuler);

		// The first rig part leads; the loop below drags every other part after it.
		lastLocation = playerRigParts[0].transform.position;

		foreach (GameObject go in playerRigParts) {

			if(go != playerRigParts[0]){

				// Each follower aims 1.5 units left of the previous part's position from before
				// that part moved this frame. Example: part 0 at (0, 5) gives part 1 a target of
				// (-1.5, 5), and part 1's old position becomes part 2's reference.
				Vector2 target = new Vector2(lastLocation.x - 1.5f, lastLocation.y);

				lastLocation = go.transform.position;
				// Each frame a follower covers 8 × deltaTime of the remaining gap, about 13% at 60
				// fps, so followers ease in rather than snap.
				go.transform.position = Vector3.Lerp(go.transform.position, target, 8f * Time.deltaTime);

			}

		}

		if(b_toggleScreenPress)
		{
			// Above a local height of 500, climbing stops and only part 1 eases back to level.
			if (_Leader.transform.localPosition.y > 500f){
				playerRigParts[1].transform.localRotation = Quaternion.Slerp( playerRigParts[1].transform.localRotation, Quaternion.identity, 1.5f*Time.deltaTime); 
			} else {
				foreach (GameObject go in playerRigParts) {
					go.transform.localRotation = Quaternion.Slerp(go.transform.localRotation, refUpRotation.localRotation, 1.5f*Time.deltaTime);
				}
				// Translate works in the leader's own space by default, so up follows its
				// rotation.
				_Leader.transform.Translate (Vector2.up * movementSpeed * Time.deltaTime);
			}
		}else{
			// Below a local height of 10, sinking stops and part 1 levels out.
			if (_Leader.transform.localPosition.y < 10f){				
				playerRigParts[1].transform.localRotation = Quaternion.Slerp( playerRigParts[1].transform.localRotation, Quaternion.identity, 1.5f*Time.deltaTime);
			} else {
				foreach (GameObject go in playerRigParts) {
					// Sinking blends world rotations toward refDownRotation, while climbing blends
					// local rotations.
					go.transform.rotation = Quaternion.Slerp(go.transform.rotation, refDownRotation.rotation, 1.5f*Time.deltaTime);
				}
				_Leader.transform.Translate (-Vector2.up * movementSpeed * Time.deltaTime);
			}
		}

		// All parts are also pulled toward level every frame. This partly undoes the tilt set
		// above, and the rig settles flat once the leader stops at a limit.
		foreach (GameObject go in playerRigParts) {
			go.transform.localRotation = Quaternion.Slerp(go.transform.localRotation, Quaternion.identity, 1.5f*Time.deltaTime);
		}
		
	}

	//------------------ Screen Press And Release ------------
	//
	public void OnScreenPress(){
		b_toggleScreenPress = true;
	}

	public void OnScreenRelease(){
		b_toggleScreenPress = false;
	}
	// ---------------------------------------------
	//
	public void OnReleaseFunctionality(){
		CancelInvoke("OnReleaseFunctionality");
	}

	public void SantaAndSladeBackToNormal(){}

	// ----------------- Obstical Generator Section ------------
	//
	public void ObsticalOneGenerator(){		
		// Re-enables every coin of the group, including any turned off since the group's last
		// pass.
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
		// Stage two also replays obsticalEight, and stage five replays it too, so it runs twice
		// per cycle.
		obsticalEight.GetComponent<TweenPosition>().ResetAndPlay();
	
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
		obsticalFour.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalFiveGenerator(){
		for(int i=0;i<coinFive.Length;i++){
			coinFive[i].SetActive(true);
		}
		obsticalFive.GetComponent<TweenPosition>().ResetAndPlay();
		obsticalEight.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalSixGenerator(){
		for(int i=0;i<coinSix.Length;i++){
			coinSix[i].SetActive(true);
		}
		obsticalSix.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalSevenGenerator(){
		for(int i=0;i<coinSeven.Length;i++){
			coinSeven[i].SetActive(true);
		}
		obsticalSeven.GetComponent<TweenPosition>().ResetAndPlay();
		
	}
	public void ObsticalSpawner(){
		Debug.Log("spawner count : "+ spawnCounter);
		// Clearing the pending call first keeps a single spawn chain running, even if this method
		// is also called from elsewhere.
		CancelInvoke("ObsticalSpawner");	

		if(spawnCounter == 1){

			ObsticalOneGenerator();
			// The wait is 3 s after stages one to four and 3.5 s after stages five to seven, so
			// one full cycle lasts 22.5 s and adds 4 points.
			spawnCounter  = 2;
			Invoke("ObsticalSpawner",3.0f);
			// The stored value is the base, not scoreCounter: a saved 6 becomes 7, which is shown
			// and saved.
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();

		}
		else if(spawnCounter == 2){
			
			ObsticalTwoGenerator();
			spawnCounter = 3;
			Invoke("ObsticalSpawner",3.0f);
			
		}
		else if(spawnCounter == 3){
			
			ObsticalThreeGenerator();
			spawnCounter = 4;
			Invoke("ObsticalSpawner",3.0f);
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();
			
		}
		else if(spawnCounter == 4){
			
			ObsticalFourGenerator();
			spawnCounter = 5;
			Invoke("ObsticalSpawner",3.0f);
			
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
			spawnCounter = 7;
			Invoke("ObsticalSpawner",3.5f);
			
		}
		else if(spawnCounter == 7){
			
			ObsticalSevenGenerator();
			spawnCounter = 1;
			Invoke("ObsticalSpawner",3.5f);
			scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = ""+ scoreCounter;
			PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
			PlayerPrefs.Save();
		}

	}
	//------------------------------------------
	//
	//------------------ Home Button ------------
	//	
	public void OnHomeButtonPress(){

		Singleton<SoundManager>.Instance.OneShotvolumeUp();
		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
		AdManager.Instance.ShowInterstitial();
		Debug.Log("OnHome Button Press");
		// timeScale is global, so it is set back to 1 here; leaving from a pause would otherwise
		// carry a stopped clock into the start scene.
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
		// Popping and then pushing the same state rebuilds the level, so Awake and Start reset
		// lives and score again; the new run gets its save-me back.
		Singleton<GameManager>.Instance.saveMeCounter = 0;
		Singleton<MenuManager>.Instance.PopMenu();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.SantaRunOne);
	}
	//------------------------------------------
	//
	//------------------ Pause Button ------------
	//	
	public void OnPauseButtonPress(){

		Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.popUpOne);
		// Stops the Invoke timers and every deltaTime-driven motion in Update; the parallax speeds
		// are zeroed separately below.
		Time.timeScale = 0;

		for(int i=0;i<parallax.Length;i++){
			// Each speed is saved before it is zeroed, so Resume can put it back.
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
		// The restore reads parallaxSpeedArray: the speeds saved by a pause, else those the level
		// started with.
		Time.timeScale = 1;

		for(int i=0;i<parallax.Length;i++){
			parallax[i].GetComponent<bgParalax>().speed =  parallaxSpeedArray[i];
		}
	}
	//------------------------------------------
	//
	//------------------ Reward Button ------------
	//	
	public void OnButtonRewardedPress(){

		// A rewarded ad is shown only when one is ready; its completion opens the extra-life
		// pop-up, while OnTryRevive below runs either way.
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

		// After the revive, Resume hides the pause pop-up, restarts the clock and restores the
		// parallax speeds.
		Singleton<GameManager>.Instance.OnRevived();
		OnResumeButtonPress();
	}

	void OnEnable(){

	}

	void OnDisable(){

	}

}
