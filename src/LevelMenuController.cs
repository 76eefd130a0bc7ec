/*
 * Builds the level-select strip from the children of Content and keeps each entry's lock,
 * highlight and best-time label in step with the unlock count stored in PlayerPrefs. Start reads
 * that count, prepares every entry and scrolls the strip, then LockView marks the selected entry.
 * The select and pointer handlers change selected and call LockView again. GetReward raises the
 * count by one and rebuilds the entries the same way Start does.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenuController : MonoBehaviour {

    public GameObject Content;

    public GameObject SelectLevelButton;

    [HideInInspector]
    public GameObject[] Levels;

    /// <summary>
    /// Neither index is assigned, so both are 0: child 0 of an entry is shown only on the selected
    /// one, and child 0 of its button holds the time label.
    /// </summary>
    int selected_index, levelTime_index;

    int levelsUnlocked;

    /// <summary>
    /// Child positions inside each level entry: 1 is the button whose Image is hidden while
    /// selected, 2 is shown while locked, and 3 only on the first locked entry.
    /// </summary>
    int button_index = 1,
        locks_index = 2,
        rewardedVideo_index = 3;

    int first = 1, selected = 1;

    public Transform LevelIndicatorSelected;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Start()
    {
        
        CloseVideoNotAvailableScreen();

        // A first run has no key, so only level 1 starts unlocked.
        if (!PlayerPrefs.HasKey("LevelsUnlocked"))
        {
            PlayerPrefs.SetInt("LevelsUnlocked", 1);
        }
       
        levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");


        first = levelsUnlocked;

        if (levelsUnlocked > 17)
        {
            first = 18;
        }

        selected = levelsUnlocked;


        // Levels follows Content's child order, so child i is level i + 1.
        Levels = new GameObject[Content.transform.childCount];

       


        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i] = Content.transform.GetChild(i).gameObject;
            Levels[i].transform.GetChild(selected_index).gameObject.SetActive(false);
            Levels[i].transform.GetChild(button_index).GetComponent<Image>().enabled = true;

            // The first levelsUnlocked entries are open: with 4 unlocked, indices 0 to 3 lose
            // their lock and 4 onward keep it.
            if (i <= levelsUnlocked - 1)
            {
                Levels[i].transform.GetChild(locks_index).gameObject.SetActive(false);
            }
            else
            {
                Levels[i].transform.GetChild(locks_index).gameObject.SetActive(true);

            }

            Levels[i].transform.GetChild(rewardedVideo_index).gameObject.SetActive(false);

            int stars = PlayerPrefs.GetInt("StarLevel" + (i + 1)) - 1;


            GameObject objLevelTime = Levels[i].transform.GetChild(button_index).GetChild(levelTime_index).gameObject;

            // A level never finished has no saved time and reads as 0, shown as "00 : 00".
            SetTime(objLevelTime.transform.GetChild(0).gameObject.GetComponent<Text>(), PlayerPrefs.GetInt("levelTimeValue" + (i + 1)));
        }

        // Each step is 400 units: selected level 3 shifts Content to x = -800.
        Content.transform.localPosition = new Vector3((selected - 1) * -400, Content.transform.localPosition.y, Content.transform.localPosition.z);

        LockView();



    }


    public void LockView()
    {
        first -= 1;



        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].transform.GetChild(rewardedVideo_index).gameObject.SetActive(false);

            // selected is 1-based, so level 3 is marked at index 2; LevelIndicatorSelected needs
            // at least as many children as there are levels.
            if (i == (selected - 1))
            {
                Levels[i].transform.GetChild(selected_index).gameObject.SetActive(true);
                Levels[i].transform.GetChild(button_index).GetComponent<Image>().enabled = false;
                LevelIndicatorSelected.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Levels[i].transform.GetChild(selected_index).gameObject.SetActive(false);
                Levels[i].transform.GetChild(button_index).GetComponent<Image>().enabled = true;
                LevelIndicatorSelected.GetChild(i).gameObject.SetActive(false);
            }



        }

        first += 1;

        // The chosen level is handed on even when it is locked; only the play button below is
        // withheld for it.
        SceneController.instance.currentLevel = selected;

        SelectLevelButton.SetActive(false);

        if (selected <= levelsUnlocked)
        {
            SelectLevelButton.SetActive(true);
        }

        // The entry at index levelsUnlocked is the first locked one and gets the video child
        // instead of its lock; once every level is open the check skips it.
        if (levelsUnlocked < Levels.Length)
        {

            Levels[levelsUnlocked].transform.GetChild(locks_index).gameObject.SetActive(false);
            Levels[levelsUnlocked].transform.GetChild(rewardedVideo_index).gameObject.SetActive(true);
        }



    }

    void Update()
    {


    }

    /// <summary>
    /// Pads minutes and seconds to two digits: 125 seconds gives "02 : 05".
    /// </summary>
    public void SetTime(Text timeText, int _time)
    {
        int _timeSeconds = _time % 60;
        int _timeMinutes = _time / 60;

        string _minutes;
        string _seconds;

        if (_timeMinutes <10)
        {
            _minutes = "0"+ _timeMinutes.ToString();
        }else
        {
            _minutes = _timeMinutes.ToString();
        }

        if (_timeSeconds < 10)
        {
            _seconds = "0" + _timeSeconds.ToString();
        }
        else
        {
            _seconds = _timeSeconds.ToString();
        }


        timeText.text = _minutes + " : " + _seconds;

    }

    public void SelectLevel(int levelNo)
    {

        selected = levelNo;

        LockView();

    }

    public void buttonPointerDown(int levelNo)
    {
        selected = levelNo;
        LockView();
    }
    public void buttonPointerUp(int levelNo)
    {
        selected = levelNo;
        LockView();
    }


    public void NextScene()
    {
        SceneController.instance.NextScene();
    }

    public void PreviousScene()
    {
        SceneController.instance.GotoMainMenu();
    }


    public void WatchVideo()
    {
        // Passes this GameObject and the names of the two handler methods at the end of this
        // class.
        ConsoliAds.Instance.ShowRewardedVideo(gameObject, "HeyzapAndroidOnRewardedVideoComplete", "HeyzapAndroidOnRewardedVideoFailedToShow");
    }



    public void GetReward()
    {


        // Raises the stored count by exactly one, never past the number of entries: with 4 of 10
        // open it becomes 5, with 10 of 10 it stays.
        if (PlayerPrefs.GetInt("LevelsUnlocked") < levelsUnlocked + 1 && levelsUnlocked < Levels.Length)
        {
            PlayerPrefs.SetInt("LevelsUnlocked", levelsUnlocked + 1);
        }

        levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");


        first = levelsUnlocked;

        if (levelsUnlocked > 17)
        {
            first = 18;
        }

        // The newly opened level becomes the selection; unlike Start, Content is not scrolled to
        // it.
        selected = levelsUnlocked;


        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].transform.GetChild(selected_index).gameObject.SetActive(false);
            Levels[i].transform.GetChild(button_index).GetComponent<Image>().enabled = true;

            if (i <= levelsUnlocked - 1)
            {
                Levels[i].transform.GetChild(locks_index).gameObject.SetActive(false);
            }
            else
            {
                Levels[i].transform.GetChild(locks_index).gameObject.SetActive(true);

            }

            Levels[i].transform.GetChild(rewardedVideo_index).gameObject.SetActive(false);

            int stars = PlayerPrefs.GetInt("StarLevel" + (i + 1)) - 1;


            GameObject objLevelTime = Levels[i].transform.GetChild(button_index).GetChild(levelTime_index).gameObject;

            SetTime(objLevelTime.transform.GetChild(0).gameObject.GetComponent<Text>(), PlayerPrefs.GetInt("levelTimeValue" + (i + 1)));
        }


        LockView();
    }


    public GameObject VideoNotAvailableScreen;
    public void NoRewardForUser()
    {
        VideoNotAvailableScreen.gameObject.SetActive(true);
    }
    public void CloseVideoNotAvailableScreen()
    {
        VideoNotAvailableScreen.gameObject.SetActive(false);
    }

    public void HeyzapAndroidOnRewardedVideoComplete()
    {
        GetReward();
    }

    public void HeyzapAndroidOnRewardedVideoFailedToShow()
    {
        NoRewardForUser();
    }


}
