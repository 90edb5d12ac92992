/*
 * Keeps one ad controller alive across scenes. The first instance loads a bottom banner, an
 * interstitial and a rewarded video at startup, and later copies destroy themselves. A loaded
 * banner is shown only when a GameController exists and the game is not Playing. The interstitial
 * is limited to once per 30 seconds and reloaded after each close, or whenever it was not ready.
 * The rewarded video grants the reward picked by currentRewardVideoMode, so callers set that mode
 * before ShowRewardVideo. isRemoveAds blocks showing the banner and interstitial, but not the
 * rewarded video.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
	public string bannerId = "YOUR_BANNER_AD_UNIT_ID";

	public string fullAdsId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public string rewardAdsId = "YOUR_REWARDED_AD_UNIT_ID";

	public string appPackage;
	
	/// <summary>
	/// HandleRewardBasedVideoRewarded compares currentRewardVideoMode against these three values; a
	/// mode matching none of them grants nothing.
	/// </summary>
	public int MODE_ADDCOIN = 1;
	public int MODE_TRY_CHAR = 2;
	public int MODE_DOUBLE_COIN = 3;	
	
	/// <summary>
	/// Must be set before ShowRewardVideo; for example, GameController.ClickYes sets
	/// MODE_DOUBLE_COIN so the reward doubles the run's coins.
	/// </summary>
	public int currentRewardVideoMode;
	
	/// <summary>
	/// Awake sets lastTime to now, so the first interstitial can appear only 30 seconds after
	/// startup. lastVideoTime starts at the default DateTime, so the first reward-button check
	/// always passes.
	/// </summary>
	private DateTime lastTime;
	private DateTime lastVideoTime;

	public static AdmobManager Instance;

	private InterstitialAd interstitial;
	private BannerView bannerView;
	
	public RewardBasedVideoAd rewardBasedVideo;
	
	public bool hasLoadBanner;

	/// <summary>
	/// Number of coins granted when the reward mode is MODE_ADDCOIN.
	/// </summary>
	public int rewardValue;
	
	public bool isRemoveAds;
	
	/// <summary>
	/// Together with hasLoadBanner, this stops a second BannerView from being created while one
	/// request is pending; a failed load clears it so a retry can happen.
	/// </summary>
	private bool isRequestingBanner;
	/// <summary>
	/// RewardBasedVideoAd.Instance is a shared object, so the handlers are attached once; adding
	/// them again on every reload would make each callback run several times.
	/// </summary>
	private bool rewardVideoHandlerset;

	private void Awake()
	{
		// check if there is an instance of AdmobManager already..
		// if not, set it to this.
		lastTime = DateTime.UtcNow;
		// Only the first instance stores itself, reads the purchase flag and starts all three ad
		// requests.
		if (Instance == null)
		{
			Instance = this;
			// A stored value of 1 means ads were bought off; any other value, including a missing
			// key, leaves ads on.
			isRemoveAds = PlayerPrefs.GetInt("removeAds") == 1;
			//kick off our fun!
			DontDestroyOnLoad(gameObject);
			//request banner
			RequestBanner();
			
			//request full banner
			RequestInterstitial();
			
			//request reward
			RequestRewardBasedVideo();
		}
		//Then check, if I am not the instance..
		else if (this != Instance)
		{
			// A later copy, for example one from a reloaded scene, removes itself; its ad fields
			// stay null.
			Destroy(gameObject);
		}
	}
	
	//show full banner when we have to
	public void CheckTimeToShowFullBanner()
	{
		DateTime curTime = DateTime.UtcNow;
		// For example, if lastTime was 31 seconds ago, elapsed is 31000, which is over 30000, so
		// the ad shows; at exactly 30000 it does not.
		TimeSpan diff = curTime - lastTime;
		double elapsedMilliseconds = diff.TotalMilliseconds;
		//player only see full banner every 30s
		if(elapsedMilliseconds > 30000)
		{
			// The timer restarts before ShowFullBanner runs, so the 30-second window starts again
			// even when ads are removed or the ad is not ready.
			lastTime = curTime;
			ShowFullBanner();
		}
	}
	
	//show full banner
	public void ShowFullBanner()
	{
		if (isRemoveAds)
			return;
		// If the ad is not ready, a fresh one is requested instead and nothing is shown this time.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			RequestInterstitial();
		}
	}
	
	//request banner and cache it
	private void RequestBanner()
	{
		//if we havent make request, create a new one
		if(!isRequestingBanner && !hasLoadBanner)
		{
			isRequestingBanner = true;
			bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
			AdRequest request = new AdRequest.Builder().Build();
	        bannerView.OnAdLoaded += HandleOnBannerLoaded;
       		bannerView.OnAdFailedToLoad += HandleOnBannerLoadFailed;
      	    bannerView.LoadAd(request);
		} 
	}
	
	/// <summary>
	/// After a load, ShowBanner still applies the isRemoveAds and game-state checks before the
	/// banner becomes visible.
	/// </summary>
	public void HandleOnBannerLoaded(object sender, EventArgs args)
    {
		hasLoadBanner = true;
    	ShowBanner();
    }
	
    public void HandleOnBannerLoadFailed(object sender, EventArgs args)
    {
		// hasLoadBanner stays false, so the next ShowBanner call starts a new request.
		isRequestingBanner = false;
    }

	//show banner
	public void ShowBanner()
	{
		if(isRemoveAds)
			return;
		if(!hasLoadBanner)
		{
			//adv failed to load last time, request again
			RequestBanner();
		} else {
			// With no GameController, or while Playing, a loaded banner is left as it is.
			if(GameController.Instance!=null)
				if(GameController.Instance.GSM.gameState!=GameState.Playing)
					bannerView.Show();
		}
	}
	
	//hide banner
    public void HideBanner()
    {
		bannerView.Hide();
    }
	
	
	//destroy banner
	public void DestroyBanner()
	{
		bannerView.Destroy();
	}
	
	//request fullscreen banner
	private void RequestInterstitial()
    {
        // The old interstitial is destroyed before a new one with its own close handler replaces
        // it.
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(fullAdsId);
		interstitial.OnAdClosed += HandleOnFullAdsClose;
        AdRequest rq = new AdRequest.Builder().Build();
        interstitial.LoadAd(rq);
    }
	
	/// <summary>
	/// Reloads after each close so the next ShowFullBanner has an ad ready.
	/// </summary>
	public void HandleOnFullAdsClose(object sender, EventArgs args)
    {
    	RequestInterstitial();
    }

	//request reward video
	public void RequestRewardBasedVideo()
    {
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// Handlers are attached once, but LoadAd runs on every call.
		if(rewardVideoHandlerset == false)
		{
			rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        	rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        	rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			rewardVideoHandlerset = true;
		}
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, rewardAdsId);
    }
	
	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }
	
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    	// Dispatches on the mode set before the video was shown.
    	if(currentRewardVideoMode == MODE_ADDCOIN)
		{
			DataScript.Instance.AddCoin(rewardValue);
		}
		else if(currentRewardVideoMode == MODE_TRY_CHAR)
		{
			// Try-character mode loads scene index 3 and stores CharacterSystem.currentId as the
			// current character.
			Application.LoadLevel(3);
			DataScript.Instance.SetCurrentId(CharacterSystem.currentId);
		}
		else if(currentRewardVideoMode == MODE_DOUBLE_COIN)
		{
			// Doubles only the run's coins; GameController adds currentCoin to the saved total on
			// Quit or AddCoinWhenReplay.
			GameController.Instance.currentCoin *= 2;
			UI_Coin.instance.UpdateCoin();
		}
		
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    	//request other video
   	    RequestRewardBasedVideo();
    }
	
	public void ShowRewardVideo()
	{
		// If no video is ready, the call does nothing; a reload comes from the close handler or
		// from GameController.Quit.
		if (rewardBasedVideo.IsLoaded()) {
          rewardBasedVideo.Show();
        }
	}
	
	void OnDestroy()
	{
		// Both fields are null for a copy destroyed in Awake, so cleanup is skipped for it.
		if(bannerView == null && interstitial == null)
		{
			return;
		}
		DestroyBanner();
		interstitial.Destroy();
	}
	
	public bool HasLoadVideo()
	{
		return rewardBasedVideo.IsLoaded();
	}

	//show reward button
	public bool CheckTimeToShowRewardButton()
	{
		DateTime curTime = DateTime.UtcNow;
		// Same 30-second limit as the interstitial, using its own timestamp; a true result
		// restarts the window.
		TimeSpan diff = curTime - lastVideoTime;
		double elapsedMilliseconds = diff.TotalMilliseconds;
		//player only see reward button every 30s
		if(elapsedMilliseconds > 30000)
		{
			lastVideoTime = curTime;
			return true;
		}
		return false;
	}
	
}
