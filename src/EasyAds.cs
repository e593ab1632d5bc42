/*
 * Keeps one scene-wide ad component, reached through the static Instance set in Awake, that holds
 * per-network switches and IDs and exposes availability checks and show calls for each network.
 * Start initializes Unity Ads when Advertisement.isSupported is true, and the Unity Ads methods
 * ask Advertisement.IsReady before showing. The network-neutral entry points at the end send
 * interstitial, rewarded and non-rewarded requests to Unity Ads when it reports ready. A rewarded
 * Unity Ads view that finishes sends a rewardedVideoCompleted message, carrying the network name,
 * to the rewardedVideoReceiver object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

[System.Serializable]
public class EasyAds : MonoBehaviour {
	/// <summary>
	/// Awake overwrites this each time an EasyAds wakes, so callers reach the last one to wake
	/// without holding a reference; it stays null until then.
	/// </summary>
	public static EasyAds Instance;

	public bool usingChartBoost;
	public bool usingAdmob;
	public bool usingLeadbolt;
	public bool usingUnityAds;
    public bool usingVungle;
	public bool usingRevMob;

	/// <summary>
	/// SendMessage("rewardedVideoCompleted", "UnityAds") goes to this object after a finished
	/// rewarded Unity Ads view, so it must be assigned before a rewarded video is shown, since the
	/// callback calls through it.
	/// </summary>
	public GameObject rewardedVideoReceiver;

	public bool autoCacheAds = true;
	public string chartboostAppID = "Chartboost App ID";
	public string chartboostAppSignature = "Chartboost App Signature"; 
	public string leadboltAPIKey = "Leadbolt API Key";
	public string admbBanner = "Admob Banner ID";
	public string admobInterstitial = "Admob Interstitial AD ID";
	public string admobRewardedVideoId ="Admob Rewarded Ad ID";
	public int admobSize;
	public int admobPosition;
	public string unityAdsID = "Unity Ads Game ID";
	public string vungleAppId = "Vungle App Id";
	public string vungleInterstitialPlacementId = "Vungle Placement ID for Interstitial Ad";
	public string vungleRewardedPlacementId = "Vungle Placement ID for Rewarded Video";
	public string revmobID = "Revmob App ID";

	
	/// <summary>
	/// Set when a rewarded Unity Ads video starts and cleared after the reward message is sent, so
	/// one finished view sends the message once.
	/// </summary>
	private bool wasRewardedVideo;
    private bool displayingBanner;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {

			if(Advertisement.isSupported){
				// The second argument turns on Unity Ads test mode, only in a development build.
				Advertisement.Initialize(unityAdsID,Debug.isDebugBuild);
			}
	
	}

	void OnEnable(){
	}	

	void OnDisable () {
	}

	#region Chartboost
	public void _showChartboostInterstitial(){


	}
     
	private void _cacheChartboostAds(){

	}

	public bool _isChartboostInterstitialAvailable(){
		return false;

	}

	public bool _isChartboostRewardedVideoAdAvailable(){
		return false;

	}

	public bool _isChartboostMoreAppsAvailable(){


        return false;
	}

	public void _showChartboostRewardedVideo(){

		
	}

	public void _showChartboostMoreApps(){

	}

	public void _showChartboostVideo(){
	}
	#endregion

	#region Leadbolt
	private void cacheLeadboltAds(bool autoCache){

	}

	public bool _isLeadboltInterstitialAvailable(){
		return false;
	}

	public bool _isLeadboltVideoAvailable(){
		return false;
	}

	public void _showLeadboltInterstitial(){

	}

	public void _showLeadboltVideoAd(){
	}

	public void _showLeadboltRewardedVideo(){
	}
	#endregion

	private void onMediaFinished(bool viewCompleted){
		
	}

	#region Admob
	public void createAdmobBanner(){

	}
	public void _showAdmobBanner(){
	
	}

	public void _hideAdmobBanner(){

	}

	private void _cacheAdmobInterstitial(bool autorecache){
	
	}

	private void _cacheAdmobRewardedVideo(bool autorecache){

	}

	public void _showAdmobInterstitial(){
		
	}

	public bool _isAdmobInterstitialAvailable(){
		return false;
	}

	public bool _isAdmobRewardedVideoAvailable(){
		return false;
	}

	public void _showAdmobRewardedVideo(){

	}

	#endregion

	/// <summary>
	/// Returns Advertisement.IsReady for the default placement.
	/// </summary>
	public bool _isUnityAdsAvailable() {
        if (Advertisement.IsReady())
        {
            return true;
        }
        return false;
	}

	public void _showUnityAdsVideoAd() {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }

	public void _showUnityAdsRewardedVideo() {
			wasRewardedVideo = true;

		ShowOptions options = new ShowOptions ();
		// The callback gets the outcome of the view; only Finished sends the reward message, while
		// Skipped and Failed send nothing.
		options.resultCallback = result => {
			//Show result Cases
			switch (result) {
			case ShowResult.Finished:        
				if (wasRewardedVideo) {
					rewardedVideoReceiver.SendMessage ("rewardedVideoCompleted", "UnityAds");
					wasRewardedVideo = false;
				}
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:

				break;
			}
		};
		// A null placement shows the default placement with these options, unlike
		// _showUnityAdsVideoAd, which shows without a result callback.
		Advertisement.Show (null, options);
	}


	// Vungle
	//-----------------------------------
	#region Vungle
	public bool _isVungleAdAvailable(){
		return false;
	}

	public void _showVungleVideoAd(){
		

	}

	public void _showVungleRewardedVideo(){
	
	}

	private void initializeEventHandlers(){
	}
	#endregion

	// Revmob
	//-----------------------------------
	#region Revmob
	public bool _isRevmobInterstitialAvailable(){

		return false;
	}

	public void _showRevmobInterstitial(){

	}

	public bool _isRevmobVideoAdAvailable(){

        return false;
	}

	public void _showRevmobVideoAd(){

	}

	public bool _isRevmobRewardedVideoAvailable(){

        return false;
    }

	public void _showRevmobRewardedVideo(){

	}

	public void _showRevmobBanner(){
		
	}

	public void _hideRevmobBanner(){
	}
	#endregion

	/// <summary>
	/// When Unity Ads is not ready the request is dropped, with no other network tried and no
	/// message.
	/// </summary>
	public void _showInterstitialAd(){
		if (_isUnityAdsAvailable()) {
			_showUnityAdsVideoAd ();
			return;
		}
	}

	/// <summary>
	/// Same routing as _showInterstitialAd, but through the rewarded path, so a finished view
	/// reaches rewardedVideoReceiver.
	/// </summary>
	public void _showRewardedVideoAd(){
		if (_isUnityAdsAvailable()) {
			_showUnityAdsRewardedVideo ();
			return;
		}
	}


	public void _showNonRewardedVideoAd(){
		
		if (_isUnityAdsAvailable ()) {
			_showUnityAdsVideoAd ();
			return;
		}
	}
}
