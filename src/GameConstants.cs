/// <summary>
/// Fixed values of the game: scene names, prices, rewards and messages.
/// </summary>
public class GameConstants
{
    public const string menusScene = "Menus";
    // One gameplay scene per episode.
    public static string[] scenes = { "GamePlay", "GamePlay2" };

    public static int[] episodesPrices = { 0, 1500 };
    public static int[] vehiclesPrices = { 0, 800, 2000 };

    public const string LockKey = "Lock";
    public const string CoinSpriteName = "coin";
    public const string GemSpriteName = "gem";

    public const string OutOfCoinMessage = "Not enough coins!";
    public const string OutOfGemsMessage = "Not enough gems!";
    public const string EpisodeUnlockMessage = "Unlock episode 2?";
    public const string VehicleUnlockMessage = "Buy this vehicle?";

    // Level complete: participation + time bonus per second left + reward per target.
    public const int ParticipationMultiplier = 50;
    public const int TimeBonusMultiplier = 2;
    public const int RaceRewardMultiplier = 25;

    // Level fail: the bonus shown is the bonus paid.
    public const int LevelBonus = 20;
    public const int LevelfailBonus = LevelBonus;

    public const int showRateAfter = 3;
    public static bool LevelMenuAdded = true;
}
