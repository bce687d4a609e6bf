/*
 * Sums the stars of one mode's level buttons and shows them against three stars per level.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

    public UILabel starsStatus;


    public UILabel nameLabel;

    public int modeNo;

    public Level[] LevelsButtons;

    public int collectedStars;

    public int totalStars;


    // Use this for initialization
    private void Start () {
	nameLabel.text = SingeltonBase<AllMenus>.Instance.modesmenu.GetComponent<ModeSelectionListener>().modes[modeNo].Name;
    }


    // Update is called once per frame
    private void Update () {
	
    }


    public void Load() {
	// Each level loads first, so the sum uses saved stars: four levels with 3, 2, 0 and 1 stars
	// show "6/12".
	for (int i = 0; i < LevelsButtons.Length; i++) {
	    LevelsButtons[i].Load();
	}

	collectedStars = 0;
	for (int i = 0; i < LevelsButtons.Length; i++) {
	    collectedStars += LevelsButtons[i].CollectedStars;
	}

	totalStars = LevelsButtons.Length * 3;
	starsStatus.text = collectedStars + "/" + totalStars;
    }
}
