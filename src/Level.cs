/*
 * A level button on the level-select screen. It loads its lock and collected stars from
 * PlayerPrefs, then shows the title, required stars, lock state and up to three stars. Clicking it
 * starts the level only when it is unlocked. Load both reads and redraws; Save only writes.
 */
using System;
using UnityEngine;

public class Level : MonoBehaviour {
    public int LevelNo;

    public string Name;

    public Enums.LevelType Type;

    public Enums.ModeType modeType;

    public bool IsLocked;

    public int RequiredStars;

    public int CollectedStars;


    public int timeForLevel=2;

    public int totalAnimals=1;


    private string KEY;

    private string CollectedStarsKey = "CollectedStars";


    public string MissionStatement;

    public string ThreeStarsCriteria;

    public string TwoStarsCriteria;

    public string OneStarCriteria;


    public UILabel titleLabel;

    public UILabel requiredStars;

    public GameObject lockObj;

    public GameObject unlockObj;

    public GameObject star1;

    public GameObject star2;

    public GameObject star3;


    private void Awake() {
    }


	private void Start () {
	}


	private void Update () {
	
	}


    public void Load() {
        // Key example: Mode1, CIRCUIT, Name "Hill" and LevelNo 4 give "Mode1CIRCUITHill4". Stars
        // are stored under that key plus "CollectedStars" and default to 0. Save must build the
        // same key.
        KEY = modeType.ToString() + Type.ToString() + Name + LevelNo;
        IsLocked = Utility.LoadLockStatus(KEY, IsLocked);
        CollectedStars = PlayerPrefs.GetInt(KEY + CollectedStarsKey, 0);
	
	SetData();
    }


    private void SetData() {
	titleLabel.text = Name;
	requiredStars.text = RequiredStars.ToString();

	lockObj.SetActive(IsLocked);
	unlockObj.SetActive(!IsLocked);

	SetStars();
    }


    /// <summary>
    /// Only counts from 0 to 3 are drawn; any other value leaves the stars as they were.
    /// </summary>
    private void SetStars() {
	if (CollectedStars == 0) {
	    star1.gameObject.SetActive(false);
	    star2.gameObject.SetActive(false);
	    star3.gameObject.SetActive(false);
	}
	else if (CollectedStars == 1) {
	    star1.gameObject.SetActive(true);
	    star2.gameObject.SetActive(false);
	    star3.gameObject.SetActive(false);
	}
	else if (CollectedStars == 2) {
	    star1.gameObject.SetActive(true);
	    star2.gameObject.SetActive(true);
	    star3.gameObject.SetActive(false);
	}
	else if (CollectedStars == 3) {
	    star1.gameObject.SetActive(true);
	    star2.gameObject.SetActive(true);
	    star3.gameObject.SetActive(true);
	}
    }


    public void Save() {
        KEY = modeType.ToString() + Type.ToString() + Name + LevelNo;
        Utility.SaveLockStatus(KEY, IsLocked);
        PlayerPrefs.SetInt(KEY + CollectedStarsKey, CollectedStars);
    }


	public void LevelClick()
	{
	// Locked levels ignore the click entirely and play no sound.
	if(!IsLocked)
	{
	SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
	// The level number is stored before the loading screen starts the gameplay scene.
	UserData.currentLevel=LevelNo;
	SingeltonBase<AllMenus>.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
	SingeltonBase<AllMenus>.Instance.ShowMenu(SingeltonBase<AllMenus>.Instance.levelsmenu,SingeltonBase<AllMenus>.Instance.loading);
	
	}
}
}
