/*
 * Scene-level access point for Google Mobile Ads: Awake stores the instance for getInstance,
 * RequestBanner loads a top banner, and RequestInterstitial builds a full-screen ad that
 * showInterstitial may display later. The interstitial is destroyed when it closes or fails to
 * load.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class GoogleContainer : MonoBehaviour {
	
	private static GoogleContainer _ins;
	
	public GoogleContainer() {
		
	}
	
	public static GoogleContainer getInstance() {
		return _ins;
	}
	
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private System.Random random;
	
	private bool loaded;
	
	void Awake() {
		_ins = this;
	}
	
	void Start()
	{
		random = new System.Random();
		RequestBanner();
		RequestInterstitial();
	}
	
	void Update()
	{
		
	}
	
	void OnDestroy()
	{
		if (bannerView != null)
			bannerView.Destroy();
	}
	
	//banner ad on the top of the screen
	public void RequestBanner()
	{
		string adUnitId = "YOUR_AD_UNIT_ID"; 
		
		if (bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd (request);
	}
	
	//fullscreen ad
	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_AD_UNIT_ID";
		
		interstitial = new InterstitialAd(adUnitId);
		
		AdRequest request = new AdRequest.Builder().Build();
		
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.OnAdClosed += HandleOnAdClosed;
		
		interstitial.LoadAd(request);
	}
	
	public void showInterstitial()
	{
		// Shows never happen on consecutive calls: after a show, the next call only clears the
		// flag and returns.
		if (loaded)
		{
			loaded = false;
			return;
		}
		try
		{
			// Next(10000) yields 0 to 9999, so 5001 of 10000 values pass, about a 50% chance when
			// an ad is ready.
			if (interstitial.IsLoaded() && random.Next(10000) <= 5000)
			{
				interstitial.Show();
				loaded = true;
			}
		}
		catch ( System.Exception e )
		{
			Debug.LogException(e);
		}
	}
	
	void HandleOnAdClosed(object sender, EventArgs eventargs)
	{
		interstitial.Destroy();
	}
	
	void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		
		interstitial.Destroy();
	}
}
