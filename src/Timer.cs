/*
 * Shows the remaining level time, raises the extra-time offer once when it runs out, and saves and
 * displays each level's best completion time in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{


    int _timeMinutes = 0;
    int _timeSeconds = 0;
    public GameObject[] LevelCompletelevelTime;
    [HideInInspector]
    public bool TimesUp = false;
    [HideInInspector]
    public float LevelTime = 100;
    void Start()
    {
        // The limit comes from levelTime at level - 1; LevelsUIManager.GetReward later moves it to
        // grant more time.
        LevelTime = GameController.instance.m_levelController.levelTime[SceneController.instance.currentLevel - 1];
    }

    void Update()
    {

    }
    void OnGUI()
    {
        // Time.timeSinceLevelLoad is scaled, so the countdown stops while the game is paused.
        int displayTime = (int)(LevelTime - Time.timeSinceLevelLoad);
        SetTime(this.transform.GetChild(0).gameObject.GetComponent<Text>(), displayTime);
        // TimesUp keeps the offer to one call until GetReward clears it.
        if (displayTime <= 0 && !TimesUp)
        {
            TimesUp = true;
            LevelsUIManager.instance.ShowTimeRewardedVideoScreen();
        }
    }

    public void SetLevelCompleteTime()
    {

        Debug.Log("WHY YOU DOING THIS");
        int time = (int)Time.timeSinceLevelLoad;
        // Saves the whole seconds when faster than the stored time, or when no time or 0 is
        // stored.
        if (PlayerPrefs.GetInt("levelTimeValue" + SceneController.instance.currentLevel.ToString()) > time || !PlayerPrefs.HasKey("levelTimeValue" + SceneController.instance.currentLevel.ToString()) || PlayerPrefs.GetInt("levelTimeValue" + SceneController.instance.currentLevel.ToString()) == 0)
        {
            PlayerPrefs.SetInt("levelTimeValue" + SceneController.instance.currentLevel.ToString(), time);
        }
        ShowLevelCompleteTime();

    }

    public void ShowLevelCompleteTime()
    {
        Debug.Log("WHY YOU DOING THIS");
        int time = (int)Time.timeSinceLevelLoad;

        for (int i = 0; i < LevelCompletelevelTime.Length; i++)
        {
            Debug.Log("WISHSUSISHS");
            // Every slot shows the stored best time, not the time of this run.
            SetTime(LevelCompletelevelTime[i].GetComponentInChildren<Text>(), PlayerPrefs.GetInt("levelTimeValue" + SceneController.instance.currentLevel.ToString()));

        }

    }


    public void SetTime(Text timeText, int _time)
    {
        _timeSeconds = _time % 60;
        _timeMinutes = _time / 60;
        // No zero padding here: 65 seconds shows as "1:5".
        timeText.text = _timeMinutes + ":" + _timeSeconds;
    }
}
