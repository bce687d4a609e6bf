/*
 * One level-select button. It hides itself for level 8 and above, recomputes its lock from the
 * current episode's unlocked level each time it is shown, and starts loading its level when
 * unlocked.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour 
{
    public int LevelNo;
    public GameObject LockIcon;
    bool isUnlocked;
    public int Lap = 2;
    public int totalRacers = 1;
	// Use this for initialization
	void Start ()
    {
        if (8 <= LevelNo)
        {
            gameObject.SetActive(false);
        }
	}
	
    void OnEnable()
    {
        // Levels up to and including the stored value are open: with 3 stored, levels 0 to 3 can
        // be played.
        if (UserData.unlockedLevel[UserData.currentEpisode] >= LevelNo)
        {
            isUnlocked = true;
            LockIcon.SetActive(false);
        }
        else
        {
            isUnlocked = false;
            LockIcon.SetActive(true);
        }
    }
    public void PlayLevel()
    {
        SoundManager.Instance.PlayButtonPressSound();

        // A locked button only plays the click sound.
        if(isUnlocked)
        {
            UserData.currentLevel = LevelNo;
            AllMenus.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
            AllMenus.Instance.loading.SetActive(true);
            AllMenus.Instance.levelsmenu.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () 
    {
	
	}
}
