/*
 * Handles the level-fail panel's two buttons: Continue returns to the menus, and Restart reloads
 * the gameplay scene for the same level.
 */
using UnityEngine;

public class LevelFailListener : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
    
    void OnEnable()
    {
        
    }
    public void Continue()
    {
        SingeltonBase<GameManager>.Instance.ShowInterstitial(2);
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<GameManager>.Instance.ReturnFromGame();
        gameObject.SetActive(false);
    }

    public void Restart()
    {
        SingeltonBase<GameManager>.Instance.ShowInterstitial(2);
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.loading.SetActive(true);
        // The current map is destroyed before the reload; turning the loading panel on first lets
        // it pause sound and fill its level labels.
        Destroy(SingeltonBase<GameManager>.Instance.map);
        SingeltonBase<AllMenus>.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
        gameObject.SetActive(false);
    }
}
