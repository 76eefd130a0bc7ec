// The scenes that Unity would load from scene files, built in code by build index: 0 main menu,
// 1 level selection, 2 vehicle selection. Every field is filled as the inspector would.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Shared with the race scene, which sizes its level times and its vehicles by these constants.
	/// </summary>
	public const int LevelCount = 10;
	public const int VehicleCount = 3;

	/// <summary>
	/// The parent is set first and the local position is reset afterwards. Reparenting keeps the
	/// world position, so a new object at the origin placed under a parent at (20, 0, 0) would get
	/// a local position of (-20, 0, 0); the reset makes the child sit at its parent's position.
	/// Objects without a parent stay at the origin.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent) {
			go.transform.SetParent (parent.transform);
			go.transform.localPosition = new Vector3 ();
		}
		go.SetActive (active);
		return go;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	// Every scene has its sound manager, with a sound, a music, a brake and an engine source.
	static SoundManager Sound()
	{
		GameObject go = Make ("SoundManager");
		SoundManager soundManager = go.AddComponent<SoundManager> ();
		soundManager.SoundAudioSource = Make ("Sound", go).AddComponent<AudioSource> ();
		soundManager.MusicAudioSource = Make ("Music", go).AddComponent<AudioSource> ();
		soundManager.PressureBrakeAudioSource = Make ("PressureBrake", go).AddComponent<AudioSource> ();
		soundManager.TrainEngineAudioSource = Make ("TrainEngine", go).AddComponent<AudioSource> ();
		soundManager._AudioSources = new System.Collections.Generic.List<SoundConfig> {
			new SoundConfig { m_AudioSource = soundManager.SoundAudioSource, maxVolume = 1 },
			new SoundConfig { m_AudioSource = soundManager.PressureBrakeAudioSource, maxVolume = 0.8f },
			new SoundConfig { m_AudioSource = soundManager.TrainEngineAudioSource, maxVolume = 0.6f }
		};
		soundManager._MusicAudioSources = new[] { new SoundConfig { m_AudioSource = soundManager.MusicAudioSource, maxVolume = 0.5f } };
		// The clips are named so that the host's print command shows them by name.
		soundManager.AchievementSound = new AudioClip { name = "Achievement" };
		soundManager.LevelCompleteClip = new AudioClip { name = "LevelComplete" };
		soundManager.LevelFailClip = new AudioClip { name = "LevelFail" };
		soundManager.TimesUpClip = new AudioClip { name = "TimesUp" };
		soundManager.PressureBrakeClip = new AudioClip { name = "PressureBrake" };
		return soundManager;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make ("Main Camera");
		// The tag is what lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	public static void MainMenu()
	{
		// Of the scenes built here, only the main menu gets a SceneController.
		Make ("SceneController").AddComponent<SceneController> ();
		SoundManager soundManager = Sound ();
		GameObject canvas = Make ("Canvas");
		MainMenuController mainMenu = Make ("MainMenu", canvas).AddComponent<MainMenuController> ();
		// The cash label gets SetUICash on the same object.
		Label ("Cash", canvas).gameObject.AddComponent<SetUICash> ();
		mainMenu.SettingScreen = Make ("SettingScreen", canvas);
		mainMenu.ExitScreen = Make ("ExitScreen", canvas);
		mainMenu.RemoveAdsButton = Make ("RemoveAdsButton", canvas);
		mainMenu.RemoveAdsButton.AddComponent<Button> ();
		mainMenu.UnlockAllButton = Make ("UnlockAllButton", canvas);
		mainMenu.UnlockAllButton.AddComponent<Button> ();
		mainMenu.SteeringOptionsParent = Make ("SteeringOptions", mainMenu.SettingScreen);
		// The markers are made in the order Arrows, Wheel, Tilt, which is also their child order
		// under SteeringOptions.
		foreach (string option in new[] { "Arrows", "Wheel", "Tilt" }) {
			Make (option + "Selected", mainMenu.SteeringOptionsParent);
		}
		soundManager.SoundsSlider = Make ("SoundsSlider", mainMenu.SettingScreen);
		// The listeners drop the new value, since the SoundManager handlers take no argument.
		soundManager.SoundsSlider.AddComponent<Slider> ().onValueChanged.AddListener (value => soundManager.OnSoundValueChanged ());
		soundManager.MusicSlider = Make ("MusicSlider", mainMenu.SettingScreen);
		soundManager.MusicSlider.AddComponent<Slider> ().onValueChanged.AddListener (value => soundManager.OnMusicValueChanged ());
	}

	// Each level card: its selection marker, its button (with the best time), its lock and its
	// watch-video unlock, in that order.
	public static void LevelSelection()
	{
		Sound ();
		GameObject canvas = Make ("Canvas");
		LevelMenuController levelMenu = Make ("LevelMenu", canvas).AddComponent<LevelMenuController> ();
		levelMenu.Content = Make ("Content", canvas);
		// Indicator1 to Indicator10 are made under this transform, one per level card.
		levelMenu.LevelIndicatorSelected = Make ("LevelIndicators", canvas).transform;
		for (int i = 1; i <= LevelCount; i++) {
			GameObject card = Make ("Level" + i, levelMenu.Content);
			Make ("Selected", card);
			GameObject button = Make ("Button", card);
			button.AddComponent<Image> ();
			// Each card's best-time label sits at Button/LevelTime/Time.
			Label ("Time", Make ("LevelTime", button));
			Make ("Lock", card);
			Make ("WatchVideo", card);
			Make ("Indicator" + i, levelMenu.LevelIndicatorSelected.gameObject);
		}
		levelMenu.SelectLevelButton = Make ("PlayButton", canvas);
		levelMenu.VideoNotAvailableScreen = Make ("VideoNotAvailableScreen", canvas);
	}

	/// <summary>
	/// Each property bar is an Image with five children, Bar1 to Bar5. This matches the
	/// specification values below, which go up to 5.
	/// </summary>
	static Image Property(string name, GameObject parent)
	{
		Image property = Make (name, parent).AddComponent<Image> ();
		GameObject bars = Make ("Bars", property.gameObject);
		for (int i = 1; i <= 5; i++) {
			Make ("Bar" + i, bars);
		}
		return property;
	}

	public static void VehicleSelection()
	{
		Sound ();
		GameObject camera = MainCamera ();
		GameObject canvas = Make ("Canvas");
		VehicleMenuController vehicleMenu = Make ("VehicleMenu", canvas).AddComponent<VehicleMenuController> ();
		vehicleMenu.main_camera = camera;
		// The vehicle positions and the vehicles themselves are root objects in the world, not
		// children of the canvas.
		vehicleMenu.VehiclePositionParent = Make ("VehiclePositions").transform;
		vehicleMenu.IndicatorParent = Make ("Indicators", canvas).transform;
		vehicleMenu.Content = Make ("Content", canvas).transform;
		vehicleMenu.vehicleObjects = new VehicleInfo[VehicleCount];
		for (int i = 0; i < VehicleCount; i++) {
			// Vehicles are spaced 20 units apart on x. For example, vehicle 1 sits at (20, 0, 0)
			// and its position marker at (20, 3, -10).
			Make ("Position" + i, vehicleMenu.VehiclePositionParent.gameObject).transform.position = new Vector3 (20 * i, 3, -10);
			Make ("Selected", Make ("Indicator" + i, vehicleMenu.IndicatorParent.gameObject));
			Make ("VehicleImage" + i, vehicleMenu.Content.gameObject);
			GameObject vehicle = Make ("Vehicle" + i);
			vehicle.transform.position = new Vector3 (20 * i, 0, 0);
			Make ("Model", vehicle);
			vehicleMenu.vehicleObjects [i] = new VehicleInfo {
				vehicles3d = vehicle,
				WaypointEnterParent = Make ("EnterWaypoints", vehicle).transform,
				WaypointLeaveParent = Make ("LeaveWaypoints", vehicle).transform
			};
			// The waypoints are set through the world-position setter under their parents, so
			// vehicle 1's Enter1 gets a local position of (0, 0, 10). Each vehicle enters from z =
			// 10 to z = 0 and leaves from z = 0 to z = -10.
			Make ("Enter1", vehicleMenu.vehicleObjects [i].WaypointEnterParent.gameObject).transform.position = new Vector3 (20 * i, 0, 10);
			Make ("Enter2", vehicleMenu.vehicleObjects [i].WaypointEnterParent.gameObject).transform.position = new Vector3 (20 * i, 0, 0);
			Make ("Leave1", vehicleMenu.vehicleObjects [i].WaypointLeaveParent.gameObject).transform.position = new Vector3 (20 * i, 0, 0);
			Make ("Leave2", vehicleMenu.vehicleObjects [i].WaypointLeaveParent.gameObject).transform.position = new Vector3 (20 * i, 0, -10);
		}
		// These arrays are indexed by vehicle: prices of 0, 2000 and 5000, and slider positions of
		// 0, 20 and 40, which match the 20-unit spacing.
		vehicleMenu.set_vehicle_cash = new[] { 0, 2000, 5000 };
		vehicleMenu.slider_position = new[] { 0f, 20f, 40f };
		vehicleMenu.vehicle_specification = new[] {
			new VehicleSpecification { suspension = 2, braking = 2, acceleration = 2, power = 2 },
			new VehicleSpecification { suspension = 4, braking = 3, acceleration = 3, power = 3 },
			new VehicleSpecification { suspension = 5, braking = 5, acceleration = 4, power = 5 }
		};
		vehicleMenu.your_cash = Label ("YourCash", canvas);
		vehicleMenu.vehicle_cash = Label ("VehicleCash", canvas);
		vehicleMenu.unlockText = Label ("UnlockText", canvas);
		vehicleMenu.acceleration = Property ("Acceleration", canvas);
		vehicleMenu.power = Property ("Power", canvas);
		vehicleMenu.braking = Property ("Braking", canvas);
		vehicleMenu.suspension = Property ("Suspension", canvas);
		vehicleMenu.LockedPanel = Make ("LockedPanel", canvas);
		vehicleMenu.UnlockedPanel = Make ("UnlockedPanel", canvas);
		vehicleMenu.RewardedVideoPanel = Make ("RewardedVideoPanel", canvas);
		vehicleMenu.LockImage = Make ("LockImage", canvas);
		vehicleMenu.buyButton = Make ("BuyButton", canvas);
		vehicleMenu.NextLevelButton = Make ("PlayButton", canvas);
		vehicleMenu.NextLevelButton.AddComponent<Button> ();
		vehicleMenu.UnlockAllVehiclesButton = Make ("UnlockAllVehiclesButton", canvas);
		// Of these dialogs, only the unlock-previous panel and the buy confirmation start
		// inactive.
		vehicleMenu.unlock_previous_panel = Make ("UnlockPreviousPanel", canvas, false);
		vehicleMenu.VideoNotAvailableScreen = Make ("VideoNotAvailableScreen", canvas);
		vehicleMenu.NotEnoughCashScreen = Make ("NotEnoughCashScreen", canvas);
		vehicleMenu.SureYouWantToBuyDialog = Make ("SureYouWantToBuyDialog", canvas, false);
		vehicleMenu.Screens = new[] { vehicleMenu.unlock_previous_panel, vehicleMenu.VideoNotAvailableScreen, vehicleMenu.NotEnoughCashScreen, vehicleMenu.SureYouWantToBuyDialog };
	}
}
