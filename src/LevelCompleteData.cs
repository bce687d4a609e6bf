/*
 * Fills the level-complete panel when it is enabled. It counts the completion toward the rate
 * prompt, clears result rows from index 10 on, rates the run in stars from the remaining time,
 * unlocks what comes next and pays out coins. The next button and the rate check appear after two
 * seconds. Star and unlock state is written through the level and mode objects held by the levels
 * and modes menus, and coins go through Utility and UserData.
 */
using UnityEngine;

public class LevelCompleteData : MonoBehaviour 
{
    public CarResult[] Results;
    public GameObject nextBtn;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;


    public UILabel ParticipationLabel;
    public UILabel TimeBonusLabel;
    public UILabel RaceRewardLabel;
    public UILabel TotalLabel;
    public UILabel PlayerResultLabel;
    public UILabel TotalTimeLabel;
    public UILabel RaceTypeResultText;
    public UILabel RaceTypeResultLabel;
	// Use this for initialization
	void Start ()
    {
	
	}
    void OnEnable()
    {
        // RateUs tests this counter, so it must be raised before the delayed ShowRateUs runs.
        UserData.countForRate++;
        nextBtn.SetActive(false);
        int start = 10;
        int length = Results.Length;

        for(int i = start; i < length; i++)
        {
            Results[i].SetEmpty();
        }
        Invoke("EnableNextBtn",2);
        SaveResults();

        Invoke("ShowRateUs", 2);
    }
    void ShowRateUs()
    {
        GameManager.Instance.RateUs();
      
    }
    void OnDisable()
    {
        for (int i = 0; i < Results.Length; i++)
        {
            Results[i].IsSetData = false;
        }
    }
    // Update is called once per frame
    void Update () 
    {
	
	}
    void EnableNextBtn()
    {
        nextBtn.SetActive(true);
    }

    void SaveResults()
    {
        int star = 0;

        Levels l = AllMenus.Instance.levelsmenu.GetComponent<LevelSelectionListener>().LevelsContainers[UserData.currentMode];
        Level level = l.LevelsButtons[UserData.currentLevel];
        int bestStars = level.CollectedStars;
        // star holds a band code rather than a count: more than half the time left is band 1 and
        // earns 3 stars. With timeForLevel 90, 50 seconds left gives 3 stars, 35 gives 2, and 20
        // gives 1.
        if (UserData.remainingTimeForLevel > (level.timeForLevel / 2))
        {
            star = 1;
        }
        else if (UserData.remainingTimeForLevel > (level.timeForLevel / 3))
        {
            star = 2;
        }
        else
        {
            star = 3;
        }

        if (star == 1)
        {
            level.CollectedStars =  3;
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
        else if (star == 2)
        {
            level.CollectedStars =  2;
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }
        else if (star == 3)
        {
            level.CollectedStars = 1;
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }
        else
        {
            level.CollectedStars = 0;
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
        }
        // The stars shown are this run's; the level keeps its best.
        level.CollectedStars = Mathf.Max(level.CollectedStars, bestStars);
        level.Save();
        Utility.UpdateCollectedStars();

        // Unlocks the next level in this mode. After the last level it unlocks the next mode and
        // that mode's first level instead, where they exist.
        if(UserData.currentLevel + 1 < l.LevelsButtons.Length)
        {
            l.LevelsButtons[UserData.currentLevel + 1].IsLocked = false;
            l.LevelsButtons[UserData.currentLevel + 1].Save();
        }
        else
        {
            ModeSelectionListener m = AllMenus.Instance.modesmenu.GetComponent<ModeSelectionListener>();
            if(UserData.currentMode + 1 < m.modes.Length)
            {
                m.modes[UserData.currentMode + 1].IsLocked = false;
                m.modes[UserData.currentMode + 1].Save();
            }
            LevelSelectionListener lsl = AllMenus.Instance.levelsmenu.GetComponent<LevelSelectionListener>();
            if(UserData.currentMode +  1 < lsl.LevelsContainers.Length)
            {
                lsl.LevelsContainers[UserData.currentMode + 1].LevelsButtons[0].IsLocked = false;
                lsl.LevelsContainers[UserData.currentMode + 1].LevelsButtons[0].Save();
            }
        }

        int total = 0;
        int participation = GameConstants.ParticipationMultiplier;
        // Remaining time is truncated before multiplying, so with a multiplier of 2, 30.7 seconds
        // gives 60.
        int timeBonus = GameConstants.TimeBonusMultiplier * (int)UserData.remainingTimeForLevel;
        int raceReuward = GameConstants.RaceRewardMultiplier * GameManager.Instance.currentLevel.totalAnimals;
        ParticipationLabel.text = participation + "";
        TimeBonusLabel.text = timeBonus + "";
        RaceRewardLabel.text = raceReuward + "";
        // The same total is shown on the panel, added to the coins and then saved.
        total = participation + timeBonus + raceReuward;
        TotalLabel.text = total + "";
        Utility.AddCoins(total);
        UserData.Instance.SavePlayerData();
    }
}
