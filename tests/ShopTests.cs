/*
 * Covers the level selection and vehicle shop screens: level cards showing locks, video offers,
 * times and the selection, browsing vehicles with their prices and stat bars, buying with saved
 * cash, unlocks by progress, and rewarded-video handlers. Tests seed PlayerPrefs through
 * Play.Start, reach the screens through menu commands, and read shown objects, text and prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
	static bool CardShows(int level, string part)
	{
		Transform card = Host.Find ("Level" + level).transform;
		// A card's children are in the fixed order Selected, Button, Lock, WatchVideo, so the part
		// name is turned into its child index.
		return card.GetChild (System.Array.IndexOf (new[] { "Selected", "Button", "Lock", "WatchVideo" }, part)).gameObject.activeSelf;
	}

	[Fact]
	public void CardsShowLocksTimesAndTheSelectedLevel()
	{
		Play.Start ("LevelsUnlocked", "3", "levelTimeValue2", "65");
		Play.Run ("MainMenuController.Play");
		// With 3 levels unlocked, level 3 is open, level 4 offers a video instead of a lock, and
		// level 5 is locked.
		Assert.False (CardShows (3, "Lock"));
		Assert.True (CardShows (4, "WatchVideo"));
		Assert.False (CardShows (4, "Lock"));
		Assert.True (CardShows (5, "Lock"));
		// The saved 65 seconds show as zero-padded minutes and seconds.
		Assert.Equal ("01 : 05", Host.Find ("Level2").GetComponentInChildren<Text> ().text);
		// Level 3, the last unlocked one, starts selected.
		Assert.True (CardShows (3, "Selected"));

		Play.Run ("LevelMenuController.SelectLevel 2");
		Assert.True (CardShows (2, "Selected") && Play.Shown ("Indicator2") && Play.Shown ("PlayButton"));
		Assert.False (CardShows (3, "Selected") || Play.Shown ("Indicator3"));
		// Selecting a card disables the image on its Button child.
		Assert.False (Host.Find ("Level2").transform.GetChild (1).GetComponent<Image> ().enabled);
		Assert.Equal (2, SceneController.instance.currentLevel);
		Play.Run ("LevelMenuController.SelectLevel 5");
		// Choosing a locked level hides the play button.
		Assert.False (Play.Shown ("PlayButton"));
		// Pressing and releasing a card also selects it and sets the current level.
		Play.Run ("LevelMenuController.buttonPointerDown 1", "LevelMenuController.buttonPointerUp 1");
		Assert.True (CardShows (1, "Selected") && Play.Shown ("PlayButton"));
		Assert.Equal (1, SceneController.instance.currentLevel);

		Play.Run ("LevelMenuController.NextScene");
		Assert.Equal (2, Play.Scene);
		Play.Run ("VehicleMenuController.PreviousScene", "LevelMenuController.PreviousScene");
		Assert.Equal (0, Play.Scene);
	}

	[Fact]
	public void RewardedVideoUnlocksOneMoreLevelAndNeverPastTheLast()
	{
		Play.Start ();
		Play.Run ("MainMenuController.Play", "LevelMenuController.WatchVideo");
		Assert.True (Play.Shown ("VideoNotAvailableScreen"));
		// No video is ready, so the not-available screen opens. Calling the completion handler
		// directly grants the reward: one more level, with the video offer moving on to level 3.
		Play.Run ("LevelMenuController.CloseVideoNotAvailableScreen", "LevelMenuController.HeyzapAndroidOnRewardedVideoComplete");
		Assert.False (Play.Shown ("VideoNotAvailableScreen"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.True (CardShows (3, "WatchVideo"));

		Play.Start ("LevelsUnlocked", "10");
		Play.Run ("MainMenuController.Play", "LevelMenuController.HeyzapAndroidOnRewardedVideoComplete");
		// At 10 levels the count is capped and stays at 10.
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}
}

public class VehicleSelectionTests
{
	static int Bars(string property)
	{
		// Counts the active bars under the first child of the named stat row.
		Transform bars = Host.Find (property).transform.GetChild (0);
		int shown = 0;
		for (int i = 0; i < bars.childCount; i++) {
			shown += bars.GetChild (i).gameObject.activeSelf ? 1 : 0;
		}
		return shown;
	}

	static bool PlayInteractable
	{
		get { return Host.Find ("PlayButton").GetComponent<Button> ().interactable; }
	}

	static void ToShop(params string[] prefs)
	{
		Play.Start (prefs);
		Play.Run ("MainMenuController.Play", "LevelMenuController.NextScene");
	}

	[Fact]
	public void BrowsingWrapsAndShowsEachVehicle()
	{
		ToShop ();
		Assert.True (PlayInteractable);
		Assert.False (Play.Shown ("LockImage") || Play.Shown ("BuyButton"));
		// Going back from vehicle 0 wraps to the last one, vehicle 2. Two steps forward from there
		// wrap through 0 to 1.
		Play.Run ("VehicleMenuController.previousVehicle");
		Assert.True (Play.Shown ("Vehicle2") && Play.Shown ("Indicator2") && !Play.Shown ("Vehicle0"));
		Assert.Equal ("5000", Play.Text ("VehicleCash"));
		// Vehicle 2 costs 5000 and unlocks at level 7, and while it is locked the play button
		// cannot be pressed.
		Assert.Equal ("UNLOCK LEVEL 7 TO UNLOCK THIS VEHICLE", Play.Text ("UnlockText"));
		Assert.Equal (new[] { 4, 5, 5, 5 }, new[] { Bars ("Acceleration"), Bars ("Power"), Bars ("Braking"), Bars ("Suspension") });
		Assert.True (Play.Shown ("LockImage") && Play.Shown ("BuyButton"));
		Assert.False (PlayInteractable);
		Play.Run ("VehicleMenuController.nextVehicle", "VehicleMenuController.nextVehicle");
		Assert.True (Play.Shown ("Vehicle1"));
		Assert.Equal ("UNLOCK LEVEL 4 TO UNLOCK THIS VEHICLE", Play.Text ("UnlockText"));

		Play.Run ("wait 2");
		Assert.Equal (Host.Find ("Position1").transform.position, Host.Find ("Main Camera").transform.position);
		// The chosen vehicle drove in by its enter waypoints.
		Assert.Equal (new Vector3 (20, 0, 0).ToString (), Host.Find ("Vehicle1").transform.GetChild (0).position.ToString ());
	}

	[Fact]
	public void PlaySavesTheVehicleAndLeavesForTheRace()
	{
		// Vehicle1 is seeded as owned, so after moving to it, Play saves it as the current vehicle
		// and loads race scene 3.
		ToShop ("Vehicle1", "1");
		Play.Run ("VehicleMenuController.nextVehicle", "VehicleMenuController.Play");
		Assert.Equal (1, PlayerPrefs.GetInt ("currentVehicle"));
		Assert.Equal (1, SceneController.instance.vehicleNumber);
		Assert.Equal (3, Play.Scene);
	}

	[Fact]
	public void BuyingNeedsTheCashAndAnEarlierVehicle()
	{
		ToShop ("PlayerCash", "1999");
		Play.Run ("VehicleMenuController.nextVehicle", "VehicleMenuController.BuyVehicle");
		Assert.True (Play.Shown ("SureYouWantToBuyDialog"));
		Play.Run ("VehicleMenuController.NoBuy");
		Assert.False (Play.Shown ("SureYouWantToBuyDialog"));
		Play.Run ("VehicleMenuController.BuyVehicle", "VehicleMenuController.YesBuy");
		Assert.True (Play.Shown ("NotEnoughCashScreen"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle1"));

		PlayerPrefs.SetInt ("PlayerCash", 2500);
		Play.Run ("VehicleMenuController.CloseNotEnoughCashScreen", "VehicleMenuController.BuyVehicle", "VehicleMenuController.YesBuy");
		// With 1999 cash the confirmed buy fails, while 2500 succeeds and leaves 500, so vehicle 1
		// costs 2000.
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle1"));
		Assert.Equal ("500", Play.Text ("YourCash"));
		Assert.True (PlayInteractable);
		Assert.False (Play.Shown ("LockImage") || Play.Shown ("BuyButton") || Play.Shown ("SureYouWantToBuyDialog"));

		// No vehicle comes before the first.
		Play.Run ("VehicleMenuController.previousVehicle", "VehicleMenuController.YesBuy");
		Assert.True (Play.Shown ("UnlockPreviousPanel"));
	}

	[Fact]
	public void ProgressUnlocksVehicles()
	{
		ToShop ("LevelsUnlocked", "4");
		// Four unlocked levels own vehicle 1 and seven own vehicle 2. The unlock-all button hides
		// once vehicle 2 is owned too, which is seen after a wait.
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle2"));
		Assert.True (Play.Shown ("UnlockAllVehiclesButton"));
		ToShop ("LevelsUnlocked", "7");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle2"));
		Play.Run ("wait 0.1");
		Assert.False (Play.Shown ("UnlockAllVehiclesButton"));
	}

	[Fact]
	public void RewardedVideosInTheShop()
	{
		ToShop ();
		Play.Run ("VehicleMenuController.EarnFreeCash");
		Assert.True (Play.Shown ("VideoNotAvailableScreen"));
		// Each video button opens the not-available screen when no video is ready.
		Play.Run ("VehicleMenuController.CloseVideoNotAvailableScreen", "VehicleMenuController.WatchVideoforBuggyCar");
		Assert.True (Play.Shown ("VideoNotAvailableScreen"));
		Play.Run ("VehicleMenuController.CloseVideoNotAvailableScreen", "VehicleMenuController.watchVideoToUnlockVehicle 2");
		Assert.True (Play.Shown ("VideoNotAvailableScreen"));

		Play.Run ("VehicleMenuController.GetCashReward", "VehicleMenuController.GetCashReward");
		// Each cash reward adds 3000 to the starting balance, giving 6000 after two.
		Assert.Equal ("6000", Play.Text ("YourCash"));
		Play.Run ("VehicleMenuController.GetVehicleReward");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle2"));
		// The vehicle reward owns vehicle 2, and the balance falls by 5000, the price shown for
		// vehicle 2, from 6000 to 1000.
		Assert.Equal (1000, PlayerPrefs.GetInt ("PlayerCash"));
		Play.Run ("VehicleMenuController.GetBuggyCarReward");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle1"));
	}
}
