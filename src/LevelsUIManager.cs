/*
 * Drives the in-game UI: named dialog screens, pause and resume through Time.timeScale,
 * rewarded-video offers for extra time and for a restart, driving prompts and camera-view buttons.
 * LockScreens shows a screen and always runs PlayScreenSounds, which also pushes final distances
 * and, for end screens, the best time. Pause and PauseGameforVideo set pausePress and freeze time,
 * and Resume undoes both only when pausePress is set, so a reward that resumes play relies on an
 * earlier pause. Other scripts reach it through the static instance.
 */
using UnityEngine;

[System.Serializable]
public class DialogScreen
{
    public ScreenName _ScreenName;
    public GameObject ScreenObject;
}

public class LevelsUIManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, where the newest instance replaces any older one.
    /// </summary>
    public static LevelsUIManager instance = null;
    public GameObject[] Canvases;


    // UI components References
    public DialogScreen[] Screens;

    public bool isRateUsActive = false;

    public UnityEngine.UI.Slider speedSlider;
    public UnityEngine.UI.Slider turnSlider;
    public GameObject YourSpeedUI, opponentSpeedUI;

    public GameObject PlayerUI, OpenDoorButton, CloseDoorButton, TurnAheadUI, LeftTurnImage, RightTurnImage, MoveUpUI, MoveDownUI, CountDownUI;
    public GameObject GameOverText;
    private bool pausePress;

    public Timer _timerScript;

    public Transform playerNeedle, opponentNeedle;
    public GameObject Distance;
    public GameObject[] finalDistances;


    private bool shouldDestroyOnLoad = true;

    /// <summary>
    /// Runs whenever this object becomes active, including when EnableCanvases(true) switches it
    /// back on, so the turn, move and countdown prompts start hidden.
    /// </summary>
    void OnEnable()
    {
        HideTurnAheadUI();
        MoveUpUI.SetActive(false);
        MoveDownUI.SetActive(false);
        CountDownUI.SetActive(false);
    }

    void OnDisable()
    {
    }


    /// <summary>
    /// A later instance destroys the GameObject of the earlier one and takes over instance.
    /// </summary>
    public void MakeSingleton()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(instance.gameObject);
            instance = this;
        }
    }


    public void ShowTurnAheadUI(bool shouldTurnLeft)
    {
        TurnAheadUI.SetActive(true);
        if (shouldTurnLeft)
        {
            LeftTurnImage.SetActive(true);
            RightTurnImage.SetActive(false);
        }
        else
        {
            LeftTurnImage.SetActive(false);
            RightTurnImage.SetActive(true);
        }
    }
    public void HideTurnAheadUI()
    {
        TurnAheadUI.SetActive(false);
    }

    public void MakeSingleton(bool _shouldDestroyOnLoad)
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(instance.gameObject);
            instance = this;
        }


        // Goes through the property so that passing false also keeps this object across scene
        // loads.
        this.ShouldDestroyOnLoad = _shouldDestroyOnLoad;
    }

    public bool ShouldDestroyOnLoad
    {
        get { return shouldDestroyOnLoad; }
        // Only false has an effect on the object: it is then kept across scene loads, and setting
        // true afterwards does not undo that.
        set
        {
            shouldDestroyOnLoad = value;
            if (!shouldDestroyOnLoad)
            {
                Object.DontDestroyOnLoad(this.gameObject);
            }
        }
    }
    [HideInInspector]
    public bool isJointBroken;

    void Awake()
    {
        isJointBroken = false;
        MakeSingleton();
    }



    void Start()
    {

    }

    public void EnableCanvases(bool shouldEnable)
    {

        for (int i = 0; i < Canvases.Length; i++)
        {
            Canvases[i].SetActive(shouldEnable);
        }

        this.gameObject.SetActive(shouldEnable);


    }
    public void GetReward()
    {

        Debug.LogWarning("unity time get reward");
        GameController.instance.m_levelController._timerScript.TimesUp = false;
        // Grants 75 seconds from now: at 100 seconds since load LevelTime becomes 175, so the
        // countdown shows 75 again, and clearing TimesUp lets it fire once more.
        GameController.instance.m_levelController._timerScript.LevelTime = Time.timeSinceLevelLoad + 75f;

        // Resume acts only if PauseGameforVideo set pausePress when the offer was shown.
        Resume();
    }

    public void GetHealthReward()
    {
        GameController.instance.m_playerController.GetComponent<TrainInputController>().Reset();
        Restart2();
    }

    private void NoRewardForUser()
    {
        LockScreens(ScreenName.TimesUpScreen, true);
    }

    private void NoHealthRewardForUser()
    {
        LockScreens(ScreenName.GameOverScreen, true);
    }


    /// <summary>
    /// Returns the first screen with that name, or null when none is listed; the rewarded-screen
    /// checks dereference the result, so both completion screens must be in Screens.
    /// </summary>
    public GameObject getScreenObject(ScreenName _uiName)
    {

        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _uiName)
            {
                return Screens[i].ScreenObject;
            }
        }

        return null;
    }

    public void LockScreens(ScreenName _screenName, bool shouldHideOtherScreens)
    {

        // Every entry with the name is shown; with shouldHideOtherScreens every other entry is
        // hidden, so ScreenName.none hides them all if no entry uses it.
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _screenName)
            {

                Screens[i].ScreenObject.SetActive(true);
            }
            else
            {
                if (shouldHideOtherScreens)
                {
                    Screens[i].ScreenObject.SetActive(false);

                }
            }


        }
        PlayScreenSounds(_screenName);

    }

    public void PlayScreenSounds(ScreenName _screenName)
    {
        // Runs on every LockScreens call, including the none call inside Resume.
        GameController.instance.m_playerController.GetComponent<TrainInputController>().SetFinalDistances();

        // Only game over freezes time; the times-up and completion screens leave it running.
        if (_screenName == ScreenName.GameOverScreen)
        {
            Time.timeScale = 0;
            SoundManager.instance.SetLevelFailSound();
            _timerScript.ShowLevelCompleteTime();

        }
        if (_screenName == ScreenName.TimesUpScreen)
        {
            SoundManager.instance.SetLevelFailSound();
            _timerScript.ShowLevelCompleteTime();

        }
        if (_screenName == ScreenName.LevelCompleteScreen || _screenName == ScreenName.LastLevelCompleteScreen)
        {
            SoundManager.instance.SetLevelCompleteSound();
            _timerScript.ShowLevelCompleteTime();

        }

    }

    /// <summary>
    /// Hides without going through PlayScreenSounds, so no sound or time display follows.
    /// </summary>
    public void DeactiveScreen(ScreenName _screenName)
    {
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _screenName)
            {

                Screens[i].ScreenObject.SetActive(false);
            }
        }
    }

    public void GotoMainMenu()
    {
        Time.timeScale = 1;
        SceneController.instance.GotoMainMenu();
    }

    public void Restart()
    {
        Time.timeScale = 1;
        // Resets the static position before reloading, which Restart2 leaves as it is.
        TrainInputController.currentPosition = -1;
        SceneController.instance.ReloadScene();
    }

    public void Restart2()
    {
        Time.timeScale = 1;
        SceneController.instance.ReloadScene();
    }
    public void Resume()
    {
        // Does nothing unless Pause or PauseGameforVideo ran first; it then clears every screen
        // through ScreenName.none.
        if (pausePress)
        {
            pausePress = false;
            Time.timeScale = 1;
            LockScreens(ScreenName.none, true);
            SoundManager.instance.MuteSounds(false);
        }
    }
    public void GotoNextLevel()
    {
        // Advances the shared level number first, so it is already raised when PreviousScene runs.
        SceneController.instance.currentLevel++;
        SceneController.instance.PreviousScene();
    }

    public void Game1()
    {
        GameConstants.Game1();
    }

    public void Game2()
    {
        GameConstants.Game2();
    }

    public void Game3()
    {
        GameConstants.Game3();
    }

    public void RateUs()
    {
        GameConstants.RateUs();
    }

    public void RateUsLikeIt()
    {
        RateUsDismiss();
        RateUs();

    }

    public void RateUsDismiss()
    {
        DeactiveScreen(ScreenName.RateUsScreen);
        isRateUsActive = false;
    }


    public void PauseGameforVideo()
    {

        // A second call while paused does nothing; unlike Pause, no screen is shown.
        if (!pausePress)
        {
            SoundManager.instance.MuteSounds(true);
            pausePress = true;
            Time.timeScale = 0;
        }
    }


    public void Pause()
    {
        if (!pausePress)
        {
            SoundManager.instance.MuteSounds(true);
            pausePress = true;
            Time.timeScale = 0;
            LockScreens(ScreenName.PauseScreen, true);

        }

    }


    public void DismissRewardedVideoScreen()
    {
        // Resume hides every screen first, so the times-up screen is the only one left showing.
        Resume();
        LevelsUIManager.instance.LockScreens(ScreenName.TimesUpScreen, true);
    }

    public void DismissHealthRewardedVideoScreen()
    {
        Resume();
        LevelsUIManager.instance.LockScreens(ScreenName.GameOverScreen, true);
    }


    public void ShowTimeRewardedScreen()
    {

        // The offer is skipped when a completion screen is already up, so running out of time
        // after finishing does not cover it.
        if (getScreenObject(ScreenName.LevelCompleteScreen).activeInHierarchy == false && getScreenObject(ScreenName.LastLevelCompleteScreen).activeInHierarchy == false)
        {
            PauseGameforVideo();
            LockScreens(ScreenName.TimeRewardedVideoScreen, true);
        }
    }

    public void ShowHealthRewardedScreen()
    {
        if (getScreenObject(ScreenName.LevelCompleteScreen).activeInHierarchy == false && getScreenObject(ScreenName.LastLevelCompleteScreen).activeInHierarchy == false)
        {
            PauseGameforVideo();
            LockScreens(ScreenName.BulletRewardedVideoScreen, true);
        }
    }


    public void WatchVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo(gameObject, "GetReward", "NoRewardForUser");
    }
    public void WatchHealthVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo(gameObject, "GetHealthReward", "NoHealthRewardForUser");
    }


    public void ShowTimeRewardedVideoScreen()
    {

        // Waits half a second before the offer; Invoke counts scaled time, so it does not fire
        // while timeScale is 0.
        this.Invoke("ShowTimeRewardedScreen", 0.5f);
    }

    public void ShowHealthRewardedVideoScreen()
    {

        // No video is offered here: the flag is set and the game-over screen follows at once.
        isJointBroken = true;
        this.NoHealthRewardForUser();

    }



    [Space(10)]
    [Header("Camera Buttons")]
    public CameraAngles CameraButtonsSelected;

    public void RateUsScreen()
    {
        // Freezes time and layers the prompt over the current screens.
        Time.timeScale = 0;
        LockScreens(ScreenName.RateUsScreen, false);
    }

    public void SetGameOverText(string gameoverText)
    {

    }

    /// <summary>
    /// Clears every camera button highlight so each Set...Camera method can turn on just its own.
    /// </summary>
    public void ResetCameraButtons()
    {
        CameraButtonsSelected.LeftCamera.SetActive(false);
        CameraButtonsSelected.RightCamera.SetActive(false);
        CameraButtonsSelected.FrontCameraReverse.SetActive(false);
        CameraButtonsSelected.TopCamera.SetActive(false);
        CameraButtonsSelected.FrontCameraForward.SetActive(false);
        CameraButtonsSelected.BackCamera.SetActive(false);
    }


    GameObject currentVehicle
    {

        get
        {
            return GameController.instance.m_playerController.currentPlayer;
        }
    }


    VehicleCameraAngles m_VehicleCameraAngles
    {
        get
        {
            // Looked up on each access from the vehicle currently set in the player controller, so
            // switching vehicles needs no refresh.
            return currentVehicle.GetComponentInChildren<VehicleCameraAngles>();
        }
    }

    EVP.VehicleCameraController m_VehicleCameraController
    {
        // Requires a main camera carrying VehicleCameraController.
        get { return Camera.main.GetComponent<EVP.VehicleCameraController>();}
    }



    public void SetLeftCamera()
    {
        ResetCameraButtons();
        CameraButtonsSelected.LeftCamera.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.LeftCamera.GetComponent<EVP.VehicleViewConfig>());

    }

    public void SetRightCamera()
    {
        ResetCameraButtons();
        CameraButtonsSelected.RightCamera.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.RightCamera.GetComponent<EVP.VehicleViewConfig>());

    }

    public void SetFrontReverseCamera()
    {
        ResetCameraButtons();
        CameraButtonsSelected.FrontCameraReverse.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.FrontCameraReverse.GetComponent<EVP.VehicleViewConfig>());

    }

    public void SetTopCamera()
    {
        ResetCameraButtons();
        CameraButtonsSelected.TopCamera.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.TopCamera.GetComponent<EVP.VehicleViewConfig>());

    }

    public void SetFrontForwardCamera()
    {
        ResetCameraButtons();
        CameraButtonsSelected.FrontCameraForward.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.FrontCameraForward.GetComponent<EVP.VehicleViewConfig>());

    }

    public void SetBackCamera()
    {
        ResetCameraButtons();
        // This back view is also the one PlayerController applies when it activates a vehicle.
        CameraButtonsSelected.BackCamera.SetActive(true);
        m_VehicleCameraController.ConfigureCamera(m_VehicleCameraAngles.m_cameraAngles.BackCamera.GetComponent<EVP.VehicleViewConfig>());

    }





}
