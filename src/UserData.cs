/*
 * Reads and writes progress, choices and settings through PlayerPrefs: LoadPlayerData reads every
 * key with a first-run default, and SaveData writes the same keys back before SavePlayerData
 * writes the PlayerData part and calls PlayerPrefs.Save. Progress sits in static fields shared by
 * every caller, while PlayerData belongs to the singleton Instance, which totalCoins and
 * userControl read through. The level clock is held here but never saved, and OnApplicationQuit
 * saves everything on exit, which Host.Quit relies on before writing the prefs file.
 */
using UnityEngine;

/// <summary>
/// Progress, selections and settings, kept in PlayerPrefs. The coin balance and the control scheme
/// live in PlayerData; totalCoins and userControl are the same values under their older names.
/// </summary>
public class UserData : SingeltonBase<UserData>
{
    /// <summary>
    /// The sizes fix the keys: two episodes, as in GameConstants.scenes, and three vehicles, as in
    /// vehiclesPrices; each slot is stored under its name plus index, e.g. unlockedVehicles2.
    /// </summary>
    public static bool[] unlockedEpisodes = new bool[2];
    public static int[] unlockedLevel = new int[2];
    public static bool[] unlockedVehicles = new bool[3];
    public static int currentEpisode;
    public static int currentLevel;
    public static int currentMode;
    public static int currentVehicle;
    public static bool isSound;
    public static bool isRated;
    public static int countForRate;
    /// <summary>
    /// Not saved: GameplayData.InitData sets it from the level's time, and its Update runs it down
    /// to 0.
    /// </summary>
    public static float remainingTimeForLevel;

    public PlayerData PlayerData = new PlayerData();

    public static int totalCoins
    {
        // The singleton Instance has to exist, since the coins live in its PlayerData.
        get { return Instance.PlayerData.TotalCoins; }
        set { Instance.PlayerData.TotalCoins = value; }
    }

    /// <summary>
    /// 1 buttons, 2 steering, 3 tilt, as the pause menu shows them.
    /// </summary>
    public static int userControl
    {
        get
        {
            // Any control other than STEERING or TILT, TOUCH included, reads as 1.
            if (Instance.PlayerData.Control == Enums.ControlType.STEERING)
            {
                return 2;
            }
            if (Instance.PlayerData.Control == Enums.ControlType.TILT)
            {
                return 3;
            }
            return 1;
        }
    }

    /// <summary>
    /// A new player has episode 1, its first level and the first vehicle open, sound on, normal axes
    /// and a starting purse.
    /// </summary>
    public void LoadPlayerData()
    {
        for (int i = 0; i < unlockedEpisodes.Length; i++)
        {
            // Only a stored 1 counts as true; with no key, slot 0 defaults to open and the other
            // slots to closed.
            unlockedEpisodes[i] = PlayerPrefs.GetInt("unlockedEpisodes" + i, i == 0 ? 1 : 0) == 1;
            unlockedLevel[i] = PlayerPrefs.GetInt("unlockedLevel" + i, 0);
        }
        for (int i = 0; i < unlockedVehicles.Length; i++)
        {
            unlockedVehicles[i] = PlayerPrefs.GetInt("unlockedVehicles" + i, i == 0 ? 1 : 0) == 1;
        }
        currentEpisode = PlayerPrefs.GetInt("currentEpisode", 0);
        currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
        currentMode = PlayerPrefs.GetInt("currentMode", 0);
        currentVehicle = PlayerPrefs.GetInt("currentVehicle", 0);
        isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
        isRated = PlayerPrefs.GetInt("isRated", 0) == 1;
        countForRate = PlayerPrefs.GetInt("countForRate", 0);

        // Enums are stored as their int values, so reordering ControlType or Quality changes what
        // saved prefs mean.
        PlayerData.Control = (Enums.ControlType)PlayerPrefs.GetInt("Control", (int)Enums.ControlType.TOUCH);
        PlayerData.Quality = (Enums.Quality)PlayerPrefs.GetInt("Quality", (int)Enums.Quality.HIGH);
        PlayerData.SoundVolume = PlayerPrefs.GetFloat("SoundVolume", 1f);
        PlayerData.MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1f);
        PlayerData.Sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.5f);
        PlayerData.Horizontal = PlayerPrefs.GetInt("Horizontal", 1);
        PlayerData.Vertical = PlayerPrefs.GetInt("Vertical", 1);
        // A first run starts with 1000 coins and 5 gems.
        PlayerData.TotalCoins = PlayerPrefs.GetInt("TotalCoins", 1000);
        PlayerData.TotalGems = PlayerPrefs.GetInt("TotalGems", 5);
        PlayerData.CollectedStars = PlayerPrefs.GetInt("CollectedStars", 0);
        PlayerData.TotalStars = PlayerPrefs.GetInt("TotalStars", 0);
    }

    /// <summary>
    /// Writes the progress and PlayerData with it, since the coin balance lives there.
    /// </summary>
    public void SaveData()
    {
        for (int i = 0; i < unlockedEpisodes.Length; i++)
        {
            PlayerPrefs.SetInt("unlockedEpisodes" + i, unlockedEpisodes[i] ? 1 : 0);
            PlayerPrefs.SetInt("unlockedLevel" + i, unlockedLevel[i]);
        }
        for (int i = 0; i < unlockedVehicles.Length; i++)
        {
            PlayerPrefs.SetInt("unlockedVehicles" + i, unlockedVehicles[i] ? 1 : 0);
        }
        PlayerPrefs.SetInt("currentEpisode", currentEpisode);
        PlayerPrefs.SetInt("currentLevel", currentLevel);
        PlayerPrefs.SetInt("currentMode", currentMode);
        PlayerPrefs.SetInt("currentVehicle", currentVehicle);
        PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
        PlayerPrefs.SetInt("isRated", isRated ? 1 : 0);
        PlayerPrefs.SetInt("countForRate", countForRate);
        SavePlayerData();
    }

    public void SavePlayerData()
    {
        PlayerPrefs.SetInt("Control", (int)PlayerData.Control);
        PlayerPrefs.SetInt("Quality", (int)PlayerData.Quality);
        PlayerPrefs.SetFloat("SoundVolume", PlayerData.SoundVolume);
        PlayerPrefs.SetFloat("MusicVolume", PlayerData.MusicVolume);
        PlayerPrefs.SetFloat("Sensitivity", PlayerData.Sensitivity);
        PlayerPrefs.SetInt("Horizontal", PlayerData.Horizontal);
        PlayerPrefs.SetInt("Vertical", PlayerData.Vertical);
        PlayerPrefs.SetInt("TotalCoins", PlayerData.TotalCoins);
        PlayerPrefs.SetInt("TotalGems", PlayerData.TotalGems);
        PlayerPrefs.SetInt("CollectedStars", PlayerData.CollectedStars);
        PlayerPrefs.SetInt("TotalStars", PlayerData.TotalStars);
        // PlayerPrefs.Save is called only here, so SaveData reaches it through SavePlayerData, and
        // calling SavePlayerData alone also saves.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Coins and gems spent through Utility.BuyItem are saved here at the latest.
    /// </summary>
    void OnApplicationQuit()
    {
        SaveData();
    }
}
