/*
 * Wraps Unity Ads for interstitial and rewarded video placements, with a flag kept in PlayerPrefs
 * that suppresses interstitials. Callers reach it through the lazily found Instance.
 * ShowRewardedVideoAd stores the caller's completion action in a field, and RewardedCallbacks runs
 * that action when the ad reports Finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    private static AdManager instance;

    private System.Action RewardPlayer;

    [SerializeField] private string rewardedID = "rewardedVideo";
    [SerializeField] private string interstitialID = "video";

    public bool RemoveAds
    {
        // A missing RA key reads as 0, so ads are on by default; only interstitials check this
        // flag.
        get { return PlayerPrefs.GetInt("RA") == 1; }
        set { PlayerPrefs.SetInt("RA", value ? 1 : 0); }
    }

    public bool RewardedAvailable {
		get { return Advertisement.IsReady ( rewardedID ); }}

        public bool InterstitialAvailable
    {
        get { return Advertisement.IsReady ( interstitialID ); }
    }

    public static AdManager Instance
    {
        get
        {
            // A found manager is cached; if the scene has none, null is returned and the search
            // repeats on the next access.
            if ( instance == null )
            {
                instance = FindObjectOfType<AdManager> ();
            }

            return instance;
        }
    }

    public void ShowInterstitial ()
    {
        print ("Ads: Initialized? " + Advertisement.isInitialized);

        if (RemoveAds)
        {
            return;
        }

        // When no interstitial is ready, nothing is shown and nothing is retried.
        if ( InterstitialAvailable )
        {
            Advertisement.Show ( interstitialID );
        }
    }

    public void ShowRewardedVideoAd (System.Action OnComplete=null)
    {
        print("Ads: Initialized? "+ Advertisement.isInitialized);

        if ( RewardedAvailable ) {

			ShowOptions options = new ShowOptions {
				resultCallback = RewardedCallbacks
			};
            // Only one pending reward is kept, and a later call replaces it. If no rewarded ad is
            // ready, OnComplete is never called.
            RewardPlayer = OnComplete;
			Advertisement.Show ( rewardedID, options );
		}
    }

    private void RewardedCallbacks( ShowResult result ) {
		switch (result) {
		case ShowResult.Finished:
			print("Ads: Rewarded Video Completed");
				if ( RewardPlayer != null )
				{
				    RewardPlayer.Invoke ();
				}

                // The action is cleared only after a finished ad; on skip or failure it stays
                // until the next show replaces it.
                RewardPlayer = null;
				break;
		case ShowResult.Skipped:
			print("Ads: Rewarded Video Skipped");
			break;
		case ShowResult.Failed:
			print ("Ads: Rewarded Video failed to be shown");
			break;
		}
	}
}
