/*
 * Main-menu button handlers that navigate through AllMenus, quit, toggle sound or open the store
 * page; most of them play the click sound.
 */
using UnityEngine;

public class MainMenuListner : MonoBehaviour
{
    private MainMenuData mainMenuData;
    void Start()
    {
        // Cached here for Sound, so Sound must not run before Start.
        mainMenuData = GetComponent<MainMenuData>();
    }

    void Update()
    {

    }

    void OnEnable()
    {

    }

    public void Play()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.mainmenu, SingeltonBase<AllMenus>.Instance.vehiclemenu);
    }

    public void Exit()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void Sound()
    {
        // The sound setting is toggled before the background music restarts and the panel
        // refreshes, and the click plays last, after the change.
        SingeltonBase<SoundManager>.Instance.SetSound();
        SingeltonBase<SoundManager>.Instance.PlayMenuBackgroundSound();

        mainMenuData.SetData();
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }
    public void Settings()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        // Settings opens from the main menu here and from the pause menu in PauseMenuListener.
        SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.mainmenu, SingeltonBase<AllMenus>.Instance.settingmenu);

    }
    public void ShowLeaderBoard()
    {

    }

    public void RemoveAd()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }

    public void MoreGames()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        Application.OpenURL(string.Empty);
    }

    public void Rate()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        Application.OpenURL("market://details?id=com.example.app");
    }
}
