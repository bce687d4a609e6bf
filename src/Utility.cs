/*
 * Static helpers for saved lock flags, prices, and the player's currency and star totals; they
 * change the PlayerData held by the UserData singleton and use the AllMenus singleton for popups
 * and the level list.
 */
using UnityEngine;

public class Utility : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{



	}

	public static bool LoadLockStatus(string key, bool currentStatus)
	{
		// No saved value uses 9, so 9 here means the key was never saved and the caller's status
		// stands.
		if (PlayerPrefs.GetInt(key + GameConstants.LockKey,9) == 9)
		{
			return currentStatus;
		}

		// A saved 1 gives true; a saved 0, or any other saved value, gives false.
		if (PlayerPrefs.GetInt(key + GameConstants.LockKey, 0) == 1)
		{
				return true;
		}
		return false;
	}

	/// <summary>
	/// Stores 1 for true and 0 for false under the same key that LoadLockStatus reads.
	/// </summary>
	public static void SaveLockStatus(string key, bool value)
	{
		if (value)
		{
			PlayerPrefs.SetInt(key + GameConstants.LockKey,1);
		}else
		{
			PlayerPrefs.SetInt(key + GameConstants.LockKey, 0);
		}

	}

    [System.Serializable]
    public class Currency
    {
        public Enums.Currencies CurrencyType;
        public int Value;
    }

    /// <summary>
    /// Currency types other than coins and gems leave the sprite as it was, but the label always
    /// shows the value.
    /// </summary>
    public static void SetPrice(UISprite sprite, UILabel label, Currency currency)
    {
        if (currency.CurrencyType == Enums.Currencies.COINS)
        {
            sprite.spriteName = GameConstants.CoinSpriteName;
        }
        else if (currency.CurrencyType == Enums.Currencies.GEMS)
        {
            sprite.spriteName = GameConstants.GemSpriteName;
        }

        label.text = currency.Value.ToString();

    }

    /// <summary>
    /// Deducts the price from the matching balance when it is at most that balance, so an equal
    /// price leaves zero; otherwise a popup reports the shortfall.
    /// </summary>
    public static bool BuyItem(Currency price)
    {
        if (price.CurrencyType == Enums.Currencies.COINS)
        {
            if (price.Value <= SingeltonBase<UserData>.Instance.PlayerData.TotalCoins)
            {

                SingeltonBase<UserData>.Instance.PlayerData.TotalCoins -= price.Value;

                return true;
            }
            // Show some message to the player
            else
            { 
                SingeltonBase<AllMenus>.Instance.PopupMsg.GetComponent<PopupMessage>().showMessage(GameConstants.OutOfCoinMessage);
              
            }
        }

        else if (price.CurrencyType == Enums.Currencies.GEMS)
        {
            if (price.Value <= SingeltonBase<UserData>.Instance.PlayerData.TotalGems)
            {
                SingeltonBase<UserData>.Instance.PlayerData.TotalGems -= price.Value;

                return true;
            }
            // Show some message to the player
            else
            {
                SingeltonBase<AllMenus>.Instance.PopupMsg.GetComponent<PopupMessage>().showMessage(GameConstants.OutOfGemsMessage);
           
            }
        }

        // Also reached for any other currency type, with no popup.
        return false;

    }

    public static void SetPlayerAssets(UILabel coinsLabel, UILabel gemsLabel,UILabel starsLabel)
    {
        coinsLabel.text = SingeltonBase<UserData>.Instance.PlayerData.TotalCoins.ToString();
        gemsLabel.text = SingeltonBase<UserData>.Instance.PlayerData.TotalGems.ToString();
        // Shows stars as collected over total, for example 12/30.
        starsLabel.text = SingeltonBase<UserData>.Instance.PlayerData.CollectedStars + "/" + SingeltonBase<UserData>.Instance.PlayerData.TotalStars;
     }

    /// <summary>
    /// Recounts stars over every level button in the level menu, allowing 3 per button: two
    /// containers of five buttons give a total of 30.
    /// </summary>
    public static void UpdateCollectedStars()
    {
        int totalStars = 0;
        int collected = 0;

        LevelSelectionListener levelsListener = SingeltonBase<AllMenus>.Instance.levelsmenu.GetComponent<LevelSelectionListener>();

        for (int i = 0, j = levelsListener.LevelsContainers.Length; i < j; i++)
        {
            for (int x=0; x < levelsListener.LevelsContainers[i].LevelsButtons.Length; x++)
            {
                totalStars += 3; collected += levelsListener.LevelsContainers[i].LevelsButtons[x].CollectedStars; 
            }
        }

        SingeltonBase<UserData>.Instance.PlayerData.CollectedStars = collected;
        SingeltonBase<UserData>.Instance.PlayerData.TotalStars = totalStars;

    }

    /// <summary>
    /// No range check is made, so a negative amount lowers the balance.
    /// </summary>
    public static void AddCoins(int coins)
    {
        SingeltonBase<UserData>.Instance.PlayerData.TotalCoins += coins;
    }
}
