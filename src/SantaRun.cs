/*
 * Runs one play session of a side-scrolling run in which a chain of rig parts follows a leader.
 * The leader climbs while the screen is held and sinks when it is released, between fixed height
 * bounds. Start resets the hearts and the score stored under the PlayerPrefs key
 * "CurrentAgeScore", starts three staggered fade loops on the "ho" texts and schedules
 * ObsticalSpawner. The spawner reschedules itself with Invoke, stepping spawnCounter through a
 * cycle of obstacle groups whose images get random town, tree or land sprites, and adds a point on
 * three of the five steps. Pause, resume, revive, replay and home handlers share Time.timeScale
 * and the saved parallax speeds, and hand scene changes to the MenuManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SantaRun : BaseMenu {
    public Text hoOne;
    public Text hoTwo;
    public Text hoThree;
    public GameObject santa;
    /// <summary>
    /// Obstacle generators index this with Random.Range(0,3), so it must hold at least three
    /// sprites; treeObtions has the same requirement.
    /// </summary>
    public Sprite[] townsObtions;
    public Sprite[] treeObtions;
    /// <summary>
    /// ObsticalFourGenerator puts this sprite on the middle image of its group whatever its coin
    /// flip gives.
    /// </summary>
    public Sprite land;
    public GameObject obsticalOne;
    public GameObject One_O;
    public GameObject Two_O;
    public GameObject Three_O;
    /// <summary>
    /// Each coin array is switched back on every time its group is regenerated, so coins turned off
    /// since the previous pass show again.
    /// </summary>
    public GameObject[] coinOne;
    public GameObject obsticalTwo;
    public GameObject One_T;
    public GameObject Two_T;
    public GameObject Three_T;
    public GameObject[] coinTwo;
    public GameObject obsticalThree;
    public GameObject One_U;
    public GameObject Two_U;
    public GameObject Three_U;
    public GameObject[] coinThree;
    public GameObject obsticalFour;
    public GameObject One_V;
    public GameObject Two_V;
    public GameObject Three_V;
    public GameObject[] coinFour;
    public GameObject obsticalFive;
    public GameObject obsticalSix;
    public GameObject obsticalSeven;
    public GameObject One_S;
    public GameObject[] coinSeven;
    public GameObject santaRotation;
    public GameObject rainDeerOne;
    public GameObject rainDeerTwo;
    /// <summary>
    /// Zero only before the first spawn; after that ObsticalSpawner cycles it 1, 2, 3, 4, 5 and
    /// back to 1.
    /// </summary>
    public int spawnCounter;
    public Text gameScore;
    /// <summary>
    /// Mirrors the stored score; the spawner adds one to the PlayerPrefs value, not to this field,
    /// so a change made only here is lost at the next scoring step.
    /// </summary>
    public int scoreCounter;
    public GameObject saveMePopUp;
    public GameObject extraLifePopUp;
    public GameObject GameOverPopUp;
    public BoxCollider2D clickOne;
    public BoxCollider2D clickTwo;
    public GameObject[] parallax;
    public GameObject PausePopUp;
    /// <summary>
    /// Public, but Start replaces it with a new array, so values set in the inspector are
    /// discarded.
    /// </summary>
    public float[] parallaxSpeedArray;
    public GameObject obsticleZero;
    /// <summary>
    /// Only this transform is translated; Update stops raising it once localPosition.y passes 500
    /// and lowering it once it falls below 10, so it can overshoot either bound by one frame's
    /// step.
    /// </summary>
    public GameObject _Leader;
    /// <summary>
    /// Element 0 leads and every other element trails the one before it, so list order sets chain
    /// order; Update also indexes element 1, so at least two are needed.
    /// </summary>
    public List<GameObject> playerRigParts;
    /// <summary>
    /// Units per second for the leader's vertical Translate; a serialized inspector value overrides
    /// the 1.0 default.
    /// </summary>
    [SerializeField] float movementSpeed = 1.0f;

    /// <summary>
    /// Scratch value for Update: the pre-move position of the part just processed, which becomes
    /// the next part's target.
    /// </summary>
    Vector2 lastLocation;
    /// <summary>
    /// Slerp targets that tilt the rig while climbing or sinking; the up reference is read as a
    /// local rotation, the down one as a world rotation.
    /// </summary>
    public Transform refUpRotation;
    public Transform refDownRotation;

    public Transform _reindeerTransform;
    public Transform _santaTransform;

    /// <summary>
    /// Set by OnScreenPress and cleared by OnScreenRelease; Update reads it every frame, so a press
    /// with no matching release keeps the leader climbing to the upper bound.
    /// </summary>
    public bool b_toggleScreenPress;
    public enum eSantaMovementStates {
        GoingUp,
        GoingDown,
        GoingStraight
    }

    public eSantaMovementStates m_santaCurrentState;
    public GameObject rope;
     /// <summary>
     /// Fading to zero alpha hides the three texts before the first frame; passing true for
     /// ignoreTimeScale lets the fade run even while Time.timeScale is 0.
     /// </summary>
     void Awake(){
        hoOne.CrossFadeAlpha(0.0f,0.1f, true);
        hoTwo.CrossFadeAlpha(0.0f,0.1f, true);
        hoThree.CrossFadeAlpha(0.0f,0.1f, true);
    }

	// Use this for initialization
	void Start () {
        // Resets the session: three hearts, the gameplay music track, and a stored score of zero
        // that is saved before being read back, so the label shows 0.
        Singleton<GameManager>.Instance.HeartCounter = 3;
        Singleton<SoundManager>.Instance.StopBgs();
        Singleton<SoundManager>.Instance.PlayBackGround(1);
        PlayerPrefs.SetInt("CurrentAgeScore",0);
        PlayerPrefs.Save();
        gameScore.text = "" + PlayerPrefs.GetInt("CurrentAgeScore");
        // Holds parallax speeds across a pause or a revive, starting with the scene's; its size of
        // 3 means the parallax array must hold no more than three entries.
        parallaxSpeedArray = new float[3];
        // Copies each layer's starting speed so OnResumeButtonPress has values to restore even if
        // no pause came first.
        for (int i = 0; i < parallax.Length; i++) {
            parallaxSpeedArray[i] = parallax[i].GetComponent<bgParalax>().speed;
        }
        // Delays of 0.5, 0.3 and 0.1 seconds start the loops in the order three, two, one, so the
        // texts blink one after another; each loop then repeats every 1.3 seconds (0.65 seconds
        // shown plus 0.65 hidden).
        Invoke("HoOneActivate",0.5f);
        Invoke("HoTwoActivate",0.3f);
        Invoke("HoThreeActivate",0.1f);
        spawnCounter = 0;
        scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore");
        // This first call runs step 0 half a second in; every later call is scheduled by
        // ObsticalSpawner itself.
        Invoke("ObsticalSpawner", 0.5f);
        HelloFriends();
        m_santaCurrentState = eSantaMovementStates.GoingStraight;
	}
    /// <summary>
    /// Each frame the rig first follows its leader, then the leader moves by the press flag, then
    /// all rotations relax toward level.
    /// </summary>
    void Update(){

        lastLocation = playerRigParts[0].transform.position;
        foreach (GameObject part in playerRigParts) {
            if (part != playerRigParts[0]) {
                // The target sits 1.5 units left of the previous part's position from before this
                // frame; converting it to Vector3 sets z to 0, so followers are pulled to z 0.
                // With part 0 at (4, 2), the next part heads for (2.5, 2).
                Vector2 target = new Vector2(lastLocation.x - 1.5f, lastLocation.y);
                lastLocation = part.transform.position;
                // A factor of 8*deltaTime closes only part of the gap each frame: about 13 percent
                // at 60 frames per second, and nothing at Time.timeScale 0, so the chain freezes
                // while paused.
                part.transform.position = Vector3.Lerp(part.transform.position, target, 8.0f*Time.deltaTime);
            }
        }

        if (b_toggleScreenPress) {

            // Above 500 the leader stops climbing and only the second rig part eases back to
            // level; below it, every part tilts toward the up reference while the leader rises.
            if (_Leader.transform.localPosition.y > 500) {
                 playerRigParts[1].transform.localRotation = Quaternion.Slerp(playerRigParts[1].transform.localRotation, Quaternion.identity, 1.5f * Time.deltaTime);
            }
            else {
                foreach (GameObject part in playerRigParts) {
                    part.transform.localRotation = Quaternion.Slerp(part.transform.localRotation, refUpRotation.localRotation, 1.5f * Time.deltaTime);
                }
                // Translate moves along the leader's own up axis; at movementSpeed 1.0 and 60
                // frames per second that is about 0.017 units per frame.
                _Leader.transform.Translate(Vector2.up * movementSpeed * Time.deltaTime);
            }
        }
        else {
            // Mirror of the climb branch: below 10 the leader stops sinking; otherwise all parts
            // tilt toward the down reference and the leader descends.
            if (_Leader.transform.localPosition.y < 10) {
                playerRigParts[1].transform.localRotation = Quaternion.Slerp(playerRigParts[1].transform.localRotation, Quaternion.identity, 1.5f * Time.deltaTime);
            }
            else {
                foreach (GameObject part in playerRigParts) {
                    part.transform.rotation = Quaternion.Slerp(part.transform.rotation, refDownRotation.rotation, 1.5f * Time.deltaTime);
                }
                _Leader.transform.Translate(-Vector2.up * movementSpeed * Time.deltaTime);
            }
        }
        // Runs after either branch and pulls each local rotation toward identity at the same 1.5
        // rate. Tilts therefore stay partial while moving and fade out once the leader sits at a
        // bound.
        foreach (GameObject part in playerRigParts) {
            part.transform.localRotation = Quaternion.Slerp(part.transform.localRotation, Quaternion.identity, 1.5f * Time.deltaTime);
        }
    }

    public void HelloFriends() {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Hello_Friends);
    }

    /// <summary>
    /// The six Ho methods form three independent two-step loops: each step fades its text in or out
    /// over 0.3 seconds and schedules its partner 0.65 seconds later.
    /// </summary>
    public void HoOneActivate() {
        CancelInvoke("HoOneActivate");
        hoOne.CrossFadeAlpha(1.0f,0.3f, true);
        Invoke("HoOneDeActivate",0.65f);
    }

    public void HoOneDeActivate() {
        CancelInvoke("HoOneDeActivate");
        hoOne.CrossFadeAlpha(0.0f,0.3f, true);
        Invoke("HoOneActivate",0.65f);
    }

    public void HoTwoActivate() {
        CancelInvoke("HoTwoActivate");
        hoTwo.CrossFadeAlpha(1.0f,0.3f, true);
        Invoke("HoTwoDeActivate",0.65f);
    }

    public void HoTwoDeActivate() {
        CancelInvoke("HoTwoDeActivate");
        hoTwo.CrossFadeAlpha(0.0f,0.3f, true);
        Invoke("HoTwoActivate",0.65f);
    }

    public void HoThreeActivate() {
        CancelInvoke("HoThreeActivate");
        hoThree.CrossFadeAlpha(1.0f,0.3f, true);
        Invoke("HoThreeDeActivate",0.65f);
    }

    public void HoThreeDeActivate() {
        CancelInvoke("HoThreeDeActivate");
        hoThree.CrossFadeAlpha(0.0f,0.3f, true);
        Invoke("HoThreeActivate",0.65f);
    }

    /// <summary>
    /// Only sets the flag; movement happens in Update, so the effect starts on the next frame.
    /// </summary>
    public void OnScreenPress() {
        Debug.Log("OnScreenPress ...");
        b_toggleScreenPress = true;
    }
    public void OnScreenRelease() {
        Debug.Log("OnScreenRelease ...");
        b_toggleScreenPress = false;
    }

    public void SantaAndSladeBackToNormal() {
    }

    /// <summary>
    /// Builds the first obstacle group: random sprites on its three images, coins back on, then its
    /// position tween restarted.
    /// </summary>
    public void ObsticalOneGenerator() {
        int oneIndex = Random.Range(0,3);
        int threeIndex = Random.Range(0,3);
        int twoIndex = Random.Range(0,3);
        // Random.Range(0,2) with ints excludes 2, so this is a fair coin: 0 puts a tree between
        // two towns, 1 makes all three towns.
        int tree = Random.Range(0,2);
        if (tree == 0) {
            One_O.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_O.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_O.GetComponent<Image>().sprite = townsObtions[threeIndex];

            // SetNativeSize makes each image take the pixel size of the sprite just chosen instead
            // of keeping the previous sprite's size.
            One_O.GetComponent<Image>().SetNativeSize();
            Two_O.GetComponent<Image>().SetNativeSize();
            Three_O.GetComponent<Image>().SetNativeSize();
        }
        else {
            One_O.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_O.GetComponent<Image>().sprite = townsObtions[twoIndex];
            Three_O.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_O.GetComponent<Image>().SetNativeSize();
            Two_O.GetComponent<Image>().SetNativeSize();
            Three_O.GetComponent<Image>().SetNativeSize();
        }
        for (int i =0; i < coinOne.Length; i++) {
            coinOne[i].SetActive(true);
        }
        obsticalOne.GetComponent<TweenPosition>().ResetAndPlay();     
    }

    public void ObsticalTwoGenerator() {
        int oneIndex = Random.Range(0,3);
        int threeIndex = Random.Range(0,3);
        int twoIndex = Random.Range(0,3);
        // Five equally likely layouts, left to right: 0 town, tree, town; 1 all towns; 2 tree,
        // tree, town; 3 all trees; 4 town, tree, tree.
        int townRailway = Random.Range(0,5);
        if (townRailway == 0) {
            One_T.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_T.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_T.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_T.GetComponent<Image>().SetNativeSize();
            Two_T.GetComponent<Image>().SetNativeSize();
            Three_T.GetComponent<Image>().SetNativeSize();
        }
        else if (townRailway == 1) {
            One_T.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_T.GetComponent<Image>().sprite = townsObtions[twoIndex];
            Three_T.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_T.GetComponent<Image>().SetNativeSize();
            Two_T.GetComponent<Image>().SetNativeSize();
            Three_T.GetComponent<Image>().SetNativeSize();
        }
        else if(townRailway == 2) {
            One_T.GetComponent<Image>().sprite = treeObtions[oneIndex];
            Two_T.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_T.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_T.GetComponent<Image>().SetNativeSize();
            Two_T.GetComponent<Image>().SetNativeSize();
            Three_T.GetComponent<Image>().SetNativeSize();
        }
        else if (townRailway == 3) {
            One_T.GetComponent<Image>().sprite = treeObtions[oneIndex];
            Two_T.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_T.GetComponent<Image>().sprite = treeObtions[threeIndex];

            One_T.GetComponent<Image>().SetNativeSize();
            Two_T.GetComponent<Image>().SetNativeSize();
            Three_T.GetComponent<Image>().SetNativeSize();
        }
        else if (townRailway == 4) {
            One_T.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_T.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_T.GetComponent<Image>().sprite = treeObtions[threeIndex];

            One_T.GetComponent<Image>().SetNativeSize();
            Two_T.GetComponent<Image>().SetNativeSize();
            Three_T.GetComponent<Image>().SetNativeSize();
        }
        for (int i =0; i < coinTwo.Length; i++) {
            coinTwo[i].SetActive(true);
        }
        obsticalTwo.GetComponent<TweenPosition>().ResetAndPlay();
        // A second group, obsticalFive, restarts together with this one, and a random warning
        // sound plays.
        obsticalFive.GetComponent<TweenPosition>().ResetAndPlay();
        Singleton<SoundManager>.Instance.RandomohHoWatchOut();     
    }
    public void ObsticalThreeGenerator() {
        int oneIndex = Random.Range(0,3);
        int threeIndex = Random.Range(0,3);
        int twoIndex = Random.Range(0,3);
        int tree = Random.Range(0,2);
        if (tree == 0) {
            One_U.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_U.GetComponent<Image>().sprite = treeObtions[twoIndex];
            Three_U.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_U.GetComponent<Image>().SetNativeSize();
            Two_U.GetComponent<Image>().SetNativeSize();
            Three_U.GetComponent<Image>().SetNativeSize();
        }
        else {
            One_U.GetComponent<Image>().sprite = townsObtions[oneIndex];
            Two_U.GetComponent<Image>().sprite = townsObtions[twoIndex];
            Three_U.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_U.GetComponent<Image>().SetNativeSize();
            Two_U.GetComponent<Image>().SetNativeSize();
            Three_U.GetComponent<Image>().SetNativeSize();
        }
        for (int i =0; i < coinThree.Length; i++) {
            coinThree[i].SetActive(true);
        }
        obsticalThree.GetComponent<TweenPosition>().ResetAndPlay();
    }
    public void ObsticalFourGenerator() {
        int oneIndex = Random.Range(0,3);
        int threeIndex = Random.Range(0,3);
        int twoIndex = Random.Range(0,3);
        int tree = Random.Range(0,2);
        if (tree == 0) {
            One_V.GetComponent<Image>().sprite = townsObtions[oneIndex];
            // Only the left image varies: tree 0 gives a town, 1 a tree. The middle is always land
            // and the right always a town.
            Two_V.GetComponent<Image>().sprite = land;
            Three_V.GetComponent<Image>().sprite = townsObtions[threeIndex];

            One_V.GetComponent<Image>().SetNativeSize();
            Two_V.GetComponent<Image>().SetNativeSize();
            Three_V.GetComponent<Image>().SetNativeSize();
        }
        else if (tree == 1) {
            One_V.GetComponent<Image>().sprite = treeObtions[oneIndex];
            Two_V.GetComponent<Image>().sprite = land;
            Three_V.GetComponent<Image>().sprite = townsObtions[threeIndex];
            One_V.GetComponent<Image>().SetNativeSize();
            Two_V.GetComponent<Image>().SetNativeSize();
            Three_V.GetComponent<Image>().SetNativeSize();
        }
        for (int i =0; i < coinFour.Length; i++) {
            coinFour[i].SetActive(true);
        }
        obsticalFour.GetComponent<TweenPosition>().ResetAndPlay();
        // obsticalSix restarts alongside this group, with the same warning sound used for group
        // two.
        obsticalSix.GetComponent<TweenPosition>().ResetAndPlay();
        Singleton<SoundManager>.Instance.RandomohHoWatchOut(); 
    }
    /// <summary>
    /// Single-image group; one town sprite is picked and the coins are switched back on.
    /// </summary>
    public void ObsticalSevenGenerator() {
        int oneIndex = Random.Range(0,3);
        One_S.GetComponent<Image>().sprite = townsObtions[oneIndex];
        One_S.GetComponent<Image>().SetNativeSize();
        for (int i =0; i < coinSeven.Length; i++) {
            coinSeven[i].SetActive(true);
        }
        obsticalSeven.GetComponent<TweenPosition>().ResetAndPlay();
    }
    /// <summary>
    /// Self-scheduling state machine keyed on spawnCounter: each call runs one step and queues the
    /// next with Invoke, so the chain runs until cancelled or the object is destroyed.
    /// </summary>
    public void ObsticalSpawner() {
        Debug.Log("spawner count : " + spawnCounter );
        // Clears any pending spawner call before queuing a new one, so a direct call never leaves
        // two chains running.
        CancelInvoke("ObsticalSpawner");
        // Step 0 runs once per session: it starts the opening obstacle and waits 10.4 seconds
        // before the cycle begins.
        if (spawnCounter == 0) {
            obsticleZero.GetComponent<TweenPosition>().PlayForward();
            spawnCounter = 1;
            Invoke("ObsticalSpawner", 10.4f);
        }
        else if (spawnCounter == 1) {
            ObsticalOneGenerator();
            spawnCounter = 2;
            Invoke("ObsticalSpawner", 3.0f);
            // Scoring steps read the stored value, add one and save it. With the first call at 0.5
            // s, the score reads 1 at 10.9 s, 2 at 16.9 s, 3 at 22.9 s and 4 at 26.4 s; one cycle
            // lasts 15.5 seconds.
            scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = string.Empty + scoreCounter;
            PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
            PlayerPrefs.Save();
        }
        else if (spawnCounter == 2) {
            ObsticalTwoGenerator();
            spawnCounter = 3;
            Invoke("ObsticalSpawner", 3.0f);
        }
        else if(spawnCounter == 3) {
            // Turns off the opening obstacle; this runs every cycle, but after the first time the
            // object is already inactive.
            obsticleZero.SetActive(false);
            ObsticalThreeGenerator();
            spawnCounter = 4;
            Invoke("ObsticalSpawner", 3.0f);
            scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = string.Empty + scoreCounter;
            PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
            PlayerPrefs.Save();
        }
        else if(spawnCounter == 4) {
            ObsticalFourGenerator();
            spawnCounter = 5;
            Invoke("ObsticalSpawner", 3.0f);
        }
        else if(spawnCounter == 5) {
            ObsticalSevenGenerator();
            // Resetting to 1 rather than 0 skips the opening step on every later cycle; the longer
            // 3.5-second wait closes the cycle.
            spawnCounter = 1;
            scoreCounter = PlayerPrefs.GetInt("CurrentAgeScore") + 1;
			gameScore.text = string.Empty + scoreCounter;
            PlayerPrefs.SetInt("CurrentAgeScore", scoreCounter);
            PlayerPrefs.Save();
            Invoke("ObsticalSpawner", 3.5f);
            Singleton<SoundManager>.Instance.RandomHohoho();
        }
    }
    /// <summary>
    /// Time.timeScale is set back to 1 before leaving because pause sets it to 0 and the setting is
    /// global.
    /// </summary>
    public void OnHomeButtonPress() {
    	Singleton<SoundManager>.Instance.OneShotvolumeUp();
    	Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
    	AdManager.Instance.ShowInterstitial();
        Debug.Log("OnHome Button Press");
        Time.timeScale = 1;
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.StartScene);
    }
    /// <summary>
    /// Restarts the run by popping this menu and pushing SantaRun again; GameManager's
    /// saveMeCounter is zeroed first so the new run does not inherit its count.
    /// </summary>
    public void OnReplayButtonPress() {
    	Singleton<SoundManager>.Instance.OneShotvolumeUp();
    	Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
        Debug.Log("OnReplay Button Press");
        GameOverPopUp.SetActive(false);
        Time.timeScale = 1;
        AdManager.Instance.ShowInterstitial();
        Singleton<GameManager>.Instance.saveMeCounter = 0;
        Singleton<MenuManager>.Instance.PopMenu();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SantaRun);
    }
    /// <summary>
    /// A timeScale of 0 freezes Update movement and, since Invoke runs on scaled time, also holds
    /// the spawner and the Ho loops. Speeds are saved before being zeroed, so a second pause before
    /// a resume would save zeros instead.
    /// </summary>
    public void OnPauseButtonPress() {
    	Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.popUpOne);
        Time.timeScale = 0;
        for (int i = 0; i < parallax.Length; i++) {
            parallaxSpeedArray[i] = parallax[i].GetComponent<bgParalax>().speed;
            parallax[i].GetComponent<bgParalax>().speed = 0 ;
            Debug.Log("Parallax speed : " + parallax[i]);
        }
        Singleton<SoundManager>.Instance.OneShotvolumeDown();
        PausePopUp.SetActive(true);
    }
     /// <summary>
     /// Resume restores parallax speeds from the values saved at pause; without a prior pause,
     /// such as after a revive, they are the speeds the level started with.
     /// </summary>
     public void OnResumeButtonPress() {
        PausePopUp.SetActive(false);
        Singleton<SoundManager>.Instance.OneShotvolumeUp();
    	Singleton<SoundManager>.Instance.PlayOneShotSFX(Singleton<SoundManager>.Instance.clicks);
        Time.timeScale = 1;
        for (int i = 0; i < parallax.Length; i++) {
            parallax[i].GetComponent<bgParalax>().speed = parallaxSpeedArray[i];
        }
    }

    /// <summary>
    /// OnTryRevive runs at once, whether or not an ad is shown; the extra-life popup appears only
    /// through the ad's completion callback.
    /// </summary>
    public void OnButtonRewardedPress () {
        if (AdManager.Instance.RewardedAvailable){
            AdManager.Instance.ShowRewardedVideoAd(OnRewardedVideoCompleted);
        }
        Singleton<GameManager>.Instance.OnTryRevive();
    }

    public void OnRewardedVideoCompleted() {
        extraLifePopUp.SetActive(true);
        print("Reward with a life");
    }

    /// <summary>
    /// This handler and the skipped one below only log; no game state changes.
    /// </summary>
    public void OnRewardedVideoNotAvailable() {
        print("Show pop up for try again later");
    }

    public void OnRewardedVideoSkiped() {
        print("Rewarded Video Skipped");
    }


    /// <summary>
    /// Revives through GameManager, then reuses the resume path to hide the pause popup, set
    /// Time.timeScale to 1 and restore the parallax speeds.
    /// </summary>
    public void OnExtraLifeOkayButtonPressed() {
        Singleton<GameManager>.Instance.OnRevived();
        OnResumeButtonPress();
    }

    void OnEnable() {}

    void OnDisable(){}
}
