/*
 * Runs the main menu: hides the settings and exit dialogs at start, highlights steering option 0,
 * and forwards buttons to scene changes, rating, more-games links and quitting. It also records an
 * open-world flag from the stored unlock count.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject SettingScreen;

    public GameObject ExitScreen;


    public GameObject RemoveAdsButton;
    public GameObject UnlockAllButton;

    public GameObject SteeringOptionsParent;

    private void Awake()
    {

    }

    private void Update()
    {
        // Checked every frame, so the button disappears as soon as the remove-ads flag turns true.
        if (PluginsInitialization.isRemoveAds && RemoveAdsButton.activeSelf)
        {
            RemoveAdsButton.SetActive(false);
        }

    }

    void Start()
    {
        SettingScreen.SetActive(false);

        ExitScreen.SetActive(false);

        SetSteeringMode(0);

        // The flag is written only when exactly 10 levels are unlocked, not at any other count.
        if (PlayerPrefs.GetInt("LevelsUnlocked") == 10)
        {
            PlayerPrefs.SetInt("hasOpenWorldMode", 1);
        }


    }

    public void Play()
    {
        SceneController.instance.NextScene();
    }

    /// <summary>
    /// true closes the settings screen and false opens it.
    /// </summary>
    public void Settings(bool shouldClose)
    {
        if (shouldClose)
        {
            SettingScreen.SetActive(false);
        }
        else
        {
            SettingScreen.SetActive(true);
        }

    }

    public void Exit()
    {
        ExitScreen.SetActive(true);

    }

    public void RateUs()
    {
        GameConstants.RateUs();

    }

    public void MoreAppsYes()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void DoExit()
    {
        Application.Quit();
    }

    public void DontExit()
    {
        ExitScreen.SetActive(false);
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



    public void SetSteeringMode(int _steeringMode)
    {
        HighlightSelectedSteeringOption(_steeringMode);
    }



    void HighlightSelectedSteeringOption(int steeringOptionValue)
    {
        for (int i = 0; i < SteeringOptionsParent.transform.childCount; i++)
        {
            // Only the child at the given index stays active; an index outside the children hides
            // all of them.
            if (i == steeringOptionValue)
            {
                SteeringOptionsParent.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                SteeringOptionsParent.transform.GetChild(i).gameObject.SetActive(false);
            }

        }

    }

}
