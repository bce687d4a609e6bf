/*
 * Credits and displays the fail-screen reward each time the panel is enabled.
 */
using UnityEngine;

public class LevelFailData : MonoBehaviour 
{
	public UILabel levelBonusLbl,timeBonusLbl,totalLbl;
	private int totalRewards;
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable ()
	{
		// The time bonus is half the remaining time, rounded up, so 7 left gives 4; the sum is
		// added to the coins and saved.
		totalRewards = GameConstants.LevelfailBonus + Mathf.CeilToInt(UserData.remainingTimeForLevel / 2f);
		levelBonusLbl.text = "$" + GameConstants.LevelBonus.ToString();
		timeBonusLbl.text = "$" + Mathf.CeilToInt(UserData.remainingTimeForLevel / 2f).ToString();
		totalLbl.text = "$" + totalRewards.ToString();
		UserData.totalCoins += totalRewards;
		SingeltonBase<UserData>.Instance.SaveData();
	}

	// Update is called once per frame
	void Update () {
	}
}
