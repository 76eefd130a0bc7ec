/*
 * Drives the main menu, sound settings and scene switching through Play.Run commands, then checks
 * which objects are shown, which prefs are saved and which URLs the run prints. Each test begins
 * with Play.Start, which can take pref key and value pairs that it seeds before the scene starts.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void ButtonsOpenScreensAndAddressesAndQuit()
	{
		Play.Start ();
		Assert.False (Play.Shown ("SettingScreen") || Play.Shown ("ExitScreen"));
		// The boolean says whether the settings screen is already open: false opens it and true
		// closes it, as the next asserts show.
		Play.Run ("MainMenuController.Settings false");
		Assert.True (Play.Shown ("SettingScreen"));
		Play.Run ("MainMenuController.Settings true", "MainMenuController.Exit");
		Assert.False (Play.Shown ("SettingScreen"));
		Assert.True (Play.Shown ("ExitScreen"));
		Play.Run ("MainMenuController.DontExit");
		Assert.False (Play.Shown ("ExitScreen"));

		// Each link prints one "OpenURL" line, so the trimmed output splits into the five URLs in
		// call order.
		string output = Play.Run ("MainMenuController.RateUs", "MainMenuController.MoreAppsYes", "MainMenuController.Game1", "MainMenuController.Game2", "MainMenuController.Game3");
		Assert.Equal (new[] { GameConstants.RateUsURL, ConsoliAds.Instance.MoreFunURL (), GameConstants.Game1URL, GameConstants.Game2URL, GameConstants.Game3URL },
			output.Trim ().Replace ("OpenURL ", "").Split ('\n'));
		Assert.True (PlayerPrefs.HasKey ("RateUs"));
		Assert.False (Host.quit);
		Play.Run ("MainMenuController.DoExit");
		Assert.True (Host.quit);
	}

	[Fact]
	public void CashLabelShowsTheSavedCash()
	{
		Play.Start ("PlayerCash", "1500");
		Assert.Equal ("1500", Play.Text ("Cash"));
		// The round trip through the vehicle shop adds one cash reward of 3000, so the 1500 shows
		// as 4500 once the main menu loads again.
		Play.Run ("MainMenuController.Play", "LevelMenuController.NextScene", "VehicleMenuController.GetCashReward", "VehicleMenuController.PreviousScene", "LevelMenuController.PreviousScene");
		Assert.Equal ("4500", Play.Text ("Cash"));
	}

	[Fact]
	public void PlayLoadsLevelSelection()
	{
		Play.Start ();
		Play.Run ("MainMenuController.Play");
		Assert.Equal (1, Play.Scene);
		Assert.True (Play.Shown ("LevelMenu"));
	}

	[Fact]
	public void RemoveAdsButtonStaysUntilAdsAreRemoved()
	{
		Play.Start ();
		Play.Run ("wait 0.1");
		Assert.True (Play.Shown ("RemoveAdsButton"));
		// The flag is static and outlives the test, so finally puts it back. The button is only
		// checked again after a wait, so the change is seen on a later frame.
		PluginsInitialization.isRemoveAds = true;
		try {
			Play.Run ("wait 0.1");
			Assert.False (Play.Shown ("RemoveAdsButton"));
		} finally {
			PluginsInitialization.isRemoveAds = false;
		}
	}

	[Fact]
	public void OpenWorldFlagOnlyAtExactlyTenUnlockedLevels()
	{
		Play.Start ("LevelsUnlocked", "10");
		Assert.Equal (1, PlayerPrefs.GetInt ("hasOpenWorldMode"));
		// The second start must not keep the key from the first, so with 9 unlocked levels the key
		// is absent rather than zero.
		Play.Start ("LevelsUnlocked", "9");
		Assert.False (PlayerPrefs.HasKey ("hasOpenWorldMode"));
	}

	[Fact]
	public void SteeringModeHighlightsExactlyItsOption()
	{
		Play.Start ();
		// Modes count from zero in the order Arrows, Wheel, Tilt, so mode 1 lights only Wheel and
		// mode 3 lights none of them.
		Play.Run ("MainMenuController.Settings false", "MainMenuController.SetSteeringMode 1");
		Assert.Equal (new[] { false, true, false }, new[] { Play.Shown ("ArrowsSelected"), Play.Shown ("WheelSelected"), Play.Shown ("TiltSelected") });
		Play.Run ("MainMenuController.SetSteeringMode 3");
		Assert.False (Play.Shown ("ArrowsSelected") || Play.Shown ("WheelSelected") || Play.Shown ("TiltSelected"));
	}
}

public class SoundTests
{
	static float Volume(string source)
	{
		return Host.Find (source).GetComponent<AudioSource> ().volume;
	}

	[Fact]
	public void SlidersSaveVolumesAndScaleEachSource()
	{
		Play.Start ();
		Assert.Equal (1f, PlayerPrefs.GetFloat ("SoundVolume"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicVolume"));
		Play.Run ("MainMenuController.Settings false", "slide SoundsSlider 0.5", "slide MusicSlider 0.2");
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("SoundVolume"));
		// Each source scales the saved volume by its own factor. A slider value of 0.5 gives 0.4
		// for PressureBrake (factor 0.8), and 0.2 gives 0.1 for Music (factor 0.5).
		Assert.Equal (0.4f, Volume ("PressureBrake"), 3);
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("MusicVolume"));
		Assert.Equal (0.1f, Volume ("Music"), 3);

		// Saved volumes carry over to the next scene's sources.
		Play.Run ("MainMenuController.Play");
		// TrainEngine reads the saved 0.5 and ends at 0.3.
		Assert.Equal (0.3f, Volume ("TrainEngine"), 3);
	}

	[Fact]
	public void TurnOnAndOffGoThroughTheSliders()
	{
		Play.Start ();
		Play.Run ("SoundManager.TurnOffSounds", "SoundManager.TurnOffMusic");
		Assert.Equal (0f, PlayerPrefs.GetFloat ("SoundVolume"));
		Assert.Equal (0f, Volume ("Music"));
		Play.Run ("SoundManager.TurnOnSounds", "SoundManager.TurnOnMusic");
		Assert.Equal (1f, Volume ("Sound"));
		Assert.Equal (1f, PlayerPrefs.GetFloat ("MusicVolume"));
	}
}

public class SceneNavigationTests
{
	[Fact]
	public void OneSceneControllerMovesByBuildIndex()
	{
		Play.Start ();
		SceneController sceneController = SceneController.instance;
		Play.Run ("SceneController.NextScene", "SceneController.NextScene");
		Assert.Equal (2, Play.Scene);
		Play.Run ("SceneController.PreviousScene", "wait 1", "SceneController.ReloadScene");
		Assert.Equal (1, Play.Scene);
		// The reload restarts the level clock, even though the same scene index is loaded again
		// after a one-second wait.
		Assert.True (Time.timeSinceLevelLoad < 0.1f);
		Play.Run ("SceneController.GotoMainMenu");
		Assert.Equal (0, Play.Scene);
		// The same instance survives every load and only one root carries a SceneController, so
		// moving between scenes never leaves a second one.
		Assert.Same (sceneController, SceneController.instance);
		Assert.Single (Engine.roots.FindAll (root => root.GetComponent<SceneController> ()));
	}
}
