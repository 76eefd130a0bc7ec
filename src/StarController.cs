/*
 * Lowers a star rating from three as time passes, measured against the level's time limit. On
 * completion it stores the best rating and animates the earned stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarController : MonoBehaviour {

    public GameObject LevelCompleteStarUI;

    int StarCount = 3;
    int levelNumber;
    float levelBestTime;

    void Start()
    {

        // Zero-based: level 1 reads slot 0 of levelTime and saves under StarLevel1.
        levelNumber = SceneController.instance.currentLevel - 1;

        LevelCompleteStarUI.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        LevelCompleteStarUI.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        LevelCompleteStarUI.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);

        levelBestTime = GameController.instance.GetComponentInChildren<LevelsController>().levelTime[levelNumber];

    }


    void Update()
    {

        // With limit T and elapsed t, the rating drops to 2 at t ≥ 0.25T, to 1 at 0.5T and to 0 at
        // 0.75T; for T = 120 that is 30, 60 and 90 seconds. It never rises, and extra time granted
        // to Timer does not move these marks.
        if (((levelBestTime * 3f) * 0.25f) >= (levelBestTime - Time.timeSinceLevelLoad) && StarCount == 3)
        {
            StarCount = 2;
        }
        if (((levelBestTime * 2f) * 0.25f) >= (levelBestTime - Time.timeSinceLevelLoad) && StarCount == 2)
        {
            StarCount = 1;
        }
        if (((levelBestTime * 1f) * 0.25f) >= (levelBestTime - Time.timeSinceLevelLoad) && StarCount == 1)
        {
            StarCount = 0;
        }
    }


    /// <summary>
    /// Keeps the best count per level as stars + 1, which the level menu reads back minus one.
    /// </summary>
    public void SaveStars()
    {
        // Only a better result overwrites: a missing key reads 0, so the first finish always
        // saves, and 2 stars later stores 3 only when the stored value is below 3.
        if (PlayerPrefs.GetInt("StarLevel" + (levelNumber + 1)) < StarCount + 1)
        {
            PlayerPrefs.SetInt("StarLevel" + (levelNumber + 1), StarCount + 1);
        }

        if (GameController.instance.m_levelController.shouldShowLevelCompleteStars)
        {
            // Stars light in order, one per earned star, on children 0 to 2 of
            // LevelCompleteStarUI.
            if (StarCount >= 1)
            {
                PlayStar1();
            }
            if (StarCount >= 2)
            {
                PlayStar2();
            }
            if (StarCount >= 3)
            {
                PlayStar3();
            }
        }
    }

 

    void PlayStar1()
    {
        // Activated before Play so the Animator runs on an active object.
        LevelCompleteStarUI.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);

        Animator st = LevelCompleteStarUI.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>();
        st.Play("StarAnim");

    }

    void PlayStar2()
    {
        LevelCompleteStarUI.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        Animator st = LevelCompleteStarUI.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Animator>();
        st.Play("StarAnim");
    }

    void PlayStar3()
    {
        LevelCompleteStarUI.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
        Animator st = LevelCompleteStarUI.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Animator>();
        st.Play("StarAnim");
    }
}
