/*
 * Pause-panel buttons. Enabling the panel freezes time, and each exit path sets Time.timeScale
 * back to 1, while Options opens settings over the pause menu without changing it.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour
{
    private PauseMenuData pauseMenuData;
    // Use this for initialization
    void Start()
    {
        pauseMenuData = GetComponent<PauseMenuData>();
    }

    void OnEnable()
    { 
        Time.timeScale = 0;
    }

    void OnDisable()
    {
    }


    // Update is called once per frame
    void Update()
    {

    }

    //Continue Button
    public void Resume()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.Back(SingeltonBase<AllMenus>.Instance.pausemenu);
        Time.timeScale = 1;
    }
    //Restart Button
    public void Restart()
    {
        // Time is unfrozen before the reload because Time.timeScale persists across scene loads,
        // and the new scene would otherwise start at 0.
        Time.timeScale = 1;
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
        SingeltonBase<GameManager>.Instance.ShowInterstitial(2);
        gameObject.SetActive(false);
    }
    //Home Button
    public void Home()
    {
        Time.timeScale = 1;
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        gameObject.SetActive(false);
        // Deactivating this object also disables a PauseMenuData on it, whose OnDisable resumes
        // game sounds.
        SingeltonBase<GameManager>.Instance.ReturnFromGame();  
        SingeltonBase<GameManager>.Instance.ShowInterstitial(2);
    }
    //Controls Button
    public void Options()
    {
    	SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.pausemenu, SingeltonBase<AllMenus>.Instance.settingmenu);
    }
}
