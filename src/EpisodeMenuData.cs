/*
 * Refreshes the episode screen whenever the panel is enabled, or when SetData is called after a
 * purchase. It shows the coin count, the second episode's lock and price, and each episode's
 * next-level label.
 */
using UnityEngine;

public class EpisodeMenuData : MonoBehaviour 
{

    public UILabel coinsLbl;
    public UILabel episode1unlockedlevel;
    public UILabel episode2unlockedlevel;
    public UILabel episode2PriceLbl;
    public GameObject episode2Lock;

    void OnEnable()
    {
        SetData();
    }
    public void SetData()
    {
        coinsLbl.text = UserData.totalCoins + "";
        episode2PriceLbl.text = "$"+GameConstants.episodesPrices[1];
        
        if(!UserData.unlockedEpisodes[1])
        {
            episode2Lock.SetActive(true);
            episode2PriceLbl.gameObject.SetActive(true);
            episode2unlockedlevel.gameObject.SetActive(false);
        }
        else
        {
            episode2Lock.SetActive(false);
            episode2PriceLbl.gameObject.SetActive(false);
            episode2unlockedlevel.gameObject.SetActive(true);
        }
        // This check runs after the lock branch, so with a levels menu both labels stay hidden
        // even for an unlocked episode.
        if(GameConstants.LevelMenuAdded)
        {
            episode1unlockedlevel.gameObject.SetActive(false);
            episode2unlockedlevel.gameObject.SetActive(false);
        }
        else
        {
            // unlockedLevel is zero-based, so a stored 2 shows "Level 3".
            episode1unlockedlevel.text = "Level " + (UserData.unlockedLevel[0] + 1);
            episode2unlockedlevel.text = "Level " + (UserData.unlockedLevel[1] + 1); 
        }
    }
	// Update is called once per frame
	void Update () 
    {
	}
}
