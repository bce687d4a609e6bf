// The scenes as code, in place of Unity's scene files: each builder creates what its scene holds and
// sets the values an inspector would. Fill then gives every still-empty widget or object field a
// child named after the field, and every [Serializable] field its instance, as Unity's serializer.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code for Host.Start: Menus makes the managers and the menu panels, GamePlay
/// one inactive level object per mode and level, the minimap prefab, the player and the props. Each
/// builder sets its own values first and then runs Fill on a single root, so only objects under
/// that root have their empty fields filled. Menus then groups the settings toggles and puts the
/// widget handlers into Host.OnChange, which has to come after Fill because those widget fields are
/// empty before it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// LevelsMenu and GamePlay size their arrays by modeNames, and VehicleMenu indexes carNames by
    /// vehicle slot, so data.vehicles must hold no more than three slots.
    /// </summary>
    static readonly string[] modeNames = { "Downtown", "Harbour", "Airport" };
    static readonly string[] carNames = { "Hatch", "Sedan", "Pickup" };

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static GameObject Make(string name, Transform parent, params Type[] scripts)
    {
        // Objects built with scripts start inactive and get their components while inactive, so
        // each panel made this way stays hidden until something activates it.
        GameObject go = Make(name, parent, false);
        foreach (Type t in scripts) go.AddComponent(t);
        return go;
    }

    static Utility.Currency Price(Enums.Currencies type, int value)
    {
        return new Utility.Currency { CurrencyType = type, Value = value };
    }

    static void Fill(GameObject root)
    {
        Type[] widgets = { typeof(GameObject), typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(UIToggle), typeof(UI2DSprite), typeof(CNJoystick), typeof(CNTouchpad) };
        // ToList takes a snapshot of the tree first, so children Fill creates are not walked and
        // their own scripts' fields stay as built.
        foreach (GameObject go in Engine.Tree(root).ToList())
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
                foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Only public fields without HideInInspector and declared in the game's own
                    // assembly, the one holding Car, are touched; fields inherited from library
                    // base classes are left alone.
                    if (f.IsDefined(typeof(HideInInspector)) || f.DeclaringType.Assembly != typeof(Car).Assembly) continue;
                    Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    if (!widgets.Contains(type))
                    {
                        // A non-widget field gets a new instance only when it is null, not an
                        // array and not a delegate, and its type is [Serializable] and comes from
                        // the game's assembly; every other field keeps its value.
                        if (f.GetValue(script) == null && type.IsDefined(typeof(SerializableAttribute), false) && !f.FieldType.IsArray && type.Assembly == typeof(Car).Assembly && !typeof(Delegate).IsAssignableFrom(type))
                            f.SetValue(script, Activator.CreateInstance(type));
                        continue;
                    }
                    // A GameObject field gets a bare child; any other widget field gets a child
                    // carrying a new component of that type, and the field holds the component.
                    Func<string, object> child = name => type == typeof(GameObject) ? Make(name, go.transform) : (object)Make(name, go.transform).AddComponent(type);
                    // A single field's child takes the field's name, e.g. timeLbl; for an array
                    // with three null slots named icons the children are icons0, icons1 and
                    // icons2. Only null entries are replaced, and an array field that is itself
                    // null stays null.
                    if (!f.FieldType.IsArray && (UnityEngine.Object)f.GetValue(script) == null) f.SetValue(script, child(f.Name));
                    if (f.GetValue(script) is Array array)
                        for (int i = 0; i < array.Length; i++)
                            if ((UnityEngine.Object)array.GetValue(i) == null) array.SetValue(child(f.Name + i), i);
                }
    }

    public static void Menus()
    {
        GameObject user = Make("GameManager");
        user.AddComponent<UserData>();
        user.AddComponent<GameManager>();
        GameObject events = Make("GoogleEvents");
        events.AddComponent<GoogleAnalyticsV3>();
        events.AddComponent<GoogleEvents>();

        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        // Both sources are children of SoundManager, and every clip is given a name, which is what
        // show prints for the music.
        sound.BackgroundSource = Make("Background", sound.transform).AddComponent<AudioSource>();
        sound.GameEffectsScource = Make("Effects", sound.transform).AddComponent<AudioSource>();
        sound.MenuBackgroundSound = new AudioClip { name = "MenuMusic" };
        sound.GameBackgroundSound = new AudioClip { name = "GameMusic" };
        sound.ButtonPressSound = new AudioClip { name = "Click" };
        sound.Coinsound = new AudioClip { name = "Coins" };
        sound.LevelCompleteSound = new AudioClip { name = "LevelComplete" };
        sound.LevelFailSound = new AudioClip { name = "LevelFail" };

        Make("AdsManager").AddComponent<AdsManager>();
        GameObject nativeAd = Make("NativeAdTest");
        nativeAd.AddComponent<NativeAdTest>();
        nativeAd.AddComponent<DontDestroy>();
        Make("MetaData").AddComponent<MetaData>();
        Make("MenuThemeSettings").AddComponent<MenuThemeSettings>();
        Make("GameStatesManager").AddComponent<GameStatesManager>();
        Make("PushNotificationManager").AddComponent<PushNotificationManager>();
        Make("MenuScene").AddComponent<MenuScene>();

        AllMenus menus = Make("AllMenus").AddComponent<AllMenus>();
        // Every menu panel is a direct child of UICamera, which is where Host's show looks for
        // panels.
        Transform ui = Make("UICamera", menus.transform).AddComponent<UICamera>().transform;
        menus.mainmenu = Make("mainmenu", ui, typeof(MainMenuData), typeof(MainMenuListner));
        GameObject title = Make("Title", menus.mainmenu.transform);
        title.AddComponent<UILabel>().text = "Car Parking";
        title.AddComponent<MenuThemeLabel>().MainThemeColor_1 = true;
        Make("TitleBar", menus.mainmenu.transform).AddComponent<UISprite>().gameObject.AddComponent<MenuThemeSprite>().MainThemeSubColor_1 = true;
        menus.settingmenu = Make("settingmenu", ui, typeof(SettingsMenu));
        menus.vehiclemenu = VehicleMenu(ui);
        menus.modesmenu = Make("modesmenu", ui, typeof(ModeSelectionListener));
        menus.episodemenu = Make("episodemenu", ui, typeof(EpisodeMenuData), typeof(EpisodeMenuListener));
        // LevelsMenu fills in the modes menu too, so modesmenu has to be built before it.
        menus.levelsmenu = LevelsMenu(ui, menus.modesmenu.GetComponent<ModeSelectionListener>());
        menus.loading = Make("loading", ui, typeof(LoadingScene));
        GameObject touch = Make("TouchToStartLabel", menus.loading.transform);
        touch.AddComponent<Blink>().target = Make("Text", touch.transform);
        touch.GetComponent<Blink>().target.AddComponent<UILabel>().text = "Touch to start";
        menus.loading.GetComponent<LoadingScene>().TouchToStartLabel = touch;
        menus.loadingmenu = Make("loadingmenu", ui, false);
        menus.gameplayui = Make("gameplayui", ui, typeof(GameplayData), typeof(GameplayUIListener), typeof(DrivingInput),
                                typeof(SniperHudInput), typeof(PlayerInput), typeof(RacingHud));
        menus.gameplayui.GetComponent<PlayerInput>().weaponsPanel = Make("weaponsPanel", menus.gameplayui.transform, false);
        menus.pausemenu = Make("pausemenu", ui, typeof(PauseMenuData), typeof(PauseMenuListener));
        menus.levelfail = Make("levelfail", ui, typeof(LevelFailData), typeof(LevelFailListener));
        menus.levelcomplete = Make("levelcomplete", ui, typeof(LevelCompleteData), typeof(LevelCompleteListener));
        // Results gets a one-element array whose slot is already set, so Fill leaves it alone.
        menus.levelcomplete.GetComponent<LevelCompleteData>().Results = new[] { Make("Result1", menus.levelcomplete.transform).AddComponent<CarResult>() };
        menus.PopupMsg = Make("PopupMsg", ui, typeof(PopupMessage));
        menus.RatePopup = Make("RatePopup", ui, typeof(RateMessage));
        menus.ConfirmationMessage = Make("ConfirmationMessage", ui, typeof(ConfirmMessage));
        // The shop panel is not stored in AllMenus; Host's Find reaches it by the name shop.
        Make("shop", ui, typeof(ShopMenuListner), typeof(EnableDisable));
        // Fill places each created child under the object whose script declared the field, e.g.
        // timeLbl under gameplayui.
        Fill(menus.gameObject);

        SettingsMenu settings = menus.settingmenu.GetComponent<SettingsMenu>();
        // NGUI toggles that share a group act as one choice: the two quality toggles form group 1
        // and the three control choices group 2.
        settings.HighQualityToggle.group = settings.LowQualityToggle.group = 1;
        settings.TouchControlSlider.group = settings.TiltControlSlider.group = settings.SteerControlSlider.group = 2;
        // These are the handlers Host.Set runs after moving a widget; the keys are components Fill
        // created, so this block must stay after Fill.
        Host.OnChange[settings.SoundSlider] = settings.OnSoundVolumeChange;
        Host.OnChange[settings.MusicSlider] = settings.OnMusicVolumeChange;
        Host.OnChange[settings.SensitivitySlider] = settings.OnSensitivityChange;
        Host.OnChange[settings.HighQualityToggle] = settings.OnHighQualityClick;
        Host.OnChange[settings.LowQualityToggle] = settings.OnLowQualityClick;
        Host.OnChange[settings.TouchControlSlider] = settings.OnTouchControlClick;
        Host.OnChange[settings.TiltControlSlider] = settings.OnTiltControlClick;
        Host.OnChange[settings.SteerControlSlider] = settings.OnSteerControlClick;
        SniperHudInput sniper = menus.gameplayui.GetComponent<SniperHudInput>();
        Host.OnChange[sniper.zoomSlider] = sniper.OnZoomSliderChange;
    }

    static GameObject VehicleMenu(Transform ui)
    {
        GameObject menu = Make("vehiclemenu", ui, typeof(VehicleSelectionData), typeof(VehicleSelectionListener));
        VehicleSelectionData data = menu.GetComponent<VehicleSelectionData>();
        // Car i takes carNames[i], vehiclesPrices[i], class i and rank 3 - i, and only car 0 is
        // unlocked. Car 2 is Pickup, Rank 1, speed 0.5, acceleration 0.4, nitro 0.3, handling 0.4,
        // costing 2000 coins.
        for (int i = 0; i < data.vehicles.Length; i++)
        {
            data.vehicles[i] = Make(carNames[i], menu.transform, false);
            Car car = data.vehicles[i].AddComponent<Car>();
            car.CarNo = i;
            car.Name = carNames[i];
            car.CarClass = (Enums.CarClass)i;
            car.Rank = "Rank " + (3 - i);
            car.IsLocked = i > 0;
            car.Price = Price(Enums.Currencies.COINS, GameConstants.vehiclesPrices[i]);
            car.Speed = Upgrade("Speed", 0.3f + 0.1f * i);
            car.Acc = Upgrade("Acceleration", 0.2f + 0.1f * i);
            car.Nos = Upgrade("Nitro", 0.1f + 0.1f * i);
            car.Handle = Upgrade("Handling", 0.4f);
            // Every car has the same three paints: white free and open, red for 200 coins and blue
            // for 10 gems, both locked.
            car.Paints = new[]
            {
                new Car.Paint { color = Color.white, Price = Price(Enums.Currencies.COINS, 0) },
                new Car.Paint { color = Color.red, Price = Price(Enums.Currencies.COINS, 200), IsLocked = true },
                new Car.Paint { color = Color.blue, Price = Price(Enums.Currencies.GEMS, 10), IsLocked = true },
            };
            car.Maintain = new Car.Maintenance { Level = 1, Price = Price(Enums.Currencies.COINS, 300) };
            car.CarMaterials = new[] { Make("Body", car.transform).AddComponent<MeshRenderer>() };
        }
        data.carStats = Make("CarStats", menu.transform).AddComponent<CarStats>();
        data.ColliderPanel = Make("ColliderPanel", menu.transform, false);

        // ParentPanel gets a grid and a UICenterOnChild, so Host's center command works on its
        // children.
        data.PaintPanel = Make("PaintPanel", menu.transform);
        Paints paints = data.PaintPanel.AddComponent<Paints>();
        paints.PaintButtonObj = Make("PaintButton", data.PaintPanel.transform, typeof(PaintButton));
        paints.ParentPanel = Make("ParentPanel", data.PaintPanel.transform).transform;
        paints.ParentPanel.gameObject.AddComponent<UIGrid>();
        paints.ParentPanel.gameObject.AddComponent<UICenterOnChild>();

        data.MaintenancePanel = Make("MaintenancePanel", menu.transform, typeof(Maintenance));
        data.UpgradesPanel = Make("UpgradesPanel", menu.transform, typeof(Upgrades));
        Upgrades upgrades = data.UpgradesPanel.GetComponent<Upgrades>();
        // The four upgrade buttons are children of the Upgrades panel, each with a BoxCollider.
        upgrades.Speed = UpgradeButton("Speed", upgrades);
        upgrades.Acc = UpgradeButton("Acc", upgrades);
        upgrades.Nos = UpgradeButton("Nos", upgrades);
        upgrades.Handle = UpgradeButton("Handle", upgrades);
        return menu;
    }

    static Car.Upgrade Upgrade(string name, float initial)
    {
        // Each stat has three upgrade steps costing 100, 200 and 300 coins, from its initial value
        // with a MaxValue of 1.
        return new Car.Upgrade
        {
            Name = name, InitialValue = initial, MaxValue = 1, MaxUpgradeLevels = 3,
            UpgradePrices = new[] { Price(Enums.Currencies.COINS, 100), Price(Enums.Currencies.COINS, 200), Price(Enums.Currencies.COINS, 300) },
        };
    }

    static UpgradeButton UpgradeButton(string name, Upgrades panel)
    {
        GameObject button = Make(name, panel.transform);
        button.AddComponent<BoxCollider>();
        return button.AddComponent<UpgradeButton>();
    }

    static GameObject LevelsMenu(Transform ui, ModeSelectionListener modesMenu)
    {
        GameObject menu = Make("levelsmenu", ui, typeof(LevelSelectionListener), typeof(LevelMenuData), typeof(LevelMenuListener));
        LevelSelectionListener listener = menu.GetComponent<LevelSelectionListener>();
        GameObject grid = Make("ModesLevelGrid", menu.transform);
        listener.ModesLevelGrid = grid.AddComponent<UIGrid>();
        grid.AddComponent<UICenterOnChild>();
        listener.LevelsContainers = new Levels[modeNames.Length];
        modesMenu.modes = new Mode[modeNames.Length];
        // For each mode m the Levels page under the grid and the Mode entry under the modes menu
        // are built together, and the Mode points at that page, so index m means the same mode in
        // both arrays.
        for (int m = 0; m < modeNames.Length; m++)
        {
            Levels levels = Make(modeNames[m], grid.transform).AddComponent<Levels>();
            levels.modeNo = m;
            levels.LevelsButtons = new Level[8];
            for (int l = 0; l < 8; l++)
            {
                Level level = Make("Level" + (l + 1), levels.transform).AddComponent<Level>();
                level.LevelNo = l;
                level.Name = "Level " + (l + 1);
                level.Type = Enums.LevelType.TIMEATTACK;
                level.modeType = (Enums.ModeType)m;
                // Only the first level of the first mode is open. Time drops 4 seconds per level
                // and 5 per mode: Downtown Level 1 has 60, Airport Level 8 has 60 - 28 - 10 = 22.
                level.IsLocked = m > 0 || l > 0;
                level.timeForLevel = 60 - 4 * l - 5 * m;
                level.MissionStatement = "Park in the marked bay before the clock runs out.";
                level.ThreeStarsCriteria = "More than half the time left";
                level.TwoStarsCriteria = "More than a third of the time left";
                level.OneStarCriteria = "Parked in time";
                levels.LevelsButtons[l] = level;
            }
            listener.LevelsContainers[m] = levels;

            Mode mode = Make("Mode" + (m + 1), modesMenu.transform).AddComponent<Mode>();
            mode.ModeNo = m;
            mode.Name = modeNames[m];
            mode.Type = (Enums.ModeType)m;
            mode.IsLocked = m > 0;
            mode.levels = levels;
            modesMenu.modes[m] = mode;
        }
        GameObject episodeLevels = Make("EpisodeLevels", menu.transform);
        // Eight episode level buttons, numbered 0 to 7, hang under EpisodeLevels.
        for (int l = 0; l < 8; l++) Make("LevelButton" + (l + 1), episodeLevels.transform).AddComponent<LevelButton>().LevelNo = l;
        return menu;
    }

    public static void GamePlay()
    {
        GameStartManager start = Make("GameStartManager").AddComponent<GameStartManager>();
        // A single green material is shared by every parking marker and its FadeMaterial.
        Material marker = new Material { color = new Color(0, 1, 0, 1) };
        start.levelsContainer = new LevelsContainer[modeNames.Length];
        for (int m = 0; m < modeNames.Length; m++)
        {
            start.levelsContainer[m] = new LevelsContainer();
            for (int l = 0; l < 8; l++)
            {
                // Level objects have no parent and start inactive, named e.g. Mode2Level3;
                // levelsContainer[m].levels must already hold at least eight slots.
                LevelData level = Make("Mode" + (m + 1) + "Level" + (l + 1), null, false).AddComponent<LevelData>();
                level.startingPosition = Make("Start", level.transform).transform;
                // Starts are spaced 10 apart by level and 20 by mode and turned 0, 90, 180 or 270
                // degrees, while the bay is offset (15, 0, 30) in world axes and does not turn
                // with the start. Mode2Level3 starts at (20, 0, -20) turned 180, with its bay at
                // (35, 0, 10).
                level.startingPosition.position = new Vector3(10 * l, 0, -20 * m);
                level.startingPosition.eulerAngles = new Vector3(0, 90 * (l % 4), 0);
                GameObject parking = Make("Parking", level.transform);
                // parking is the same tag the minimap's ParkingIcon gets as its TargetTag.
                parking.tag = "parking";
                parking.transform.position = level.startingPosition.position + new Vector3(15, 0, 30);
                parking.AddComponent<ParkingLot>();
                parking.AddComponent<BoxCollider>();
                parking.AddComponent<MeshRenderer>().material = marker;
                parking.AddComponent<FadeMaterial>().mat = marker;
                start.levelsContainer[m].levels[l] = level;
            }
        }
        start.mapPanel = MapPanel();
        // min and max mark corners at -100 and 100 on x and z; Animal2, at x = -150, lies outside
        // them.
        Make("min").transform.position = new Vector3(-100, 0, -100);
        Make("max").transform.position = new Vector3(100, 0, 100);

        GameObject player = Make("Player");
        player.tag = "Player";
        GameplayPlayer driver = player.AddComponent<GameplayPlayer>();
        driver.MeshMaterials = new[] { Make("Body", player.transform).AddComponent<MeshRenderer>() };
        driver.Audio = Make("Audio", player.transform);
        driver.Audio.AddComponent<AudioSource>();
        Make("Tilt", player.transform, typeof(TiltControl));
        player.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
        player.AddComponent<BoxCollider>();
        player.AddComponent<FPSController>();
        GunHanddle guns = player.AddComponent<GunHanddle>();
        guns.Guns = Enumerable.Range(1, 3).Select(i => Make("Gun" + i, player.transform).AddComponent<Gun>()).ToArray();
        guns.CurrentGun = guns.Guns[0];

        Make("Water").AddComponent<MeshRenderer>().gameObject.AddComponent<AnimateTileTexture>();
        GameObject fade = Make("Fade");
        fade.AddComponent<Fade>().fadeOutTexture = fade.AddComponent<SpriteRenderer>();
        Make("Destroyer").AddComponent<Collider2D>().gameObject.AddComponent<Destoyer>();
        Make("Test", null, typeof(Test)).GetComponent<Test>().o = player.transform;
        start.EnemyObjects = new[] { Make("Animal1"), Make("Animal2") };
        start.EnemyObjects[0].transform.position = new Vector3(20, 0, 10);
        start.EnemyObjects[1].transform.position = new Vector3(-150, 0, 40);
        foreach (GameObject animal in start.EnemyObjects) animal.AddComponent<Collider2D>();
        // Fill walks only the GameStartManager tree; the player, the props, the level objects and
        // the map prefab have no parent there and are not filled.
        Fill(start.gameObject);
    }

    /// <summary>The minimap panel prefab: kept inactive, GameStartManager makes the copy.</summary>
    static GameObject MapPanel()
    {
        GameObject panel = Make("MapUIPanel", null, false);
        Map map = panel.AddComponent<Map>();
        // The map corners sit at -50 and 50 locally, the camera 100 above with orthographic size
        // 20, and zoom is 2.
        map.minMap = Make("minMap", panel.transform).transform;
        map.minMap.localPosition = new Vector3(-50, -50, 0);
        map.maxMap = Make("maxMap", panel.transform).transform;
        map.maxMap.localPosition = new Vector3(50, 50, 0);
        map.mapArea = Make("MapArea", panel.transform).transform;
        map.enemyIndicater = Make("EnemyIndicator", panel.transform, typeof(UISprite)).transform;
        map.zoom = 2;
        Camera camera = Make("MapCamera", panel.transform).AddComponent<Camera>();
        // Three MapHandlers: one flagged as the camera, one as the player icon, and one that
        // targets objects tagged parking through that camera.
        camera.gameObject.AddComponent<MapHandler>().isCamera = true;
        camera.orthographicSize = 20;
        camera.transform.localPosition = new Vector3(0, 100, 0);
        Make("PlayerIcon", panel.transform).AddComponent<MapHandler>().isPlayer = true;
        MapHandler parkingIcon = Make("ParkingIcon", panel.transform).AddComponent<MapHandler>();
        parkingIcon.TargetTag = "parking";
        parkingIcon.mapCamera = camera;
        return panel;
    }
}
