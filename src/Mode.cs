/*
 * A mode button that reloads its lock from PlayerPrefs each time it is enabled and shows the star
 * total of its Levels. Clicking an unlocked mode records ModeNo and switches from the modes menu
 * to the levels menu.
 */
using System;
using UnityEngine;

public class Mode : MonoBehaviour {
    //Mode
    public int ModeNo;

    public string Name;

    public Enums.ModeType Type;

    public bool IsLocked;

    public int RequiredStars;

    [HideInInspector]
    public int CollectedStars;

    [HideInInspector]
    public int TotalStars;


    private string KEY;


    public GameObject lockImage;

    public UILabel starsLabel;

    public UILabel nameLabel;

    public Levels levels;

    private void OnEnable() {
	nameLabel.text = Name;
	Load();
    }


    private void Update () {
	
    }


    public void Load() {
	KEY = Type.ToString() + Name + ModeNo;
	IsLocked = Utility.LoadLockStatus(KEY, IsLocked);
	lockImage.SetActive(IsLocked);


	// Star totals come from levels.Load, which also reloads every level button of the mode, so
	// levels must be assigned.
	levels.Load();
	CollectedStars = levels.collectedStars;
	TotalStars = levels.totalStars;

	starsLabel.text = CollectedStars + "/" + TotalStars;
    }

    /// <summary>
    /// Only the lock is saved here; stars are stored with each level.
    /// </summary>
    public void Save() {
	KEY = Type.ToString() + Name + ModeNo;
	Utility.SaveLockStatus(KEY, IsLocked);
    }


    public void OnClick() {
        if (!IsLocked) {
            SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
            UserData.currentMode = ModeNo;
            SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.modesmenu, SingeltonBase<AllMenus>.Instance.levelsmenu);
        }
    }
}
