/*
 * Drives the menus scene end to end through the GameTest helpers. Start boots the scene, or
 * ToVehicles boots it at the vehicle screen, either with optional seeded saved values such as
 * "TotalCoins=100". Run replays scripted taps, waits, slider settings and pushes. The assertions
 * read visibility, label text, component state, the captured output log and the saved store.
 * Restart reloads the scene so a test can check that a purchase or setting survives it. Unless
 * seeded otherwise, a player starts with 1000 coins, and the coin figures below follow from that.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus scene's jobs, played from the start.
/// </summary>
public class MenusTests : GameTest
{
    [Fact]
    public void StartShowsTheMainMenuWithMusicAndSetsUpAds()
    {
        // The banner is absent right after start and is logged at 1280,0 only after a two-second
        // wait, so the test pins that the banner request does not happen on start itself.
        Start();
        Assert.True(Shown("mainmenu"));
        Assert.False(Shown("vehiclemenu"));
        AudioSource music = SoundManager.Instance.BackgroundSource;
        Assert.True(music.isPlaying);
        Assert.Equal("MenuMusic", music.clip.name);
        Assert.DoesNotContain("defaultBanner", output.ToString());
        Run("wait 2");
        Assert.Contains("defaultBanner at 1280,0", output.ToString());
    }

    [Fact]
    public void MainMenuButtons()
    {
        Start();
        // Sound starts on for a new player, so one tap turns it off. That must also mute the
        // listener to volume 0 and be stored as isSound 0, which is checked after Rate and
        // Settings have run.
        Run("tap mainmenu Sound");
        Assert.False(UserData.isSound);
        Assert.Equal(0, AudioListener.volume);
        // Rate must log the store address through OpenURL, and Settings must swap the main menu
        // for the settings menu.
        Run("tap mainmenu Rate", "tap mainmenu Settings");
        Assert.Contains("OpenURL: market://details?id=com.example.app", output.ToString());
        Assert.True(Shown("settingmenu"));
        Assert.False(Shown("mainmenu"));
        // Saved entries are tab-separated name, type tag and value, so an int flag reads as
        // isSound, i, 0.
        Assert.Contains("isSound\ti\t0", Saved());
        // Exit is tapped on a freshly restarted scene and must set the engine's quit flag.
        Restart();
        Run("tap mainmenu Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void VehicleScreenShowsEachCarAndWrapsRound()
    {
        // Hatch is the first of three cars and comes unlocked. Left from it wraps to the last car,
        // Pickup, shown as 3/3 with price 2000 and a lock, while the Hatch model is hidden.
        ToVehicles();
        Assert.Equal("Hatch", Label("vehiclemenu/nameLbl"));
        Assert.False(Shown("vehiclemenu/LockObject"));
        Run("tap vehiclemenu Left");
        Assert.Equal("Pickup", Label("vehiclemenu/nameLbl"));
        Assert.Equal("3/3", Label("vehiclemenu/totalCarsLbl"));
        Assert.Equal("2000", Label("vehiclemenu/priceLbl"));
        Assert.True(Shown("vehiclemenu/LockObject"));
        Assert.False(Shown("Hatch"));
        // Right from the last car wraps back to the first.
        Run("tap vehiclemenu Right");
        Assert.Equal("Hatch", Label("vehiclemenu/nameLbl"));
        // Play on the locked Pickup must not open the modes menu.
        Run("tap vehiclemenu Left", "tap vehiclemenu Play");
        Assert.False(Shown("modesmenu"));
    }

    [Fact]
    public void BuyingACarSpendsCoinsAndKeepsItAfterARestart()
    {
        ToVehicles();
        // Pickup at 2000 costs more than the 1000 starting coins, so buying it shows the
        // out-of-coin popup and leaves the car locked.
        Run("tap vehiclemenu Left", "tap vehiclemenu BuyCar");
        Assert.True(Shown("PopupMsg"));
        Assert.Equal(GameConstants.OutOfCoinMessage, Label("PopupMsg/messageLbl"));
        Assert.True(Find("Pickup").GetComponent<Car>().IsLocked);
        // Two Right taps go from Pickup to Hatch to Sedan. Buying Sedan takes the balance from
        // 1000 to 200, so Sedan costs 800.
        Run("tap PopupMsg Ok", "tap vehiclemenu Right", "tap vehiclemenu Right", "tap vehiclemenu BuyCar");
        Assert.Equal("200", Label("vehiclemenu/coinsLbl"));
        Assert.False(Shown("vehiclemenu/LockObject"));
        Run("tap vehiclemenu Play");
        Assert.True(Shown("modesmenu"));
        // After a restart the bought car is still unlocked and selected, and the balance is still
        // 200.
        Restart();
        Run("wait 2", "tap mainmenu Play");
        Assert.Equal("Sedan", Label("vehiclemenu/nameLbl"));
        Assert.False(Find("Sedan").GetComponent<Car>().IsLocked);
        Assert.Equal("200", Label("vehiclemenu/coinsLbl"));
    }

    [Fact]
    public void BuyVehicleAsksFirstAndNoBuysNothing()
    {
        ToVehicles();
        // One Right tap selects Sedan. BuyVehicle asks through the confirmation dialog, and No
        // closes it with the 1000 coins untouched.
        Run("tap vehiclemenu Right", "tap vehiclemenu BuyVehicle");
        Assert.Equal(GameConstants.VehicleUnlockMessage, Label("ConfirmationMessage/messageLbl"));
        Run("tap ConfirmationMessage No");
        Assert.False(Shown("ConfirmationMessage"));
        Assert.Equal(1000, UserData.totalCoins);
        // With 100 coins the dialog is skipped and the out-of-coin popup appears instead, so the
        // balance is checked before asking.
        ToVehicles("TotalCoins=100");
        Run("tap vehiclemenu Right", "tap vehiclemenu BuyVehicle");
        Assert.True(Shown("PopupMsg"));
        Assert.False(Shown("ConfirmationMessage"));
    }

    [Fact]
    public void BuyVehicleConfirmedOpensTheCarForGood()
    {
        ToVehicles();
        // Yes completes the same 800-coin purchase as BuyCar, and the car stays open and playable
        // after a restart.
        Run("tap vehiclemenu Right", "tap vehiclemenu BuyVehicle", "tap ConfirmationMessage Yes");
        Assert.False(Shown("vehiclemenu/LockObject"));
        Assert.Equal("200", Label("vehiclemenu/coinsLbl"));
        Restart();
        Run("wait 2", "tap mainmenu Play");
        Assert.Equal("Sedan", Label("vehiclemenu/nameLbl"));
        Assert.False(Shown("vehiclemenu/LockObject"));
        Run("tap vehiclemenu Play");
        Assert.True(Shown("modesmenu"));
    }

    [Fact]
    public void AClosedPanelIsSwitchedOffAfterItsSlideOut()
    {
        // The collider panel starts hidden. A closed panel is still shown 0.4 s after its close
        // tap and gone by 0.5 s, so it is switched off only once its slide-out ends.
        ToVehicles();
        Assert.False(Shown("vehiclemenu/ColliderPanel"));
        Run("tap vehiclemenu OpenUpgradePanel", "tap vehiclemenu CloseUpgradePanel", "wait 0.4");
        Assert.True(Shown("UpgradesPanel"));
        Run("wait 0.1");
        Assert.False(Shown("UpgradesPanel"));
        Assert.False(Shown("PaintPanel"));
        // Closing the maintenance panel just before opening the paint panel must not leave the
        // paint panel hidden once 0.6 s have passed.
        Run("tap vehiclemenu OpenMaintenancePanel", "tap vehiclemenu CloseMaintenancPanel", "tap vehiclemenu OpenPaintPanel", "wait 0.6");
        Assert.True(Shown("PaintPanel"));
    }

    [Fact]
    public void PaintPreviewsThenBuysALockedPaint()
    {
        ToVehicles();
        // Centering paint 1 only previews it: the body turns red and a buy button appears, but the
        // car's CurrentPaint stays 0 until the paint is bought.
        Run("wait 0.5", "center PaintPanel/ParentPanel/1");
        Assert.True(Shown("PaintPanel/BuyBtn"));
        Assert.Equal(Color.red, Find("Hatch/Body").GetComponent<MeshRenderer>().material.color);
        Assert.Equal(0, Find("Hatch").GetComponent<Car>().CurrentPaint);
        // Buying paint 1 costs 200 coins, taking 1000 to 800. It selects the paint and removes its
        // lock sprite and buy button.
        Run("tap PaintPanel BuyPaint");
        Assert.Equal(1, Find("Hatch").GetComponent<Car>().CurrentPaint);
        Assert.False(Shown("PaintPanel/BuyBtn"));
        Assert.False(Shown("PaintPanel/ParentPanel/1/lockSprite"));
        Assert.Equal("800", Label("vehiclemenu/coinsLbl"));
        // Paint 2 ends in the out-of-gems popup rather than a purchase.
        Run("center PaintPanel/ParentPanel/2", "tap PaintPanel BuyPaint");
        Assert.Equal(GameConstants.OutOfGemsMessage, Label("PopupMsg/messageLbl"));
        // The closed paint panel rests at y -180 after its slide, the same place the maintenance
        // panel reaches in the repair test.
        Run("tap vehiclemenu ClosePaintPanel", "wait 0.5");
        Assert.Equal(-180, Find("PaintPanel").transform.localPosition.y);
        // The bought red paint survives a restart. Centering the owned paint 0 then selects it,
        // and that choice survives a second restart. The paint 1 unlock is stored as a lock value
        // of 0.
        Restart();
        Run("wait 2", "tap mainmenu Play");
        Assert.Equal(Color.red, Find("Hatch/Body").GetComponent<MeshRenderer>().material.color);
        Run("wait 0.5", "center PaintPanel/ParentPanel/0");
        Restart();
        Run("wait 2", "tap mainmenu Play");
        Assert.Equal(0, Find("Hatch").GetComponent<Car>().CurrentPaint);
        Assert.Contains("Hatch0Paint1Lock\ti\t0", Saved());
    }

    [Fact]
    public void UpgradesCostMoreEachLevelUpToMax()
    {
        ToVehicles();
        // Speed starts at price 100, and the first buy raises it to Lvl 1 at 200. Four buys in all
        // reach MAX, disable the row's box collider and spend 600 of the 1000 coins.
        Run("tap vehiclemenu OpenUpgradePanel");
        Assert.Equal("100", Label("UpgradesPanel/Speed/priceLabel"));
        Run("tap UpgradesPanel/Speed BuyUpgrade");
        Assert.Equal("Lvl 1", Label("UpgradesPanel/Speed/currentUpgradeLevelLabel"));
        Assert.Equal("200", Label("UpgradesPanel/Speed/priceLabel"));
        Run("tap UpgradesPanel/Speed BuyUpgrade", "tap UpgradesPanel/Speed BuyUpgrade", "tap UpgradesPanel/Speed BuyUpgrade");
        Assert.Equal("MAX", Label("UpgradesPanel/Speed/priceLabel"));
        Assert.False(Find("UpgradesPanel/Speed").GetComponent<BoxCollider>().enabled);
        Assert.Equal("400", Label("vehiclemenu/coinsLbl"));
        // Once the panel is closed and a second has passed, the stats speed slider shows the maxed
        // upgrade as a full 1, to three decimal places.
        Run("tap vehiclemenu CloseUpgradePanel", "wait 1");
        Assert.Equal(1f, Find("CarStats/SpeedSlider").GetComponent<UISlider>().value, 3);
    }

    [Fact]
    public void RepairIsPricedByDamageAndHiddenWhenFull()
    {
        // A Hatch seeded at half maintenance prices its repair at 150. Repairing takes 1000 to
        // 850, hides the repair button and leaves the car at level 1 after a restart.
        ToVehicles("Hatch0MaintainLevel=0.5");
        Run("tap vehiclemenu OpenMaintenancePanel");
        Assert.True(Shown("MaintenancePanel/RepairButton"));
        Assert.Equal("150", Label("MaintenancePanel/repairPriceLabel"));
        Run("tap MaintenancePanel Repair");
        Assert.Equal(850, UserData.totalCoins);
        Assert.Equal("850", Label("vehiclemenu/coinsLbl"));
        Assert.False(Shown("MaintenancePanel/RepairButton"));
        Run("tap vehiclemenu CloseMaintenancPanel", "wait 0.5");
        Assert.Equal(-180, Find("MaintenancePanel").transform.localPosition.y);
        Restart();
        Run("wait 2", "tap mainmenu Play");
        Assert.Equal(1, Find("Hatch").GetComponent<Car>().Maintain.Level);
    }

    [Fact]
    public void LockedModesStayShutAndOpenOnesLeadToTheirLevels()
    {
        // Mode 2 is locked, and tapping it keeps the modes menu open. Mode 1 shows 0 of 24 stars,
        // opens the levels menu and sets currentMode to 0.
        ToVehicles();
        Run("tap vehiclemenu Play");
        Assert.True(Shown("modesmenu/Mode2/lockImage"));
        Assert.Equal("0/24", Label("modesmenu/Mode1/starsLabel"));
        Run("tap modesmenu/Mode2 OnClick");
        Assert.True(Shown("modesmenu"));
        // Back from the modes menu returns to the vehicle menu.
        Run("tap modesmenu Back");
        Assert.True(Shown("vehiclemenu"));
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick");
        Assert.True(Shown("levelsmenu"));
        Assert.Equal(0, UserData.currentMode);
    }

    [Fact]
    public void LevelSelectionPagesBetweenModesAndOpensOnlyUnlockedLevels()
    {
        ToVehicles();
        // In the first mode the left arrow is hidden, and level 1 is open while level 2 is locked,
        // in both the mode grid and the episode list.
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "wait 0.2");
        Assert.False(Shown("levelsmenu/LeftBtn"));
        Assert.True(Shown("levelsmenu/ModesLevelGrid/Downtown/Level1/unlockObj"));
        Assert.True(Shown("levelsmenu/ModesLevelGrid/Downtown/Level2/lockObj"));
        Assert.True(Shown("EpisodeLevels/LevelButton2/LockIcon"));
        // Three Right presses leave currentMode at 2, the last mode. The right arrow hides, and
        // the grid centers on Airport at x -200.
        Run("tap levelsmenu RightLevelsPress", "tap levelsmenu RightLevelsPress", "tap levelsmenu RightLevelsPress");
        Assert.Equal(2, UserData.currentMode);
        Assert.False(Shown("levelsmenu/RightBtn"));
        Assert.Equal(Find("ModesLevelGrid/Airport"), Find("ModesLevelGrid").GetComponent<UICenterOnChild>().centeredObject);
        Assert.Equal(-200, Find("ModesLevelGrid").transform.localPosition.x);
        // Tapping the locked Downtown level 2 keeps the levels menu open, and Back returns to the
        // modes menu.
        Run("tap levelsmenu LeftLevelsPress", "tap levelsmenu LeftLevelsPress", "tap levelsmenu/ModesLevelGrid/Downtown/Level2 LevelClick");
        Assert.True(Shown("levelsmenu"));
        Run("tap levelsmenu Back");
        Assert.True(Shown("modesmenu"));
        // Playing an unlocked level swaps the levels menu for the loading screen.
        Run("tap modesmenu/Mode1 OnClick", "tap EpisodeLevels/LevelButton1 PlayLevel");
        Assert.True(Shown("loading"));
        Assert.False(Shown("levelsmenu"));
    }

    [Fact]
    public void EpisodeTwoIsBoughtThroughTheConfirmDialog()
    {
        // Seeded with 1400 coins against episode 2's price of 1500, the first tap fails with the
        // out-of-coin popup. Adding 100 purchased coins makes exactly 1500, so the confirm dialog
        // appears, and Yes unlocks the episode and leaves 0.
        Start("TotalCoins=1400");
        Run("tap episodemenu SetActive true");
        Assert.Equal("$1500", Label("episodemenu/episode2PriceLbl"));
        Run("tap episodemenu Episode2");
        Assert.Equal(GameConstants.OutOfCoinMessage, Label("PopupMsg/messageLbl"));
        Run("tap PopupMsg Ok", "tap GameManager AddPurchasedCoins 100", "tap episodemenu Episode2");
        Assert.Equal(GameConstants.EpisodeUnlockMessage, Label("ConfirmationMessage/messageLbl"));
        Run("tap ConfirmationMessage Yes");
        Assert.True(UserData.unlockedEpisodes[1]);
        Assert.False(Shown("episodemenu/episode2Lock"));
        Assert.Equal("0", Label("episodemenu/coinsLbl"));
        // Once unlocked, tapping the episode opens its levels with currentEpisode 1. Back from
        // that levels menu returns to the episode menu.
        Run("tap episodemenu Episode2");
        Assert.Equal(1, UserData.currentEpisode);
        Assert.True(Shown("levelsmenu"));
        Run("tap levelsmenu Back");
        Assert.True(Shown("episodemenu"));
        // Unlocks are saved per index, so episode 2 is stored as unlockedEpisodes1 with value 1.
        Assert.Contains("unlockedEpisodes1\ti\t1", Saved());
    }

    [Fact]
    public void LoadingShowsTheLevelAndWaitsForATouchAfterTheLoad()
    {
        ToVehicles();
        // Choosing Downtown level 1 shows its mode and level names and a full progress bar. A tap
        // before the touch prompt appears does not close loading.
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "tap levelsmenu/ModesLevelGrid/Downtown/Level1 LevelClick");
        Assert.Equal("Downtown", Label("loading/modeNameLabel"));
        Assert.Equal("Level 1", Label("loading/levelNameLabel"));
        Assert.Equal(1f, Find("loading/progressBar").GetComponent<UISlider>().value);
        Run("tap loading DisableLoading");
        Assert.True(Shown("loading"));
        Assert.False(Shown("gameplayui"));
        // The touch prompt appears after two seconds, and half a second later its text object is
        // inactive. The next tap closes loading and shows the gameplay UI.
        Run("wait 2");
        Assert.True(Shown("loading/TouchToStartLabel"));
        Run("wait 0.5");
        Assert.False(Find("TouchToStartLabel/Text").activeSelf);
        Run("tap loading DisableLoading");
        Assert.False(Shown("loading"));
        Assert.True(Shown("gameplayui"));
    }

    [Fact]
    public void SettingsShowTheSavedValuesAndBackSavesChanges()
    {
        // Seeded with Control 1, Horizontal -1 and Sensitivity 0.25, the menu shows tilt chosen,
        // the horizontal toggle on and the slider at 0.25. So an on horizontal toggle stands for
        // -1.
        Start("Control=1", "Horizontal=-1", "Sensitivity=0.25");
        Run("tap mainmenu Settings");
        Assert.True(Find("settingmenu/TiltControlSlider").GetComponent<UIToggle>().value);
        Assert.True(Find("settingmenu/HorizontalToggle").GetComponent<UIToggle>().value);
        Assert.Equal(0.25f, Find("settingmenu/SensitivitySlider").GetComponent<UISlider>().value);
        // Quality and sound apply at once, as QualitySettings level 0 and listener volume 0.4,
        // while the values are written out by Back.
        Run("set settingmenu/SteerControlSlider on", "set settingmenu/LowQualityToggle on", "set settingmenu/SoundSlider 0.4",
            "set settingmenu/HorizontalToggle off");
        Assert.Equal(0, QualitySettings.level);
        Assert.Equal(0.4f, AudioListener.volume);
        Run("tap settingmenu Back");
        Assert.True(Shown("mainmenu"));
        // Back stores steering as Control 2, the low-quality toggle as Quality 1, the switched-off
        // horizontal toggle as 1 and the sound volume as 0.4.
        Assert.Equal(Enums.ControlType.STEERING, UserData.Instance.PlayerData.Control);
        string saved = Saved();
        Assert.Contains("Control\ti\t2", saved);
        Assert.Contains("Quality\ti\t1", saved);
        Assert.Contains("Horizontal\ti\t1", saved);
        Assert.Contains("SoundVolume\tf\t0.4", saved);
    }

    [Fact]
    public void TheMusicSliderSetsTheMusicVolume()
    {
        // The music slider sets only the background source's volume, and the listener volume stays
        // at 1.
        Start();
        Run("tap mainmenu Settings", "set settingmenu/MusicSlider 0.3");
        Assert.Equal(0.3f, SoundManager.Instance.BackgroundSource.volume);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void APushWithADiscountStoresTheFreeCoins()
    {
        // A push carrying discount=50 followed by one with actionSelected=ok stores 50 free coins.
        Start();
        Run("push discount=50", "push actionSelected=ok");
        Assert.Contains("FreeCoin\ti\t50", Saved());
    }

    [Fact]
    public void CoinShopShowsCoinsAndTheFivePackages()
    {
        // The shop shows the 1000 coins and packages indexed 0 to 4, the first priced 0.99 and the
        // last adding 20000. After a purchase, Disable hides the shop.
        Start();
        Run("tap shop Enable");
        Assert.Equal("1000", Label("shop/totalCoins"));
        Assert.Equal("0.99", Label("shop/packagePrices0"));
        Assert.Equal("+20000", Label("shop/packageAmount4"));
        Run("tap shop PurchaseCoins 1", "tap shop Disable");
        Assert.False(Shown("shop"));
    }

    [Fact]
    public void RatePopupButtons()
    {
        // With countForRate seeded at 3, RateUs opens the popup at step 2, and Later closes it
        // without rating. YES then RateUs marks the game rated and opens a URL. After that RateUs
        // shows nothing, and isRated is saved as 1.
        Start("countForRate=3");
        Run("tap GameManager RateUs");
        Assert.True(Shown("RatePopup/step2"));
        Run("tap RatePopup Later");
        Assert.False(Shown("RatePopup"));
        Assert.False(UserData.isRated);
        Run("tap GameManager RateUs", "tap RatePopup YES", "tap RatePopup RateUs");
        Assert.True(UserData.isRated);
        Assert.Contains("OpenURL", output.ToString());
        Run("tap GameManager RateUs");
        Assert.False(Shown("RatePopup"));
        Assert.Contains("isRated\ti\t1", Saved());
    }

    [Fact]
    public void ThemeColoursTitlesAndEnableDisableSwitchesAPanel()
    {
        Start();
        // Titles take the theme colours, and a colour changed on the theme while running reaches
        // the title within 0.1 s.
        Assert.Equal(Color.red, Find("Title").GetComponent<UILabel>().color);
        Assert.Equal(Color.green, Find("TitleBar").GetComponent<UISprite>().color);
        MenuThemeSettings.Instance.LabelColor1 = Color.blue;
        Run("wait 0.1");
        Assert.Equal(Color.blue, Find("Title").GetComponent<UILabel>().color);
        Run("tap shop Enable");
        Assert.True(Shown("shop"));
    }

    [Fact]
    public void AddPurchasedCoinsAndSettingsState()
    {
        // 250 purchased coins take 1000 to 1250, and the new total is saved. Changing state from
        // MAINMENU to SETTINGS swaps the two panels and records SETTINGS as current.
        Start();
        Run("tap GameManager AddPurchasedCoins 250");
        Assert.Equal(1250, UserData.totalCoins);
        Run("tap GameStatesManager ChangeStateTo MAINMENU SETTINGS");
        Assert.False(Shown("mainmenu"));
        Assert.True(Shown("settingmenu"));
        Assert.Equal(GameStatesManager.State.SETTINGS, GameStatesManager.Instance.currentState);
        Assert.Contains("TotalCoins\ti\t1250", Saved());
    }

    [Fact]
    public void AnalyticsLogsTheRatingButtons()
    {
        // Each rating button logs one event with value -1. A stars value of 0.5 is logged as Stars
        // 2, and 1 as Stars 5.
        Start();
        Run("tap GoogleEvents RatingStarsClick 0.5", "tap GoogleEvents RatingStarsClick 1", "tap GoogleEvents RateUsClick",
            "tap GoogleEvents RateLaterClick", "tap GoogleEvents RateNeverClick");
        Assert.Equal(new[] { "1.12 / Rating / Stars 2 / -1", "1.12 / Rating / Stars 5 / -1", "1.12 / Rating / Rate Us / -1",
                             "1.12 / Rating / Later / -1", "1.12 / Rating / Never / -1" }, GoogleAnalyticsV3.instance.events);
    }

    [Fact]
    public void InterstitialsFallBackWhenANetworkHasNoFill()
    {
        // The four calls show, in order, Facebook, Facebook, ironSource and ironSource. With AdMob
        // out of fill the first call falls back to Facebook, and once Facebook is out too the last
        // two reach ironSource.
        Start();
        admob.Admob.NoFill = true;
        Run("wait 3", "tap AdsManager ShowInterstitial 1");
        AudienceNetwork.InterstitialAd.NoFill = true;
        Run("tap AdsManager ShowInterstitial 3", "tap AdsManager ShowInterstitial 1", "tap AdsManager ShowInterstitial 2");
        // Each shown line is split on spaces and word 2 is taken, so "Ad shown: AdMob
        // interstitial" yields AdMob.
        string[] shown = output.ToString().Split('\n').Where(l => l.StartsWith("Ad shown")).ToArray();
        Assert.Equal(new[] { "Facebook", "Facebook", "ironSource", "ironSource" }, shown.Select(l => l.Split(' ')[2]));
        Assert.Contains("onAdFailedToLoad", output.ToString());
        Assert.Contains("Test Interstitial ad failed to load", output.ToString());
        // Once AdMob fills again, the next request after a one-second wait is served by AdMob.
        admob.Admob.NoFill = false;
        Run("wait 1", "tap AdsManager ShowInterstitial 1");
        Assert.EndsWith("Ad shown: AdMob interstitial", output.ToString().Split('\n').Last(l => l.StartsWith("Ad shown")));
    }
}
