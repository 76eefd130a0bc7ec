using UnityEngine;

/// <summary>
/// Store addresses of the rate-us page and the cross-promoted games.
/// </summary>
public static class GameConstants {

	public const string RateUsURL = "https://play.google.com/store/apps/details?id=com.example.drivinggame";
	public const string Game1URL = "https://play.google.com/store/apps/details?id=com.example.game1";
	public const string Game2URL = "https://play.google.com/store/apps/details?id=com.example.game2";
	public const string Game3URL = "https://play.google.com/store/apps/details?id=com.example.game3";

	public static void Game1()
	{
		Application.OpenURL (Game1URL);
	}

	public static void Game2()
	{
		Application.OpenURL (Game2URL);
	}

	public static void Game3()
	{
		Application.OpenURL (Game3URL);
	}

	/// <summary>
	/// Saves the "RateUs" key that LevelsController.RateUs reads, so level 7 no longer asks.
	/// </summary>
	public static void RateUs()
	{
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL (RateUsURL);
	}
}
