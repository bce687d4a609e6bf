/*
 * Drives the gameplay scene through the GameTest helpers, which reach a level through the vehicle,
 * mode and level menus, and then issues text commands (tap, wait, enter, set, tilt). Results are
 * read back by hierarchy path, label text and static game state. Several checks read statics that
 * outlive a single level, such as UserData, Time.timeScale and GoogleAnalyticsV3.instance.events,
 * so expected counts and totals depend on the prefs each helper seeds. The assembly attribute in
 * GameTest stops tests from running in parallel, because all of them share Engine.Out and these
 * statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The gameplay scene's jobs, from a level chosen in the menus.
/// </summary>
public class GameplayTests : GameTest
{
    [Fact]
    public void StartOfPlayPlacesThePlayerInItsPaintWithHudAndMinimap()
    {
        // The seeded paint index 1 is expected to colour Player/Body red.
        ToLevel("Hatch0CurrentPaint=1");
        Assert.True(Shown("gameplayui"));
        Assert.Equal("60", Label("gameplayui/timeLbl"));
        Assert.True(Shown("Mode1Level1"));
        Assert.False(Shown("Mode1Level2"));
        // Assert.Equal on Vector3 uses struct field equality with no tolerance, so the player must
        // sit exactly on the level's Start point.
        Assert.Equal(Find("Mode1Level1/Start").transform.position, Find("Player").transform.position);
        Assert.Equal(Color.red, Find("Player/Body").GetComponent<MeshRenderer>().material.color);
        Assert.True(Shown("MapUIPanel(Clone)"));
        Assert.Equal("Top", Object.FindObjectOfType<NativeAdTest>().placement);
        // The banner is checked through the log text, which GameTest captures from Engine.Out.
        Assert.Contains("defaultBanner at 350,0", output.ToString());
        // Each analytics event is matched as one whole string, so any change to its fields or
        // separators fails this check.
        Assert.Contains("1.12 / Level Start / 1 - 1 / -1", GoogleAnalyticsV3.instance.events);
    }

    [Fact]
    public void ClockRunsOutIntoTheFailScreenOnce()
    {
        ToLevel();
        // After 10 s of the 60 s clock, the label reads 50.
        Run("wait 10");
        Assert.Equal("50", Label("gameplayui/timeLbl"));
        Run("tap gameplayui pause", "wait 5");
        // The precision argument rounds both values to one decimal, so the 5 s spent paused must
        // leave the remaining time within about 0.05 of 50.
        Assert.Equal(50, UserData.remainingTimeForLevel, 1);
        // The extra 50.1 s runs past the remaining 50 s. The LevelFail sound is expected at once,
        // but the fail screen only within the following 2 s.
        Run("tap pausemenu Resume", "wait 50.1");
        Assert.Equal("LevelFail", SoundManager.Instance.GameEffectsScource.lastOneShot.name);
        Assert.False(Shown("levelfail"));
        Run("wait 2");
        Assert.True(Shown("levelfail"));
        // Assert.Single with a value demands exactly one matching event, so the time-up must be
        // reported once and not on every later frame.
        Assert.Single(GoogleAnalyticsV3.instance.events, "1.12 / Level Timeup / 1 - 1 / -1");
        Assert.Contains("1.12 / Level Fail / 1 - 1 / -1", GoogleAnalyticsV3.instance.events);
    }

    [Fact]
    public void ParkingCompletesTheLevelOnceAfterADelay()
    {
        ToLevel();
        // Entering twice must still give a single completion. The screen is expected to be hidden
        // at 1.4 s and shown by 1.6 s.
        Run("enter Player Parking", "enter Player Parking", "wait 1.4");
        Assert.False(Shown("levelcomplete"));
        // The extra 60 s would use up the whole clock, so the levelfail check expects completion
        // to keep the countdown from failing the level.
        Run("wait 0.2", "wait 60");
        Assert.True(Shown("levelcomplete"));
        Assert.False(Shown("levelfail"));
        Assert.Single(GoogleAnalyticsV3.instance.events, "1.12 / Level Complete / 1 - 1 / -1");
    }

    [Fact]
    public void ParkingStopsTheCar()
    {
        ToLevel();
        Rigidbody body = Find("Player").GetComponent<Rigidbody>();
        Assert.False(body.isKinematic);
        // There is no wait after entering, so the body must be kinematic and still within the same
        // command.
        Run("enter Player Parking");
        Assert.True(body.isKinematic);
        Assert.Equal(Vector3.zero, body.velocity);
    }

    [Fact]
    public void ThePlayersSoundObjectFollowsTheSoundSetting()
    {
        ToLevel();
        // The sound object is expected to follow the pause state as well as the isSound setting.
        Assert.True(Shown("Player/Audio"));
        Run("tap gameplayui pause");
        Assert.False(Shown("Player/Audio"));
        Run("tap pausemenu Resume");
        Assert.True(Shown("Player/Audio"));
        // This second ToLevel appends isSound=0 to the same prefs file and starts again, so the
        // sound object must begin hidden.
        ToLevel("isSound=0");
        Assert.False(Shown("Player/Audio"));
    }

    [Fact]
    public void TheParkingMarkerSwingsBetweenClearAndSolid()
    {
        ToLevel();
        Material marker = Find("Parking").GetComponent<MeshRenderer>().material;
        // The alpha is sampled at 1, 4 and 5 s and compared to one decimal. The green channel
        // stays exactly 1 throughout.
        Run("wait 1");
        Assert.Equal(0.7f, marker.color.a, 1);
        Run("wait 3");
        Assert.Equal(0.2f, marker.color.a, 1);
        Run("wait 1");
        Assert.Equal(0.5f, marker.color.a, 1);
        Assert.Equal(1, marker.color.g);
    }

    [Fact]
    public void LevelCompleteGivesStarsCoinsAndTheNextLevel()
    {
        ToLevel();
        // Parking after 35 s and waiting out the 2 s delay earns two stars but not three.
        Run("wait 35", "enter Player Parking", "wait 2");
        Assert.True(Shown("levelcomplete/star2"));
        Assert.False(Shown("levelcomplete/star3"));
        // The truncating cast passes for any remaining time from 24 up to, but not including, 25.
        Assert.Equal(24, (int)UserData.remainingTimeForLevel);
        Assert.Equal("123", Label("levelcomplete/TotalLabel"));
        // 1123 is the 123 shown added to a starting balance of 1000, the same base that the fail
        // test's 1020 implies.
        Assert.Equal(1123, UserData.totalCoins);
        // The first mode's unlocked index moves from 0 to 1, which is expected to unlock Level2 in
        // the Downtown grid.
        Assert.Equal(1, UserData.unlockedLevel[0]);
        Assert.False(Find("ModesLevelGrid/Downtown/Level2").GetComponent<Level>().IsLocked);
        Assert.False(Shown("levelcomplete/nextBtn"));
        Assert.True(Shown("levelcomplete/Results"));
        Assert.False(Shown("levelcomplete/Rewards"));
        // Results are shown first. Next swaps them for Rewards and reveals nextBtn after 2 s.
        Run("tap levelcomplete Next", "wait 2");
        Assert.False(Shown("levelcomplete/Results"));
        Assert.True(Shown("levelcomplete/Rewards"));
        Assert.True(Shown("levelcomplete/nextBtn"));
        Run("tap levelcomplete Continue", "wait 0.1");
        Assert.True(Shown("vehiclemenu"));
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal("2/72", Label("vehiclemenu/starsLbl"));
        // Replaying Level1 with 45 s used earns fewer stars. The total must stay 2/72, so a worse
        // replay does not lower the stars already counted.
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "wait 0.2", "tap levelsmenu/ModesLevelGrid/Downtown/Level1 LevelClick",
            "wait 2.2", "tap loading DisableLoading", "wait 45", "enter Player Parking", "wait 2");
        Assert.True(Shown("levelcomplete/Results"));
        Assert.False(Shown("levelcomplete/Rewards"));
        Assert.False(Shown("levelcomplete/star2"));
        Run("tap levelcomplete Continue", "wait 0.1");
        Assert.Equal("2/72", Label("vehiclemenu/starsLbl"));
    }

    [Fact]
    public void TheLastLevelOfAModeOpensTheNextMode()
    {
        ToVehicles("currentLevel=7", "Mode1TIMEATTACKLevel 87Lock=0");
        // This route waits 2.1 s instead of 0.2 s plus 2.2 s before DisableLoading. Parking at
        // once, with almost the whole clock left, still shows star1.
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "tap levelsmenu/ModesLevelGrid/Downtown/Level8 LevelClick",
            "wait 2.1", "tap loading DisableLoading", "enter Player Parking", "wait 2");
        Assert.True(Shown("levelcomplete/star1"));
        // Finishing Level8 is expected to unlock both Mode2 and the first Harbour level.
        Assert.False(Find("modesmenu/Mode2").GetComponent<Mode>().IsLocked);
        Assert.False(Find("ModesLevelGrid/Harbour/Level1").GetComponent<Level>().IsLocked);
    }

    [Fact]
    public void LevelFailShowsAndPaysTheRewardThenRestarts()
    {
        ToLevel();
        // 62 s covers the 60 s clock plus the 2 s before the fail screen.
        Run("wait 62");
        Assert.Equal("$20", Label("levelfail/levelBonusLbl"));
        Assert.Equal("$20", Label("levelfail/totalLbl"));
        // 1000 plus the $20 fail bonus gives 1020.
        Assert.Equal(1020, UserData.totalCoins);
        Run("tap levelfail Restart");
        Assert.True(Shown("loading"));
        Run("wait 2.1", "tap loading DisableLoading");
        Assert.Equal("60", Label("gameplayui/timeLbl"));
        // Restarting must not leave a second minimap clone behind.
        Assert.Single(Engine.Objects(), g => g.name == "MapUIPanel(Clone)");
        Run("wait 62", "tap levelfail Continue", "wait 0.1");
        Assert.True(Shown("vehiclemenu"));
        // The second failure adds another 20, giving 1040. Saved quits the host and reads the
        // tab-separated line that PlayerPrefs.Write puts in the file.
        Assert.Contains("TotalCoins\ti\t1040", Saved());
    }

    [Fact]
    public void PauseFreezesTimeShowsControlsAndLeads()
    {
        ToLevel("Control=2", "isSound=0");
        Run("tap gameplayui pause");
        Assert.Equal(0, Time.timeScale);
        // The seeded Control=2 is expected to highlight SteeringControl, and isSound=0 to show
        // SoundOFF.
        Assert.Equal(Color.green, Find("pausemenu/SteeringControl").GetComponent<UISprite>().color);
        Assert.True(Shown("pausemenu/SoundOFF"));
        Run("tap pausemenu Options");
        Assert.True(Shown("settingmenu"));
        // Switching the touch-control slider on is expected to change the highlighted control to
        // ButtonsControl.
        Run("set settingmenu/TouchControlSlider on", "tap settingmenu Back");
        Assert.True(Shown("pausemenu"));
        Run("tap pausemenu Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("gameplayui"));
        Run("tap gameplayui pause");
        Assert.Equal(Color.green, Find("pausemenu/ButtonsControl").GetComponent<UISprite>().color);
        // Restart must reset Time.timeScale from the paused 0 back to 1. After 1 s of play, the
        // fresh 60 s clock reads 59.
        Run("tap pausemenu Restart", "wait 2.1", "tap loading DisableLoading", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("59", Label("gameplayui/timeLbl"));
        Assert.Single(Engine.Objects(), g => g.name == "MapUIPanel(Clone)");
        Run("tap gameplayui pause", "tap pausemenu Home", "wait 0.1");
        Assert.True(Shown("vehiclemenu"));
        // Going home removes the minimap clone as well as the Player.
        Assert.DoesNotContain(Engine.Objects(), g => g.name == "MapUIPanel(Clone)");
        Assert.False(Shown("pausemenu"));
    }

    [Fact]
    public void DrivingButtonsSteerAndTiltTakesOverWhenSwitchedOn()
    {
        ToLevel();
        Run("tap gameplayui OnLeftPress", "wait 0.1");
        // Holding left for 0.1 s is expected to ramp steering to -0.24, compared to three
        // decimals.
        Assert.Equal(-0.24f, DrivingInput.steer, 3);
        Run("tap gameplayui OnRightPress", "tap gameplayui OnLeftRelease", "wait 1");
        // Pressing right while left is held, then releasing left, reaches full right steering of 1
        // within 1 s.
        Assert.Equal(1, DrivingInput.steer);
        Run("tap gameplayui OnAccelPress", "tap gameplayui OnNitroPress", "tap gameplayui OnRightRelease");
        Assert.True(DrivingInput.isAccel && DrivingInput.isNitro);
        // Releasing right returns steering to 0 with no wait.
        Assert.Equal(0, DrivingInput.steer);
        // The first tilt comes before the Tilt object is active. Once it is active, a tilt of 0.3
        // steers by 0.3.
        Run("tilt 0.05 0 0", "tap Player/Tilt SetActive true", "tilt 0.3 0 0");
        Assert.Equal(0.3f, DrivingInput.steer);
        // A tilt of 0.05 is expected to count as no steering.
        Run("tilt 0.05 0 0");
        Assert.Equal(0, DrivingInput.steer);
    }

    [Fact]
    public void SniperHudMovesAimsShootsZoomsAndCountsKills()
    {
        ToLevel();
        Assert.True(Shown("gameplayui/joystick"));
        Run("set gameplayui/moveJoystick 0.5 1", "set gameplayui/lookJoystick 1 0");
        FPSController motor = Find("Player").GetComponent<FPSController>();
        // The move joystick's second axis is expected on z. The look joystick's x of 1 is expected
        // to give an aim of 0.5.
        Assert.Equal(new Vector3(0.5f, 0, 1), motor.moveDirection);
        Assert.Equal(new Vector2(0.5f, 0), motor.aimDirection);
        Run("tap gameplayui Shoot", "tap gameplayui Zoom");
        GunHanddle guns = Find("Player").GetComponent<GunHanddle>();
        // One shot takes the ammo to 4, and Reload below brings it back to 5.
        Assert.Equal(4, guns.CurrentGun.Ammo);
        Assert.True(guns.Zoomed && Shown("gameplayui/scope"));
        Run("set gameplayui/zoomSlider 0.6");
        // A slider value of 0.6 is expected to select zoom index 1 and snap the slider back to
        // 0.5.
        Assert.Equal(1, guns.ZoomIndex);
        Assert.Equal(0.5f, Find("gameplayui/zoomSlider").GetComponent<UISlider>().value);
        Run("tap gameplayui Reload");
        Assert.Equal(5, guns.CurrentGun.Ammo);
        Assert.False(Shown("gameplayui/scope"));
        Assert.False(Shown("gameplayui/weaponsPanel"));
        Run("tap gameplayui ChangeWeapon");
        // Opening the weapon panel is expected to pause with timeScale 0, and choosing a missile
        // to resume at 1.
        Assert.Equal(0, Time.timeScale);
        Run("tap gameplayui ChooseMissile");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("gameplayui/weaponsPanel"));
        Run("tap gameplayui EnemyKilled", "wait 2");
        // One kill out of one is expected to complete the level after 2 s.
        Assert.Equal("1/1", Label("gameplayui/killedLabel"));
        Assert.True(Shown("levelcomplete"));
    }

    [Fact]
    public void MinimapTurnsKeepsMarkersInTheCircleAndDropsThemWithTheirTargets()
    {
        ToLevel();
        Run("tap MapUIPanel(Clone) AddEnemy Animal1", "tap MapUIPanel(Clone) AddEnemy Animal2", "wait 2.1");
        Transform area = Find("MapUIPanel(Clone)/MapArea").transform;
        Assert.Equal(2, area.childCount);
        // The first marker sits at (20, 10, 0). The second has magnitude exactly 40, so a marker
        // that is farther out is expected to be held on the map's circle.
        Assert.Equal(new Vector3(20, 10, 0), area.GetChild(0).localPosition);
        Assert.Equal(40, area.GetChild(1).localPosition.magnitude, 3);
        Run("tap MapUIPanel(Clone) ZoomIn");
        // ZoomIn is expected to scale marker offsets by 1.5, taking (20, 10) to (30, 15).
        Assert.Equal(new Vector3(30, 15, 0), area.GetChild(0).localPosition);
        // This sets the body's rotation directly instead of through a host command. After 0.1 s
        // the map area is expected to turn by the same 30 degrees about z.
        Find("Player/Body").transform.localEulerAngles = new Vector3(0, 30, 0);
        Run("wait 0.1");
        Assert.Equal(30, area.localEulerAngles.z);
        Assert.Equal(Find("Player").transform.position.x, Find("MapUIPanel(Clone)/PlayerIcon").transform.position.x);
        // The parking icon is expected near the top of the map camera's view, at viewport y 0.95.
        Assert.Equal(0.95f, Find("MapCamera").GetComponent<Camera>().WorldToViewportPoint(Find("ParkingIcon").transform.position).y, 3);
        // A Destroyer contact is expected to remove Animal1 and its map marker together.
        Run("enter Destroyer Animal1", "wait 0.1");
        Assert.Null(GameObject.Find("Animal1"));
        Assert.Equal(1, area.childCount);
    }

    [Fact]
    public void EffectsFadeScrollAndProbe()
    {
        ToVehicles();
        // The level is entered without tapping DisableLoading, so the effects are sampled while
        // loading is still up.
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "tap levelsmenu/ModesLevelGrid/Downtown/Level1 LevelClick", "wait 1");
        Assert.Equal(0.7f, Find("Fade").GetComponent<SpriteRenderer>().color.a, 1);
        Assert.Equal(0.4f, Find("Fade").transform.localScale.x, 3);
        Assert.Equal(0.8f, Find("Fade").transform.position.y, 3);
        // Only the sign of the water's texture offset is checked, which shows that it has scrolled
        // toward negative x.
        Assert.True(Find("Water").GetComponent<MeshRenderer>().material.mainTextureOffset.x < 0);
        Run("wait 2.5");
        Assert.Null(GameObject.Find("Fade"));
        Run("tap Test SetActive true");
        // Activating the Test object is expected to write 0 as the last line of output.
        Assert.EndsWith("\n0\n", output.ToString());
    }
}
