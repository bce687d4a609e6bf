/*
 * Tracks whether a level is in play and drives the end of a level. TimeUp and LevelComplete
 * schedule LevelFail or levelCompleted after a delay, and each outcome shows its panel, an
 * interstitial ad and an analytics event. isGamePlay lets only the first outcome through:
 * LevelComplete clears it at once, and LevelFail checks it again when its delayed call runs.
 * ReturnFromGame clears the menu history, shows the loading menu, loads an empty scene in a
 * coroutine and then opens the vehicle menu.
 */
using UnityEngine;
using System.Collections;

public class GameManager : SingeltonBase<GameManager> 
{
    int score;
    [HideInInspector]
    public bool isGameOver;
    [HideInInspector]
    public bool isGamePlay;
    public bool DeleteAll;
    [HideInInspector]
    public Level currentLevel;
    [HideInInspector]
    public GameObject map;

    void Awake()
    {
        // All stored preferences are wiped before loading, so LoadPlayerData reads nothing saved
        // earlier.
        if(DeleteAll)
        {
            PlayerPrefs.DeleteAll();
        }
        UserData.Instance.LoadPlayerData();
    }

    void Update () 
    {
    }

    public void ReturnFromGame()
    {
        isGamePlay = false;
        AdsManager.Instance.SetMenuBanner();
        AllMenus.Instance.isReturnFromGamePlay = true;
        AllMenus.Instance.BackFromGamePlay();
       
        // The coroutine is started by name, so renaming LoadMenus breaks this call without a
        // compile error.
        StartCoroutine("LoadMenus");

        Destroy(map);
    }
    public void TimeUp(float t)
    {
        if(!isGamePlay)
        {
            return;
        }
        SoundManager.Instance.PlayLevelFailSound();
        // LevelFail re-checks isGamePlay when it runs, so a level completed during this delay is
        // not also failed.
        Invoke("LevelFail", t);
    }
    public void LevelFail()
    {
        if(!isGamePlay)
        {
            return;
        }
        isGamePlay = false;
        AllMenus.Instance.HideMenus();
        AllMenus.Instance.levelfail.SetActive(true);
        GameManager.Instance.ShowInterstitial(1);
        GoogleEvents.Instance.LevelFailEvent();


    }

    public void LevelComplete(float t)
    {
        if(!isGamePlay)
        {
            return;
        }
        isGamePlay = false;
        Invoke("levelCompleted", t);
    }

    void levelCompleted()
    {
        SoundManager.Instance.PlayLevelCompleteSound();
        AllMenus.Instance.HideMenus();
        AllMenus.Instance.levelcomplete.SetActive(true);
        // Only beating the highest unlocked level unlocks the next one; replaying an earlier level
        // changes nothing.
        if(UserData.currentLevel == UserData.unlockedLevel[UserData.currentEpisode])
        {
            UserData.unlockedLevel[UserData.currentEpisode]++;
        }
        // Only episode 1 can be unlocked here. Finishing level 7 of episode 0 raises
        // unlockedLevel[0] to 8, which sets unlockedEpisodes[1].
        if(UserData.unlockedLevel[UserData.currentEpisode] >= 8 && UserData.currentEpisode + 1 < 2)
        {
            UserData.unlockedEpisodes[UserData.currentEpisode + 1] = true;
        }
        UserData.Instance.SaveData();
        GameManager.Instance.ShowInterstitial(1);
        GoogleEvents.Instance.LevelCompleteEvent();
    }
    public void RateUs()
    {
        // With showRateAfter 3, the popup can show when the count reaches 3, 6, and so on.
        if(!UserData.isRated && UserData.countForRate % GameConstants.showRateAfter == 0)
        {
            AllMenus.Instance.RatePopup.SetActive(true);
        }
    }
    public void AddPurchasedCoins(int coins)
    {
        UserData.totalCoins += coins;
        UserData.Instance.SaveData();
    }
   
    void CalculateTime()
    {

    }

    IEnumerator PostScreenshot()
    {
        // ReadPixels needs the frame to be fully rendered, hence the wait.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
    }
    AsyncOperation async;
    IEnumerator LoadMenus()
    {
        async = Application.LoadLevelAsync("EmptyScene");
         yield return async;
        AllMenus.Instance.loadingmenu.SetActive(false);
        // The main menu is pushed while the vehicle menu is shown, so Back from there returns to
        // the main menu.
        AllMenus.Instance.ShowMenu(AllMenus.Instance.mainmenu, AllMenus.Instance.vehiclemenu);
    }
    public void ShowInterstitial(int i)
    {
        AdsManager.Instance.ShowInterstitial(i);
    }
}
