/*
 * Manages interstitial and banner ads across three networks: AudienceNetwork, IronSource and
 * admob. Start sets up the AudienceNetwork and IronSource interstitials at once, then defers admob
 * setup and the first IronSource load by two seconds. Each network starts its next load from its
 * own callbacks after a close, a show or a failure. The AudienceNetwork callbacks record readiness
 * in shared flags. The three show methods each try the networks in a different fixed order and
 * show the first one that is ready, so a caller chooses a priority rather than a single network.
 */
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager> {
	
	private admob.Admob ad;
	private bool interstitial_1_Ready;

	/// <summary>
	/// Set by the AudienceNetwork load delegate and cleared right after each Show, so a loaded ad
	/// is shown at most once; the next load starts from the close delegate.
	/// </summary>
	bool FBisLoaded;
	
	/// <summary>
	/// Set when an AudienceNetwork load fails and cleared when one succeeds; ShowFBInterstitial
	/// checks it to start a new load.
	/// </summary>
	private bool isFBAdFailedToLoad;
	/// <summary>
	/// Found in Start; both banner methods use it to choose between the native ad and the admob
	/// banner.
	/// </summary>
	NativeAdTest fbNativeAd;

	void Start()
	{
		InitFB_ad ();

		initIronSource ();
		// Invoke looks methods up by name, so renaming initAdmob or RequestInterstitial_2 stops
		// these deferred calls without any error. The delay also means fbNativeAd is already
		// assigned when initAdmob calls SetMenuBanner.
		Invoke ("initAdmob", 2);

		Invoke ("RequestInterstitial_2", 2);

		fbNativeAd = GameObject.FindObjectOfType<NativeAdTest> ();
		
		
	}
	public void LoadSceneiron()
	{
		Application.LoadLevel ("adunitsDemo");
	}
	
	
	
	
	#region ironShource
	
	
	private void initIronSource()
	{
		IronSource.Agent.reportAppStarted();
		
		IronSourceConfig.Instance.setClientSideCallbacks(true);
		
		var advertisingId = IronSource.Agent.getAdvertiserId();
		
		IronSource.Agent.validateIntegration();
		
		IronSource.Agent.setUserId(advertisingId);
		
		IronSource.Agent.init("YOUR_IRONSOURCE_APP_KEY");
		
		// The load-failed, show-succeeded and show-failed handlers each request a new
		// interstitial, which keeps an IronSource ad loading after every show or failure.
		IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
		IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
		IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
		IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
		IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
		IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
		IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
	}
	
	#endregion
	
	
	#region admob
	private void initAdmob()
	{
		ad = new admob.Admob();
		
		ad.Instance().bannerEventHandler += OnBannerEvent;
		ad.Instance().interstitialEventHandler += OnInterstitialEvent;
		
		ad.Instance().initAdmob(MetaData.BANNERS_AD_UNIT_ID,MetaData.INTERSTISIALS_AD_UNIT_ID);
		
		ad.Instance().setGender(admob.AdmobGender.FEMAIL);			
		
		string[] str = {"game","crash","male game","girl game","kid game"};
		// First admob interstitial load; later loads come from OnInterstitialEvent after a close
		// or a failed load.
		ad.Instance().loadInterstitial();			
		
		SetMenuBanner();
	}
	
	#endregion
	
	
	void Update()
	{
	}
	
	
	public void SetGamePlayBanner()
	{	
		// The native ad is positioned first. If it is available, the admob banner is removed so
		// only one ad shows; otherwise the admob banner is placed at x 350, y 0 and the native ad
		// is hidden.
		fbNativeAd.Top ();
		if (fbNativeAd.isFBNativeAdAvailable) {
			if (ad != null) {
				ad.Instance().removeBanner ("defaultBanner");
			}
		} else {
			ad.Instance().showBannerAbsolute(admob.AdSize.Banner, 350, 0, "defaultBanner");
			fbNativeAd.Hide();
		}
		
	}
	
	
	public void SetMenuBanner()
	{
		// Same choice as SetGamePlayBanner, but the native ad goes to the top right and the banner
		// is placed at an x equal to the screen width.
		fbNativeAd.TopRight ();
		if (fbNativeAd.isFBNativeAdAvailable) {
			if (ad != null) {
				ad.Instance().removeBanner ("defaultBanner");
			}
		} else {
			ad.Instance().showBannerAbsolute(admob.AdSize.Banner,Screen.width , 0, "defaultBanner");
			fbNativeAd.Hide();
		}
	}
	
	public void HideAdmobBanner()
	{
		if (ad != null) {
			ad.Instance().removeBanner ("defaultBanner");
		}
	}
	
	
	
	public void ShowInterstitial(int i)
	{
		// Values 1 and 3 use the AudienceNetwork-first order and 2 uses the IronSource-first
		// order; any other value shows nothing. For example, 2 with IronSource not ready but an
		// AudienceNetwork ad loaded shows that ad and clears FBisLoaded.
		if (i == 1) {
			ShowFBInterstitial();
		}
		else if (i == 2) 
		{
			
			ShowIronShource();
			
		}
		else if (i == 3) 
		{
			ShowFBInterstitial();

		}
	}

	void OnInterstitialEvent(string eventName, string msg){

		Debug.Log("handler onAdmobEvent---"+ eventName + "   " + msg);
		// A loaded ad needs no action here; closing or failing starts the next load, so an admob
		// interstitial is usually waiting.
		if(eventName == admob.AdmobEvent.onAdLoaded)
		{
		}
		else if(eventName == admob.AdmobEvent.onAdClosed){
			ad.Instance().loadInterstitial();
		}
		else if (eventName == admob.AdmobEvent.onAdFailedToLoad)
		{
			ad.Instance().loadInterstitial();
		}
		
	}
	
	//banner事件回调处理
	void OnBannerEvent(string eventName, string msg){
		Debug.Log("handler onAdmobBannerEvent---"+ eventName + "   " + msg);
	}
	
	void ShowAdmob()
	{

		// The priority order here is admob, then AudienceNetwork, then IronSource.
		if (ad.Instance().isInterstitialReady()) {
			
			ad.Instance().showInterstitial();
		} else if (FBisLoaded) {
			interstitialAd.Show();
			FBisLoaded = false;
		} else if (IronSource.Agent.isInterstitialReady()) {
			IronSource.Agent.showInterstitial();
		}
	}


	#region IronSourceEvents
	
	
	void RequestInterstitial_2()
	{
		IronSource.Agent.loadInterstitial();
	}
	
	
	void InterstitialAdReadyEvent()
	{
		
		Debug.Log("unity-script: I got InterstitialAdReadyEvent");
	}
	
	//Called when Interstitial failed to load.
	void InterstitialAdLoadFailedEvent (IronSourceError error)
	{
		// Retries the load immediately on each failure.
		RequestInterstitial_2();

		Debug.Log("unity-script: I got InterstitialAdLoadFailedEvent, code: " + error.getCode() + ", description : " + error.getDescription());
	}
	void InterstitialAdShowSucceededEvent()
	{
		// Starts loading the next IronSource interstitial as soon as one has been shown.
		RequestInterstitial_2();
		Debug.Log("unity-script: I got InterstitialAdShowSucceededEvent");
	}
	
	
	//Invoked when the ad fails to show.
	//@param description - string - contains information about the failure.
	void InterstitialAdShowFailedEvent(IronSourceError error)
	{
		RequestInterstitial_2();
	}
	
	
	//Invoked when end user clicked on the interstitial ad
	void InterstitialAdClickedEvent()
	{
		
		Debug.Log("unity-script: I got InterstitialAdClickedEvent");
	}
	
	
	void InterstitialAdOpenedEvent()
	{
		
		Debug.Log("unity-script: I got InterstitialAdOpenedEvent");
	}
	
	void InterstitialAdClosedEvent()
	{
	
		Debug.Log("unity-script: I got InterstitialAdClosedEvent");
	}
	
	
	void InterstitialAdRewardedEvent()
	{
		Debug.Log("unity-script: I got InterstitialAdRewardedEvent");
	}
	
	void ShowIronShource()
	{
		
		// The priority order here is IronSource, then AudienceNetwork, then admob.
		if (IronSource.Agent.isInterstitialReady()) {
			IronSource.Agent.showInterstitial();
		}  
		else if (FBisLoaded) {
			interstitialAd.Show();
			FBisLoaded = false;
		} else if (ad.Instance().isInterstitialReady()) {
			ad.Instance().showInterstitial();
		} 
	}
	
	#endregion
	
	
	
	#region FB

	AudienceNetwork.InterstitialAd interstitialAd;


	private void InitFB_ad() {
				// Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
				// Use different ID for each ad placement in your app.
		var interstitialAd = new AudienceNetwork.InterstitialAd("YOUR_PLACEMENT_ID");
		// The local variable and the field refer to the same object, so the delegates attached
		// below through the local apply to the field.
		this.interstitialAd = interstitialAd;
		this.interstitialAd.Register(gameObject);
				
				// Set delegates to get notified on changes or when the user interacts with the ad.		
				interstitialAd.InterstitialAdDidLoad = delegate() {
					Debug.Log("Interstitial ad loaded.");			
					FBisLoaded = true;
					
					isFBAdFailedToLoad = false;
				};		
				interstitialAd.InterstitialAdDidFailWithError = delegate(string error) {
					Debug.Log("Test Interstitial ad failed to load with error: " + error);
					
					isFBAdFailedToLoad = true;
				};	
				interstitialAd.InterstitialAdWillLogImpression = delegate() {
					Debug.Log("Test Interstitial ad logged impression.");
				};
				interstitialAd.InterstitialAdDidClick = delegate() {
					Debug.Log("Interstitial ad clicked.");
				};
				
				// Closing the ad starts the next load, and the load delegate then sets FBisLoaded
				// again.
				interstitialAd.InterstitialAdDidClose = delegate() {
					
					Debug.Log("FB Interstitial ad Close.");
					LoadFBInterstitial();
				};
				// Initiate the request to load the ad.
				LoadFBInterstitial();
					}


	public void LoadFBInterstitial()
	{
		interstitialAd.LoadAd();
	}

	
	public void ShowFBInterstitial()
	{


		// This only starts a load. FBisLoaded is set later by the load delegate, so this call
		// normally falls through to admob or IronSource.
		if (isFBAdFailedToLoad) {
			LoadFBInterstitial();
		}
		
		// The priority order here is AudienceNetwork, then admob, then IronSource; nothing shows
		// if none is ready.
		if (FBisLoaded) {
			interstitialAd.Show();
			FBisLoaded = false;
		} else if (ad.Instance().isInterstitialReady()) {
			ad.Instance().showInterstitial();
		} else if (IronSource.Agent.isInterstitialReady()) {
			IronSource.Agent.showInterstitial();
		}

	}	


	#endregion
	
}
