/*
 * Button handlers for a demo UI that call the EasyAds singleton, first asking the matching
 * availability check and writing a not-available message to the status Text when it answers false.
 * Banner show and hide calls go through without a check. rewardedVideoCompleted is the method
 * EasyAds reaches by SendMessage, so this object has to be the one assigned as
 * rewardedVideoReceiver for the status to report a finished rewarded view. The two random handlers
 * defer to the network-neutral EasyAds calls, which choose the network themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class EasyAdsSampleScript : MonoBehaviour {
	/// <summary>
	/// Every failure and reward message overwrites this one Text, so only the latest shows.
	/// </summary>
	public Text status;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// EasyAds.Instance is set in EasyAds.Awake and must exist before any of these handlers runs.
	/// </summary>
	public void showAdMobBanner(){
		EasyAds.Instance._showAdmobBanner ();
    }

	public void hideAdMobBanner(){
		EasyAds.Instance._hideAdmobBanner ();
	}

	public void showAdMobInterstitial(){
		if (EasyAds.Instance._isAdmobInterstitialAvailable ()) {
			EasyAds.Instance._showAdmobInterstitial ();
		} else {
			status.text = "Interstitial Ad not available";
		}
	}

	public void showAdmobRewardedVideo(){
		if (EasyAds.Instance._isAdmobRewardedVideoAvailable ()) {
			EasyAds.Instance._showAdmobRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}	
	}

	public void showChartboostInterstitial(){
		if (EasyAds.Instance._isChartboostInterstitialAvailable ()) {
			EasyAds.Instance._showChartboostInterstitial ();
		} else {
			status.text = "Interstitial Ad not available";
		}
	}


	public void showChartboostRewardedVideo(){
		if (EasyAds.Instance._isChartboostRewardedVideoAdAvailable ()) {
			EasyAds.Instance._showChartboostRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}
	}

	public void showLeadboltInterstitial(){
		if (EasyAds.Instance._isLeadboltInterstitialAvailable ()) {
			EasyAds.Instance._showLeadboltInterstitial ();
		} else {
			status.text = "Interstitial Ad not available";
		}	
	}

	public void showLeadboltRewardedVideo(){
		if (EasyAds.Instance._isLeadboltVideoAvailable ()) {
			EasyAds.Instance._showLeadboltRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}	
	}

	public void showUnityAdsVideo(){
		if (EasyAds.Instance._isUnityAdsAvailable ()) {
			EasyAds.Instance._showUnityAdsVideoAd ();
		} else {
			status.text = "Video not available";
		}	
	}

	public void showUnityAdsRewardedVideo(){
		if (EasyAds.Instance._isUnityAdsAvailable ()) {
			EasyAds.Instance._showUnityAdsRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}	
	}

	/// <summary>
	/// The Vungle video and rewarded handlers share one check, _isVungleAdAvailable.
	/// </summary>
	public void showVungleVideoAd(){
		if (EasyAds.Instance._isVungleAdAvailable ()) {
			EasyAds.Instance._showVungleVideoAd ();
		} else {
			status.text = "Video not available";
		}
	}

	public void showVungleRewardedVideoAd(){
		if (EasyAds.Instance._isVungleAdAvailable ()) {
			EasyAds.Instance._showVungleRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}	
	}

	public void showRevmobInterstitial(){
		if (EasyAds.Instance._isRevmobInterstitialAvailable ()) {
			EasyAds.Instance._showRevmobInterstitial ();
		} else {
			status.text = "Interstitial Ad not available";
		}	
	}

	public void showRevmobVideoAd(){
		if (EasyAds.Instance._isRevmobVideoAdAvailable ()) {
			EasyAds.Instance._showRevmobVideoAd ();
		} else {
			status.text = "Video-Ad not available";
		}	
	}

	public void showRevmobRewardedVideo(){
		if (EasyAds.Instance._isRevmobRewardedVideoAvailable ()) {
			EasyAds.Instance._showRevmobRewardedVideo ();
		} else {
			status.text = "Rewarded-Video not available";
		}	
	}

	public void showRevmobBanner(){
		EasyAds.Instance._showRevmobBanner ();
	}

	public void hideRevmobBanner(){
		EasyAds.Instance._hideRevmobBanner ();
	}

	/// <summary>
	/// Reached by name through SendMessage from EasyAds, so renaming it or changing its single
	/// string parameter breaks the link; a finished Unity Ads reward shows "User completed UnityAds
	/// Rewarded Video".
	/// </summary>
	public void rewardedVideoCompleted(string network){
		status.text = "User completed " + network + " Rewarded Video";
	}
    /// <summary>
    /// Unlike the per-network buttons, these two write no status when nothing is shown.
    /// </summary>
    public void showRandomInterstitial()
    {
        EasyAds.Instance._showNonRewardedVideoAd();
    }
    public void showRandomRewardedVideo()
    {
        EasyAds.Instance._showRewardedVideoAd();
    }
}
