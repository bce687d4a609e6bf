/*
 * Checks UserData's stored state: a new player's defaults, and that each saved field reloads after
 * Restart. It also checks that totalCoins and PlayerData.TotalCoins are one balance that every
 * coin label shows, and that userControl tracks the control type. The last test plays a level and
 * uses the menus before restarting, to check that progress made in play also persists.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules UserData carries: what is saved comes back, one coin balance, one control scheme.
/// </summary>
public class UserDataTests : GameTest
{
    [Fact]
    public void ANewPlayerHasEpisodeOneItsFirstLevelSoundAndNormalAxes()
    {
        // A new player owns episode 1 only, is at level index 0 in both episodes, and has sound on
        // and both axes at 1.
        Start();
        Assert.Equal(new[] { true, false }, UserData.unlockedEpisodes);
        Assert.Equal(new[] { 0, 0 }, UserData.unlockedLevel);
        Assert.True(UserData.isSound);
        Assert.Equal(1, UserData.Instance.PlayerData.Horizontal);
        Assert.Equal(1, UserData.Instance.PlayerData.Vertical);
    }

    [Fact]
    public void EverySavedValueComesBackAfterARestart()
    {
        Start();
        UserData.unlockedEpisodes[1] = true;
        UserData.unlockedLevel[1] = 4;
        UserData.unlockedVehicles[2] = true;
        UserData.currentVehicle = 2;
        UserData.isSound = false;
        UserData.isRated = true;
        UserData.countForRate = 7;
        PlayerData data = UserData.Instance.PlayerData;
        data.Control = Enums.ControlType.TILT;
        data.Quality = Enums.Quality.LOW;
        data.MusicVolume = 0.3f;
        data.Sensitivity = 0.8f;
        data.Vertical = -1;
        data.TotalGems = 9;
        data.TotalStars = 72;
        UserData.Instance.SaveData();
        // totalCoins is set to 1 after SaveData and still comes back as 1, so a coin change is
        // stored without a further SaveData call.
        UserData.totalCoins = 1;
        Restart();
        data = UserData.Instance.PlayerData;
        Assert.True(UserData.unlockedEpisodes[1] && UserData.unlockedVehicles[2] && UserData.isRated);
        Assert.False(UserData.isSound);
        Assert.Equal(new[] { 4, 2, 7 }, new[] { UserData.unlockedLevel[1], UserData.currentVehicle, UserData.countForRate });
        Assert.Equal(Enums.ControlType.TILT, data.Control);
        Assert.Equal(Enums.Quality.LOW, data.Quality);
        Assert.Equal(new[] { 0.3f, 0.8f }, new[] { data.MusicVolume, data.Sensitivity });
        Assert.Equal(new[] { -1, 9, 72, 1 }, new[] { data.Vertical, data.TotalGems, data.TotalStars, UserData.totalCoins });
    }

    [Fact]
    public void TheCoinBalanceIsOneValueUnderBothNames()
    {
        Start();
        // Taking 300 through totalCoins shows as 700 in PlayerData. A 200-coin BuyItem then
        // succeeds, leaving 500 on both the episode and vehicle labels.
        UserData.totalCoins -= 300;
        Assert.Equal(700, UserData.Instance.PlayerData.TotalCoins);
        Assert.True(Utility.BuyItem(new Utility.Currency { CurrencyType = Enums.Currencies.COINS, Value = 200 }));
        Run("tap episodemenu SetActive true");
        Assert.Equal("500", Label("episodemenu/coinsLbl"));
        Run("tap mainmenu Play");
        Assert.Equal("500", Label("vehiclemenu/coinsLbl"));
    }

    [Fact]
    public void UserControlFollowsTheControlSetting()
    {
        Start();
        // userControl reads 1 for the default control, 2 for STEERING and 3 for TILT.
        Assert.Equal(1, UserData.userControl);
        UserData.Instance.PlayerData.Control = Enums.ControlType.STEERING;
        Assert.Equal(2, UserData.userControl);
        UserData.Instance.PlayerData.Control = Enums.ControlType.TILT;
        Assert.Equal(3, UserData.userControl);
    }

    [Fact]
    public void ProgressCoinsAndSettingsComeBackAfterARestart()
    {
        ToLevel();
        // Finishing Downtown level 1 at the parking spot, buying one acceleration upgrade, turning
        // sound off and choosing tilt must all survive the restart. That means the coin total,
        // unlockedLevel 1, three stars on level 1, level 2 open and upgrade level 1.
        Run("enter Player Parking", "wait 2", "tap levelcomplete Continue", "wait 0.1", "tap vehiclemenu OpenUpgradePanel",
            "tap UpgradesPanel/Acc BuyUpgrade", "tap vehiclemenu Back", "tap mainmenu Sound", "tap mainmenu Settings", "set settingmenu/TiltControlSlider on", "tap settingmenu Back");
        int coins = UserData.totalCoins;
        Restart();
        Assert.Equal(coins, UserData.totalCoins);
        Assert.Equal(1, UserData.unlockedLevel[0]);
        Assert.False(UserData.isSound);
        Assert.Equal(3, UserData.userControl);
        Run("wait 2", "tap mainmenu Play", "tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick");
        Assert.True(Shown("ModesLevelGrid/Downtown/Level2/unlockObj"));
        Assert.Equal(3, Find("ModesLevelGrid/Downtown/Level1").GetComponent<Level>().CollectedStars);
        Assert.Equal(1, Find("Hatch").GetComponent<Car>().Acc.CurrentUpgradeLevel);
    }
}
