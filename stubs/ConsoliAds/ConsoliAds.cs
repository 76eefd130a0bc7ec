// Stand-in for the ConsoliAds ad mediation SDK and the game's billing flag. There is no ad network
// or store here: no rewarded video is ever available, and nothing is ever bought.
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds();

	public string moreFunURL = "https://play.google.com/store/apps/developer?id=example.publisher";

	public string MoreFunURL()
	{
		return moreFunURL;
	}

	// Sends onNotAvailable to the listener, as the SDK does when it has no video to show.
	public void ShowRewardedVideo(GameObject listener, string onRewarded, string onNotAvailable)
	{
		listener.SendMessage(onNotAvailable);
	}
}

public class CAScene
{
}

public static class PluginsInitialization
{
	// Set only when remove-ads is bought, which cannot happen here.
	public static bool isRemoveAds;
}
