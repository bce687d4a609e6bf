/*
 * Mode-selection screen that refreshes the coin, gem and star labels when enabled; its modes array
 * also supplies the mode name that LoadingScene displays.
 */
using UnityEngine;

public class ModeSelectionListener : MonoBehaviour
{
    public UILabel coinsLabel,gemsLabel,starsLabel;
    public Mode[] modes;
    
    void OnEnable()
    {
			Utility.SetPlayerAssets(coinsLabel,gemsLabel,starsLabel);
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void Back()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.Back(SingeltonBase<AllMenus>.Instance.modesmenu);
    }
}
