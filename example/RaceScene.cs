// The race scene (build index 3), built in code as Unity would load it from its scene file.
using EVP;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.Curvy.Examples;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The race scene's opponent count, alongside LevelCount and VehicleCount from the other part
	/// of Scenes.
	/// </summary>
	public const int OpponentCount = 2;

	// A vehicle's camera view.
	static GameObject View(string name, GameObject parent)
	{
		// Each view carries a VehicleViewConfig; Race makes six of them under every vehicle.
		GameObject view = Make (name, parent);
		view.AddComponent<VehicleViewConfig> ();
		return view;
	}

	public static void Race()
	{
		Sound ();
		// The camera controller goes on the main camera, which is tagged so that Camera.main finds
		// it; GameController receives this controller below.
		VehicleCameraController cameraController = MainCamera ().AddComponent<VehicleCameraController> ();

		// The UI: a HUD canvas with the timer, the prompts and the camera buttons, and the screens.
		GameObject ui = Make ("LevelsUIManager");
		LevelsUIManager uiManager = ui.AddComponent<LevelsUIManager> ();
		GameObject hud = Make ("HUD", ui);
		GameObject screensCanvas = Make ("Screens", ui);
		uiManager.Canvases = new[] { hud, screensCanvas };
		Timer timer = Make ("Timer", hud).AddComponent<Timer> ();
		Label ("TimeText", timer.gameObject);
		uiManager._timerScript = timer;
		uiManager.MoveUpUI = Make ("MoveUpUI", hud);
		uiManager.MoveDownUI = Make ("MoveDownUI", hud);
		uiManager.CountDownUI = Make ("CountDownUI", hud);
		uiManager.TurnAheadUI = Make ("TurnAheadUI", hud);
		uiManager.LeftTurnImage = Make ("LeftTurnImage", uiManager.TurnAheadUI);
		uiManager.RightTurnImage = Make ("RightTurnImage", uiManager.TurnAheadUI);
		GameObject cameraButtons = Make ("CameraButtons", hud);
		// Each "Selected" marker is a child of its button, and the same six slots reappear as the
		// camera views under every vehicle.
		uiManager.CameraButtonsSelected = new CameraAngles {
			LeftCamera = Make ("LeftSelected", Make ("LeftButton", cameraButtons)),
			RightCamera = Make ("RightSelected", Make ("RightButton", cameraButtons)),
			FrontCameraReverse = Make ("FrontReverseSelected", Make ("FrontReverseButton", cameraButtons)),
			TopCamera = Make ("TopSelected", Make ("TopButton", cameraButtons)),
			FrontCameraForward = Make ("FrontForwardSelected", Make ("FrontForwardButton", cameraButtons)),
			BackCamera = Make ("BackSelected", Make ("BackButton", cameraButtons))
		};
		var screens = new System.Collections.Generic.List<DialogScreen> ();
		var bestTimes = new System.Collections.Generic.List<GameObject> ();
		var distances = new System.Collections.Generic.List<GameObject> ();
		GameObject stars = null;
		// One screen is made per ScreenName value except none; all start inactive, so no screen
		// shows until the game turns one on.
		foreach (ScreenName screenName in System.Enum.GetValues (typeof(ScreenName))) {
			if (screenName == ScreenName.none) {
				continue;
			}
			GameObject screen = Make (screenName.ToString (), screensCanvas, false);
			screens.Add (new DialogScreen { _ScreenName = screenName, ScreenObject = screen });
			// Only the level-complete screen gets stars: three children Star1 to Star3, each with
			// an inner "Star" object carrying an Animator. Their parent is handed to
			// StarController at the end of Race.
			if (screenName == ScreenName.LevelCompleteScreen) {
				stars = Make ("Stars", screen);
				for (int i = 1; i <= 3; i++) {
					Make ("Star", Make ("Star" + i, stars)).AddComponent<Animator> ();
				}
			}
			// The four end screens each get a BestTime and a Distance label. Both lists fill in
			// enum order, so index i in finalDistances and in LevelCompletelevelTime refers to the
			// same screen.
			if (screenName == ScreenName.LevelCompleteScreen || screenName == ScreenName.LastLevelCompleteScreen || screenName == ScreenName.GameOverScreen || screenName == ScreenName.TimesUpScreen) {
				bestTimes.Add (Label ("BestTime", screen).gameObject);
				distances.Add (Label ("Distance", screen).gameObject);
			}
		}
		uiManager.Screens = screens.ToArray ();
		uiManager.finalDistances = distances.ToArray ();
		timer.LevelCompletelevelTime = bestTimes.ToArray ();

		GameObject game = Make ("GameController");
		GameController gameController = game.AddComponent<GameController> ();
		gameController.m_VehicleCameraController = cameraController;

		// The player's vehicles, each with its six camera views and its trigger zone.
		GameObject players = Make ("Players", game);
		gameController.m_playerController = players.AddComponent<PlayerController> ();
		players.AddComponent<TrainInputController> ();
		// The vehicles get faster with their index: 12, 14 and 16 for indexes 0, 1 and 2. The
		// spline speed is set to match maxSpeed.
		for (int i = 0; i < VehicleCount; i++) {
			GameObject vehicle = Make ("Vehicle" + i, players);
			vehicle.AddComponent<SplineController> ().Speed = 12 + 2 * i;
			VehicleController vehicleController = vehicle.AddComponent<VehicleController> ();
			vehicleController.maxSpeed = 12 + 2 * i;
			vehicleController.BodyAnim = Make ("Body", vehicle).AddComponent<Animation> ();
			vehicleController.StickAnim = Make ("Stick", vehicle).AddComponent<Animation> ();
			vehicle.AddComponent<CrashController> ();
			GameObject views = Make ("Cameras", vehicle);
			views.AddComponent<VehicleCameraAngles> ().m_cameraAngles = new CameraAngles {
				LeftCamera = View ("LeftCamera", views),
				RightCamera = View ("RightCamera", views),
				FrontCameraReverse = View ("FrontCameraReverse", views),
				TopCamera = View ("TopCamera", views),
				FrontCameraForward = View ("FrontCameraForward", views),
				BackCamera = View ("BackCamera", views)
			};
			GameObject triggerZone = Make ("TriggerZone", vehicle);
			// The trigger zone gets a Collider and a TriggerController; the host's enter and exit
			// commands send their trigger messages to a TriggerController's object.
			triggerZone.AddComponent<Collider> ();
			triggerZone.AddComponent<TriggerController> ();
		}

		GameObject opponents = Make ("Opponents", game);
		gameController.m_opponentController = opponents.AddComponent<OpponentsController> ();
		opponents.AddComponent<OpponentsAI> ();
		for (int i = 0; i < OpponentCount; i++) {
			GameObject opponent = Make ("Opponent" + i, opponents);
			// All opponents start at (5, 0, 0). Their top speeds are 10 and 12 for indexes 0 and
			// 1.
			opponent.transform.position = new Vector3 (5, 0, 0);
			opponent.AddComponent<SplineController> ();
			opponent.AddComponent<MotorController> ().MaxSpeed = 10 + 2 * i;
		}

		GameObject chains = Make ("Chains", game);
		gameController.m_ChainLocking = chains.AddComponent<LockChains> ();
		// Three links, Link1 to Link3, each with a Rigidbody, sit under the object that holds
		// LockChains.
		for (int i = 1; i <= 3; i++) {
			Make ("Link" + i, chains).AddComponent<Rigidbody> ();
		}

		// Ten levels, each placing the racers by its PlayerConfig and holding its tasks.
		GameObject levels = Make ("Levels", game);
		LevelsController levelsController = levels.AddComponent<LevelsController> ();
		levelsController.m_level = new Level ();
		levelsController._timerScript = timer;
		// Time limits grow by 10 seconds per level: the first level gets 60, the tenth gets 150.
		levelsController.levelTime = new float[LevelCount];
		for (int i = 0; i < LevelCount; i++) {
			levelsController.levelTime [i] = 60 + 10 * i;
			// Levels are named from one (Level1 to Level10) while their arrays count from zero,
			// and every level starts inactive.
			GameObject level = Make ("Level" + (i + 1), levels, false);
			PlayerConfig playerConfig = level.AddComponent<PlayerConfig> ();
			// Racers are placed 100 units apart per level, with the gyro 10 ahead of the train.
			// For example, Level3 (i = 2) gets 200 and 210.
			playerConfig.trainPosition = 100 * i;
			playerConfig.gyroPosition = 100 * i + 10;
			// Only Level2 (i = 1) holds two driving tasks; every other level holds one.
			foreach (string task in i == 1 ? new[] { "DrivingTask1", "DrivingTask2" } : new[] { "DrivingTask" }) {
				Make (task, level).AddComponent<DrivingTaskController> ();
			}
		}

		Make ("StarController", game).AddComponent<StarController> ().LevelCompleteStarUI = stars;

		// The water object gets a Renderer, whose material holds texture offsets, alongside its
		// WaterMovement.
		GameObject water = Make ("Water");
		water.AddComponent<Renderer> ();
		water.AddComponent<WaterMovement> ();
	}
}
