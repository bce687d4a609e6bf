/*
 * Runs the level-selection screen, which pages between one level container per mode.
 * UserData.currentMode is the shared index: the arrow buttons step it within bounds, and
 * SetLevelsPanel centres the grid on that container and hides whichever arrow would point past an
 * end. Load refreshes every container and is called from the vehicle screen.
 */
using UnityEngine;

public class LevelSelectionListener : MonoBehaviour
{
    public GameObject LeftBtn,RightBtn;
    public UIGrid ModesLevelGrid;
    public Levels[] LevelsContainers;
    public UILabel coinsLabel,gemsLabel,starsLabel;
    
    public void Start()
	{
	}
    void OnEnable()
    {
			Utility.SetPlayerAssets(coinsLabel,gemsLabel,starsLabel);
		Invoke ("SetLevelsPanel", 0.1f);
	}
	
	public void Load()
	{
		for (int i=0; i<LevelsContainers.Length; i++) {
			LevelsContainers[i].Load();
		}
	}
	
    // Update is called once per frame
    void Update()
    {
    }

    public void LeftLevelsPress()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        // Stepping is clamped, so pressing Left at mode 0 leaves it at 0 and only re-applies the
        // panel.
        if (UserData.currentMode > 0)
        {
            UserData.currentMode--;
        }
        SetLevelsPanel();
    }

    public void RightLevelsPress()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        if (UserData.currentMode < LevelsContainers.Length - 1)
        {
            UserData.currentMode++;
        }
        SetLevelsPanel();
    }



    public void SetLevelsPanel()
    {
        ModesLevelGrid.GetComponent<UICenterOnChild>().CenterOn(LevelsContainers[UserData.currentMode].transform);

        if (UserData.currentMode == 0)
        {
            LeftBtn.SetActive(false);
        }
        else
        {
            LeftBtn.SetActive(true);
        }

        // With a single container both arrows end up hidden.
        if (UserData.currentMode == LevelsContainers.Length - 1)
        {
            RightBtn.SetActive(false);
        }
        else
        {
            RightBtn.SetActive(true);
        }
    }

    public void Back()
    {
        SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
        SingeltonBase<AllMenus>.Instance.Back(SingeltonBase<AllMenus>.Instance.levelsmenu);
    }
}
