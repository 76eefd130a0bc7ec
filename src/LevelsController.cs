/*
 * Runs the chosen level as a chain of tasks. Start activates the matching child level, and
 * SetTasks turns that level's children into a Task list with their objects hidden. Each ChangeTask
 * call hides the finished task and shows the next one. At the end marker, ChangeTask unlocks the
 * next level, picks the completion screen and saves stars and best time.
 */
using UnityEngine;

public class LevelsController : MonoBehaviour {


    [HideInInspector]
    public Level m_level;

    /// <summary>
    /// Replaced in Start by the scene controller's value; levels are 1-based.
    /// </summary>
    [HideInInspector]
    public int currentLevel = 2;

    int totalLevels
    {
        get
        {
            return transform.childCount;
        }
    }


    void Start(){
        PlayerPrefs.SetInt("ShouldShowAd", 1);
        currentLevel = SceneController.instance.currentLevel;
        ActivateLevel();

    }


    void ActivateLevel() {


        for (int i = 0; i < transform.childCount; i++)
        {

            // Only child currentLevel - 1 stays active, so level 1 is child 0; its tasks are read
            // before it is switched on.
            if (i == currentLevel - 1)
            {
                SetTasks(transform.GetChild(i).gameObject);
                transform.GetChild(i).gameObject.SetActive(true);
            }
            else {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        ChangeTask();
    }

    public void SetTasks(GameObject currentLevelObject) {

        // One extra slot holds a trailing Task.areAllTasks after the real tasks.
        m_level.m_Tasks = new Task[currentLevelObject.transform.childCount + 1];
        m_level.m_TaskObjects = new GameObject[currentLevelObject.transform.childCount + 1];

        for (int i = 0; i < currentLevelObject.transform.childCount; i++)
        {
            m_level.m_TaskObjects[i] =  currentLevelObject.transform.GetChild(i).gameObject;

            // Task names are tried in enum order and the first one contained in the GameObject
            // name wins; a child matching none keeps the default Task value and stays active.
            for (int j = 0; j < System.Enum.GetValues(typeof(Task)).Length; j++)
            {
                if(m_level.m_TaskObjects[i].name.Contains(System.Enum.GetValues(typeof(Task)).GetValue(j).ToString())){
                    m_level.m_Tasks[i] =  (Task)System.Enum.GetValues(typeof(Task)).GetValue(j);
                    m_level.m_TaskObjects[i].SetActive(false);
                    break;
                }
            }

         
        }

        // Sentinel entry marking the end of the task list, which Level reads as areAllTasksComplete.
        m_level.m_Tasks[currentLevelObject.transform.childCount] = Task.areAllTasks;
    }


    [HideInInspector]
    public bool shouldShowLevelCompleteStars;

    public void ChangeTask() {


        LevelsUIManager.instance.EnableCanvases(true);

        // A currentTaskNo of -1 means no task has been shown yet, so nothing is hidden and no
        // sound plays.
        if (m_level.currentTaskNo != -1 && !m_level.isACharacter)
        {
            SoundManager.instance.SetAchievementSound();
            m_level.m_TaskObjects[m_level.currentTaskNo].SetActive(false);

        }

        m_level.currentTaskNo++;


        if (!m_level.isACharacter)
        {
            if (!m_level.areAllTasksComplete)
            {
                m_level.m_TaskObjects[m_level.currentTaskNo].SetActive(true);

            }
            else
            {

                // Unlocks the following level only if it is not already open and this is not the
                // last child: finishing level 4 of 10 stores 5.
                if (PlayerPrefs.GetInt("LevelsUnlocked") < currentLevel + 1 && currentLevel < transform.childCount)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", currentLevel + 1);
                }

                RateUs();

                // The last level's screen hides all others; the regular one is layered over
                // whatever is showing.
                if (currentLevel == totalLevels)
                {
                    LevelsUIManager.instance.LockScreens(ScreenName.LastLevelCompleteScreen, true);

                }
                else
                {
                    LevelsUIManager.instance.LockScreens(ScreenName.LevelCompleteScreen, false);
                }

                // Set before SaveStars, which reads it to decide whether to animate the stars.
                shouldShowLevelCompleteStars = currentLevel != totalLevels;

                GameController.instance.GetComponentInChildren<StarController>().SaveStars();
                _timerScript.SetLevelCompleteTime();


            }
        }
        else
        {
            // A character marker shows nothing, so this moves straight on to the next task.
            ChangeTask();

        }

    }

    /// <summary>
    /// Time limit per level in seconds, indexed by level - 1 and read by Timer and StarController.
    /// </summary>
    public float[] levelTime;

    public Timer _timerScript;

    public void RateUs() {
        // Level 3 always asks for a rating; level 7 asks only while no RateUs key is stored.
        if (this.currentLevel == 3 || (this.currentLevel == 7 && !PlayerPrefs.HasKey("RateUs")))
        {
            LevelsUIManager.instance.LockScreens(ScreenName.RateUsScreen, false);
        }

    }
}
