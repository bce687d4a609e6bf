/*
 * Drives the level-complete panel: each time it is enabled the Results view is shown, Next swaps
 * to the Rewards view, and Continue leaves the level.
 */
using UnityEngine;

public class LevelCompleteListener : MonoBehaviour
{
    public GameObject Results;
    public GameObject Rewards;
    void Start()
    {
    }
    
    void Update()
    {
    
    }
    
    /// <summary>
    /// Every time the panel opens it shows Results, and Rewards waits for Next.
    /// </summary>
    void OnEnable()
    {
        Results.SetActive(true);
        Rewards.SetActive(false);
    }
    
    public void Continue()
    {
        // The interstitial request comes first, then the click sound, then the return to the
        // menus; the panel hides itself last.
        SingeltonBase<GameManager>.Instance.ShowInterstitial(2);
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<GameManager>.Instance.ReturnFromGame();
        gameObject.SetActive(false);
    }
    
    public void Next()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        Results.SetActive(false);
        Rewards.SetActive(true);
    }
}
