/*
 * Handles the episode buttons. Picking an unlocked episode sets UserData.currentEpisode and then
 * either opens the levels menu or starts loading gameplay at that episode's highest unlocked
 * level. Picking the locked second episode starts a purchase: BuyEpisode opens the confirmation
 * dialog with this object as caller, or an out-of-coins popup. The dialog's Yes then calls back
 * into confirmed, and episodeToBuy carries the chosen episode between those two steps.
 */
using UnityEngine;

public class EpisodeMenuListener : MonoBehaviour 
{

    private EpisodeMenuData episodeData;
    /// <summary>
    /// Set by Episode2 before BuyEpisode, so that confirmed knows which episode to pay for.
    /// </summary>
    private int episodeToBuy;
    // Use this for initialization
    void Start()
    {
        episodeData = GetComponent<EpisodeMenuData>();
    }

    void OnEnable()
    {

    }
   
    // Update is called once per frame
    void Update()
    {
    }
    public void Play()
    {
        SoundManager.Instance.PlayButtonPressSound();
    }
    public void Episode1()
    {
        UserData.currentEpisode = 0;
        if (GameConstants.LevelMenuAdded)
        {
            AllMenus.Instance.ShowMenu(gameObject, AllMenus.Instance.levelsmenu);
        }
        else
        {
            UserData.currentLevel = UserData.unlockedLevel[UserData.currentEpisode];
            AllMenus.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
            AllMenus.Instance.loading.SetActive(true);
            
        }
        gameObject.SetActive(false);
        SoundManager.Instance.PlayButtonPressSound();
    }
    public void Episode2()
    {
        if (UserData.unlockedEpisodes[1])
        {
            UserData.currentEpisode = 1;
            SoundManager.Instance.PlayButtonPressSound();
            if (GameConstants.LevelMenuAdded)
            {
                AllMenus.Instance.ShowMenu(gameObject, AllMenus.Instance.levelsmenu);
            }
            else
            {
                UserData.currentLevel = UserData.unlockedLevel[UserData.currentEpisode];
                AllMenus.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
                AllMenus.Instance.loading.SetActive(true);
            }
            gameObject.SetActive(false);
        }
        else
        {
            episodeToBuy = 1;
            BuyEpisode();
        }
    }
    public void Back()
    {
        SoundManager.Instance.PlayButtonPressSound();
    }
    void BuyEpisode()
    {
        // Only the price is checked here; coins are deducted later in confirmed, after the player
        // agrees.
        if(UserData.totalCoins >= GameConstants.episodesPrices[episodeToBuy])
        {
            AllMenus.Instance.ConfirmationMessage.GetComponent<ConfirmMessage>().caller = gameObject;
            AllMenus.Instance.ConfirmationMessage.GetComponent<ConfirmMessage>().message = GameConstants.EpisodeUnlockMessage;
            AllMenus.Instance.ConfirmationMessage.SetActive(true);
        }
        else
        {
            AllMenus.Instance.PopupMsg.GetComponent<PopupMessage>().message = GameConstants.OutOfCoinMessage;
            AllMenus.Instance.PopupMsg.SetActive(true);
        }
    }
    public void confirmed()
    {
        UserData.totalCoins -= GameConstants.episodesPrices[episodeToBuy];
        UserData.unlockedEpisodes[episodeToBuy] = true;
        // Redraws the panel so the lock and price disappear at once, and then saves the new coin
        // total and the unlock.
        episodeData.SetData();
        UserData.Instance.SaveData();
    }
}
