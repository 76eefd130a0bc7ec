/*
 * Plays races end to end. Race seeds prefs and walks through the main menu, level menu and vehicle
 * menu into the race scene. The tests then wait, enter triggers and press UI commands to check
 * task progress, timers, stars, saved progress, crash recovery, camera views and prompts. Scenes
 * are numbered 0 main menu, 1 level selection, 2 vehicle selection and 3 race. Several screens set
 * Time.timeScale to 0, and the tests check that it returns to 1.
 */
using EVP;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.Curvy.Examples;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// Through the menus to the race, with that level unlocked and selected and that vehicle.
	static void Race(int level, int vehicle = 0, params string[] prefs)
	{
		Play.Start (prefs);
		// These prefs are set after Play.Start, so they override the same keys passed in prefs.
		PlayerPrefs.SetInt ("LevelsUnlocked", level);
		PlayerPrefs.SetInt ("currentVehicle", vehicle);
		Play.Run ("MainMenuController.Play", "LevelMenuController.SelectLevel " + level, "LevelMenuController.NextScene", "VehicleMenuController.Play");
	}

	static T Active<T>() where T : Object
	{
		return (T)Object.FindObjectOfType (typeof(T));
	}

	static CameraAngles Views(string vehicle)
	{
		return Host.Find (vehicle).GetComponentInChildren<VehicleCameraAngles> ().m_cameraAngles;
	}

	static bool[] StarsLit()
	{
		Transform stars = Active<StarController> ().LevelCompleteStarUI.transform;
		// Reads the active state of the first child under each of the three star slots, in slot
		// order.
		return new[] { stars.GetChild (0).GetChild (0).gameObject.activeSelf, stars.GetChild (1).GetChild (0).gameObject.activeSelf, stars.GetChild (2).GetChild (0).gameObject.activeSelf };
	}

	static bool ScreenShown(ScreenName screenName)
	{
		return LevelsUIManager.instance.getScreenObject (screenName).activeSelf;
	}

	[Fact]
	public void LevelStartsWithItsTaskVehicleOpponentAndTimer()
	{
		Race (2, 1);
		Assert.True (Play.Shown ("Level2") && Play.Shown ("DrivingTask1") && Play.Shown ("Vehicle1") && Play.Shown ("Opponent0"));
		Assert.False (Play.Shown ("Level1") || Play.Shown ("DrivingTask2") || Play.Shown ("Vehicle0") || Play.Shown ("Opponent1"));
		Assert.Same (Views ("Vehicle1").BackCamera.GetComponent<VehicleViewConfig> (), Active<VehicleCameraController> ().viewConfig);
		Assert.True (Play.Shown ("BackSelected"));
		Assert.True (Host.Find ("Link3").GetComponent<Rigidbody> ().isKinematic);

		Play.Run ("wait 0.03");
		SplineController opponent = Host.Find ("Opponent0").GetComponent<SplineController> ();
		SplineController player = Host.Find ("Vehicle1").GetComponent<SplineController> ();
		Assert.Equal (new[] { 100f, 110f }, new[] { opponent.Position, player.Position });
		// The timer shows minutes and unpadded seconds, rounded down, so "1:9" means 69 seconds
		// are left on level 2.
		Assert.Equal ("1:9", Play.Text ("TimeText"));
		Play.Run ("wait 1");
		Assert.True (opponent.Position > 109 && player.Position > 123);
	}

	[Fact]
	public void FinishingEveryTaskCompletesTheLevel()
	{
		Race (2);
		Play.Run ("wait 1", "enter FinishPoint");
		// Reaching a finish point while a task is still left stops the player's spline and the
		// opponent's motor and moves on to the next task object, without the complete screen.
		Assert.False (Active<PlayerController> ().currentPlayer.GetComponent<SplineController> ().enabled);
		Assert.False (Host.Find ("Opponent0").GetComponent<MotorController> ().enabled);
		Assert.True (Play.Shown ("DrivingTask2") && !Play.Shown ("DrivingTask1"));
		Assert.False (ScreenShown (ScreenName.LevelCompleteScreen));

		Play.Run ("wait 1", "enter FinishPoint");
		Assert.True (ScreenShown (ScreenName.LevelCompleteScreen));
		Assert.False (ScreenShown (ScreenName.RateUsScreen));
		// Finishing level 2 unlocks level 3 and saves the elapsed whole seconds: 2 after the two
		// one-second waits, shown as "0:2".
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levelTimeValue2"));
		Assert.Equal ("0:2", Play.Text ("BestTime"));
		Assert.True (Host.Find ("Music").GetComponent<AudioSource> ().mute);
	}

	[Fact]
	public void RateUsAtLevelThreeAndAtSevenUntilRatedAndTheLastLevelHasItsOwnScreen()
	{
		// With RateUs already saved, level 3 still shows the prompt, while level 7 shows it only
		// when the pref is absent.
		Race (3, 0, "RateUs", "1");
		Play.Run ("enter FinishPoint");
		Assert.True (ScreenShown (ScreenName.RateUsScreen));
		Race (7, 0, "RateUs", "1");
		Play.Run ("enter FinishPoint");
		Assert.False (ScreenShown (ScreenName.RateUsScreen));
		Race (7);
		Play.Run ("enter FinishPoint");
		Assert.True (ScreenShown (ScreenName.RateUsScreen));

		Race (10);
		Play.Run ("enter FinishPoint");
		Assert.True (ScreenShown (ScreenName.LastLevelCompleteScreen));
		Assert.False (ScreenShown (ScreenName.LevelCompleteScreen));
		// The last level has its own screen and does not raise the unlocked count past 10.
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelsUnlocked"));
	}

	[Fact]
	public void StarsKeepTheBestCountAndLightOnlyWhereShown()
	{
		Race (1);
		Play.Run ("wait 20", "enter FinishPoint");
		// A finish after 20 seconds saves 3 stars and lights the first two slots, and an immediate
		// finish saves 4. A 50-second finish keeps the best 4 and lights no slot, and level 10
		// saves 4 with none lit.
		Assert.Equal (3, PlayerPrefs.GetInt ("StarLevel1"));
		Assert.Equal (new[] { true, true, false }, StarsLit ());
		Play.Run ("LevelsUIManager.Restart", "enter FinishPoint");
		Assert.Equal (4, PlayerPrefs.GetInt ("StarLevel1"));
		Play.Run ("LevelsUIManager.Restart", "wait 50", "enter FinishPoint");
		Assert.Equal (4, PlayerPrefs.GetInt ("StarLevel1"));
		Assert.Equal (new[] { false, false, false }, StarsLit ());

		Race (10);
		Play.Run ("enter FinishPoint");
		Assert.Equal (4, PlayerPrefs.GetInt ("StarLevel10"));
		Assert.Equal (new[] { false, false, false }, StarsLit ());
	}

	[Fact]
	public void TimeUpOffersMoreTimeByVideo()
	{
		Race (1);
		Play.Run ("wait 58.9");
		// Level 1 allows about 60 seconds: 58.9 seconds in shows "0:1", and 59.1 seconds in shows
		// "0:0".
		Assert.Equal ("0:1", Play.Text ("TimeText"));
		Play.Run ("wait 0.2");
		Assert.Equal ("0:0", Play.Text ("TimeText"));
		// The video offer appears only a short delay after the clock reaches zero, and it pauses
		// time.
		Assert.False (ScreenShown (ScreenName.TimeRewardedVideoScreen));
		Play.Run ("wait 0.5");
		Assert.True (ScreenShown (ScreenName.TimeRewardedVideoScreen));
		Assert.Equal (0, Time.timeScale);
		Play.Run ("LevelsUIManager.WatchVideo");
		Assert.True (ScreenShown (ScreenName.TimesUpScreen));
		Play.Run ("LevelsUIManager.GetReward", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.False (ScreenShown (ScreenName.TimesUpScreen));
		// The reward restores the time scale and extends the clock, which then reads "1:14".
		Assert.Equal ("1:14", Play.Text ("TimeText"));

		Play.Run ("wait 75.6", "LevelsUIManager.DismissRewardedVideoScreen");
		Assert.True (ScreenShown (ScreenName.TimesUpScreen));

		// No time-up prompt over a completed level.
		Race (1);
		Play.Run ("enter FinishPoint", "wait 61");
		Assert.False (ScreenShown (ScreenName.TimeRewardedVideoScreen));
	}

	[Fact]
	public void CrashEndsTheRunAndTheHealthRewardGoesOnFromThere()
	{
		// Each hazard trigger ends the run with the game-over screen. The checks after the loop
		// read the state of the last run.
		foreach (string hazard in new[] { "Bridge", "Lamp", "Light" }) {
			Race (1);
			Play.Run ("wait 1", "enter " + hazard);
			Assert.True (ScreenShown (ScreenName.GameOverScreen));
		}
		SplineController player = Active<PlayerController> ().currentPlayer.GetComponent<SplineController> ();
		Assert.False (player.enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Host.Find ("Music").GetComponent<AudioSource> ().mute);
		// Level 1 starts at 0.
		Assert.Equal (((int)player.Position).ToString (), Play.Text ("Distance"));

		// No video is available, so the game-over screen comes back.
		LevelsUIManager.instance.DeactiveScreen (ScreenName.GameOverScreen);
		Play.Run ("LevelsUIManager.WatchHealthVideo");
		Assert.True (ScreenShown (ScreenName.GameOverScreen));
		float crashPosition = player.Position;
		Play.Run ("LevelsUIManager.GetHealthReward", "wait 0.03");
		// The health reward resumes from the crash position instead of the start, and it unpauses
		// time.
		Assert.Equal (crashPosition, Active<PlayerController> ().currentPlayer.GetComponent<SplineController> ().Position);
		Assert.Equal (1, Time.timeScale);

		Play.Run ("LevelsUIManager.Restart", "wait 0.03");
		// Restart, unlike the health reward, puts the player back at spline position 10.
		Assert.Equal (10f, Active<PlayerController> ().currentPlayer.GetComponent<SplineController> ().Position);
	}

	[Fact]
	public void MovePromptsFollowTheVehiclesHeight()
	{
		Race (1);
		VehicleController vehicle = Active<VehicleController> ();
		Play.Run ("enter LightDetector", "enter LampDetector");
		Assert.False (Play.Shown ("MoveDownUI"));
		Assert.True (Play.Shown ("MoveUpUI"));
		// Moving up plays the body and stick animations and clears the up prompt. A second MoveUp
		// while already up plays nothing, which is seen by clearing lastPlayed first.
		Play.Run ("exit LampDetector", "VehicleController.MoveUp");
		Assert.False (Play.Shown ("MoveUpUI"));
		Assert.Equal ("BusUp", vehicle.BodyAnim.lastPlayed);
		Assert.Equal ("MoveUP", vehicle.StickAnim.lastPlayed);
		vehicle.BodyAnim.lastPlayed = null;
		Play.Run ("VehicleController.MoveUp", "enter LampDetector", "enter LightDetector");
		Assert.Null (vehicle.BodyAnim.lastPlayed);
		Assert.False (Play.Shown ("MoveUpUI"));
		// Once the vehicle is up, the same two detectors raise the down prompt instead.
		Assert.True (Play.Shown ("MoveDownUI"));
		Play.Run ("exit LightDetector", "VehicleController.MoveDown", "enter BridgeIndicator");
		Assert.Equal ("BusDown", vehicle.BodyAnim.lastPlayed);
		Assert.True (Play.Shown ("MoveDownUI"));
		Play.Run ("exit BridgeIndicator");
		Assert.False (Play.Shown ("MoveDownUI"));
	}

	[Fact]
	public void PauseRestartRateUsAndLeaving()
	{
		Race (2);
		Play.Run ("LevelsUIManager.Pause");
		Assert.True (ScreenShown (ScreenName.PauseScreen));
		Assert.Equal (0, Time.timeScale);
		Play.Run ("LevelsUIManager.Resume");
		Assert.False (ScreenShown (ScreenName.PauseScreen));
		Assert.Equal (1, Time.timeScale);

		Play.Run ("LevelsUIManager.RateUsScreen");
		Assert.True (ScreenShown (ScreenName.RateUsScreen));
		Assert.Equal (0, Time.timeScale);
		Play.Run ("LevelsUIManager.RateUsDismiss");
		// Dismissing closes the prompt without saving RateUs. Only liking it opens the rating URL
		// and saves the key.
		Assert.False (ScreenShown (ScreenName.RateUsScreen) || PlayerPrefs.HasKey ("RateUs"));
		Play.Run ("LevelsUIManager.RateUsScreen");
		Assert.Contains (GameConstants.RateUsURL, Play.Run ("LevelsUIManager.RateUsLikeIt"));
		Assert.False (ScreenShown (ScreenName.RateUsScreen));
		Assert.True (PlayerPrefs.HasKey ("RateUs"));

		Play.Run ("wait 1", "LevelsUIManager.Restart");
		Assert.Equal (3, Play.Scene);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Time.timeSinceLevelLoad < 0.1f);
		Play.Run ("LevelsUIManager.GotoNextLevel");
		Assert.Equal (2, Play.Scene);
		// The next-level button goes back to vehicle selection with the level one higher, from 2
		// to 3.
		Assert.Equal (3, SceneController.instance.currentLevel);
		Play.Run ("VehicleMenuController.Play", "LevelsUIManager.Pause", "LevelsUIManager.GotoMainMenu");
		Assert.Equal (0, Play.Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EachCameraButtonHighlightsItselfAndConfiguresItsView()
	{
		Race (1, 2);
		string[] buttons = { "Left", "Right", "FrontReverse", "Top", "FrontForward", "Back" };
		CameraAngles views = Views ("Vehicle2");
		GameObject[] viewObjects = { views.LeftCamera, views.RightCamera, views.FrontCameraReverse, views.TopCamera, views.FrontCameraForward, views.BackCamera };
		for (int i = 0; i < buttons.Length; i++) {
			Play.Run ("LevelsUIManager.Set" + buttons [i] + "Camera");
			// Exactly one button is lit after each press, checked by gathering every lit name.
			Assert.Equal (new[] { buttons [i] }, System.Array.FindAll (buttons, button => Play.Shown (button + "Selected")));
			Assert.Same (viewObjects [i].GetComponent<VehicleViewConfig> (), Active<VehicleCameraController> ().viewConfig);
		}
	}

	[Fact]
	public void WaterScrollsWithTime()
	{
		Race (1);
		Play.Run ("wait 1");
		Material water = Host.Find ("Water").GetComponent<Renderer> ().material;
		float offset = water.GetTextureOffset ("_MainTex").y;
		Play.Run ("wait 1");
		// The water texture's vertical offset grows by 0.5 per second of play, compared to two
		// decimals.
		Assert.Equal (offset + 0.5f, water.GetTextureOffset ("_MainTex").y, 2);
	}
}
