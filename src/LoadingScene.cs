/*
 * Shows a loading screen with the chosen level's details while a scene loads in the background.
 * Either Load method sets the target scene and starts LoadALevel. Update polls the async progress
 * into the bar and, once the bar reads 1, schedules SceneLoaded two seconds later, which swaps the
 * loading label for touch-to-start. DisableLoading then starts the game only if touch-to-start is
 * showing. Enabling the panel pauses sound and disabling it resumes sound.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour
{
    public UILabel modeNameLabel;
    public UILabel levelNameLabel;
    public UILabel descLabel;
    public UILabel threeStarLabel;
    public UILabel twoStarLabel;
    public UILabel oneStarLabel;

    public GameObject LoadingLabel;
    public GameObject TouchToStartLabel;

    public UISlider progressBar; // Display progress bar
    private AsyncOperation async = null; // This will allow to change scene in background
    /// <summary>
    /// Guards Update so that SceneLoaded is scheduled once per load; each Load method resets it.
    /// </summary>
    private bool isLoaded = false; //Ensure load scene functions is not repeated at a time
    private string levelName;
    void OnEnable()
    {
        TouchToStartLabel.SetActive(false);
        LoadingLabel.SetActive(true);
        SingeltonBase<SoundManager>.Instance.PauseSound();
        SetData(); 	// Set HUD and other data  based on current level and Episode
    }
    void OnDisable()
    {
        SingeltonBase<SoundManager>.Instance.ResumeSound();

    }

    public void LoadMenuScene()
    {
        // Activating first runs OnEnable, so the labels and the sound pause are set before the
        // menus are hidden.
        gameObject.SetActive(true);
        progressBar.value = 0;
        SingeltonBase<AllMenus>.Instance.HideMenus();
        levelName = GameConstants.menusScene;
        isLoaded = false;
        StartCoroutine("LoadALevel");
    }

    public void LoadGamePlayScene()
    {
        progressBar.value = 0;
        // The scene name comes from the current episode, so UserData.currentEpisode must be a
        // valid index into GameConstants.scenes.
        levelName = GameConstants.scenes[UserData.currentEpisode];
        isLoaded = false;
        gameObject.SetActive(true);
        StartCoroutine("LoadALevel");	// Lode New Level in Background
    }

    IEnumerator LoadALevel()
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;
       
    }

    void Update()
    {
        if (async != null && !isLoaded)
        {
            progressBar.value = async.progress;          // Display Progress Bar
            if (progressBar.value >= 1.0f)
            {        /// Scene Loaded 
                isLoaded = true;
                Invoke("SceneLoaded", 2f);
            }
        }
    }

    void SceneLoaded()
    {
        SingeltonBase<GameManager>.Instance.ShowInterstitial(3);
        StopCoroutine("LoadALevel");
        TouchToStartLabel.SetActive(true);
        LoadingLabel.SetActive(false);
    }

    public void SetData()
    {
     
        // The level is looked up by current mode and level index, and is also handed to
        // GameManager as its current level.
        Level currentLevel = SingeltonBase<AllMenus>.Instance.levelsmenu.GetComponent<LevelSelectionListener>().LevelsContainers[UserData.currentMode].LevelsButtons[UserData.currentLevel];
        SingeltonBase<GameManager>.Instance.currentLevel = currentLevel;
        modeNameLabel.text = SingeltonBase<AllMenus>.Instance.modesmenu.GetComponent<ModeSelectionListener>().modes[UserData.currentMode].Name;
        levelNameLabel.text = currentLevel.Name;
        descLabel.text = currentLevel.MissionStatement;
        threeStarLabel.text = currentLevel.ThreeStarsCriteria;
        twoStarLabel.text = currentLevel.TwoStarsCriteria;
        oneStarLabel.text = currentLevel.OneStarCriteria;
    }
    public void DisableLoading()
    {
        // Touch-to-start is only shown by SceneLoaded, so taps before the scene finishes loading
        // are ignored.
        if (TouchToStartLabel.activeSelf)
        {
            FindObjectOfType<GameStartManager>().initGame();
            gameObject.SetActive( false);
        }
    }
}
