/// <summary>
/// Enumerations and constants for ad and analytics setup: analytics providers, native and banner ad
/// networks, store platforms, game screens, banner sizes and positions, how ads are picked (round
/// robin or priority), and the state of an ad request. Most members have explicit numbers, and a
/// cast to int returns those numbers rather than declaration order. RTBConstants holds string keys.
/// RTBNetworkResponseInterface is the callback pair a request reports through: success with a
/// scene, or failure, each tagged with ad type, scene id and an initializing flag.
/// </summary>
public enum Analytics
{
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17
}

public enum NativeAds
{
	ADMOBNATIVEAD = 27
}

public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}

public enum ScreenName
{
	PauseScreen,
	LevelCompleteScreen,
	LastLevelCompleteScreen,
	RateUsScreen,
	TimesUpScreen,
	GameOverScreen,
	TimeRewardedVideoScreen,
	BulletRewardedVideoScreen,
	VideoNotAvailableScreen,
	/// <summary>
	/// ScreenName has no explicit values, so PauseScreen is 0 and none is 9.
	/// </summary>
	none
}

public enum AdNetworkTypeBanner
{
	ADMOBBANNER = 28,
	APPLOVINBANNER = 42
}

public enum AdmobBannerSize
{
	Banner = 1,
	MediumRectangle = 2,
	IABBanner = 3,
	Leaderboard = 4,
	SmartBanner = 5
}

public enum ConsoliAdsShowAdMechanism
{
	RoundRobin = 1,
	Priority = 2
}

public enum IronSourceBannerSize
{
	BANNER = 1,
	LARGE_BANNER = 2,
	RECTANGLE_BANNER = 3,
	/// <summary>
	/// Any use of TABLET_BANNER raises an obsolete warning at compile time.
	/// </summary>
	[System.Obsolete]
	TABLET_BANNER = 4,
	SMART_BANNER = 5
}

public enum IronSourceBannerPosition
{
	TOP = 1,
	BOTTOM = 2
}

public enum CAAnalytics
{
	FireBaseAnalytics = 1,
	GoogleAnalytics = 2,
	FlurryAnalytics = 3
}

public enum RequestState
{
	Idle = 1,
	Requested = 2,
	Completed = 3,
	Failed = 4
}

public enum RequestedAdType
{
	InterstitialAd = 1,
	RewardedVideoAd = 2
}

public static class RTBConstants
{
	public const string Interstitial_Hash_Key = "interstitialAd";
	public const string Rewarded_Hash_Key = "RewardedAd";
	public const string Interstitial_Failover_Hash_Key = "interstitialFailover";
	public const string Rewarded_Failover_Hash_Key = "rewardedFailover";
	public const string RTBKey = "isRtb";
}

public interface RTBNetworkResponseInterface
{
	void OnRequestSucceedWithScene(RequestedAdType requestedAdType, int sceneID, CAScene scene, bool initializing);
	void OnRequestFailed(RequestedAdType requestedAdType, int sceneID, bool initializing);
}
