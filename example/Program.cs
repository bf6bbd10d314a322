// The start of the game on the stand-in engine. It does the engine's part and no more: it builds the
// scene in code as a scene file would hold it (the game's components with their inspector values,
// blank sprites and clips, buttons wired to the handlers the inspector names), runs the stand-in's
// frames and a short scripted session of taps, and prints what the screen shows after each step.
// Every value printed is read from the game's objects, labels and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Program
{
    /// <summary>
    /// Top-level objects made by Make, held inactive until BuildScene finishes; Main then activates
    /// them in the order they were made. Objects made with World.Prefab never enter this list.
    /// </summary>
    private static readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// The description last printed for each label and button. Changed prints only when a new one
    /// differs; null marks an item already reported hidden or destroyed, so it prints again once it
    /// shows.
    /// </summary>
    private static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    /// <summary>
    /// Info messages seen by Frames since the last report, without consecutive repeats; Show prints
    /// and empties it.
    /// </summary>
    private static readonly List<string> infos = new List<string>();
    private static PlayerControl ship;
    private static MenuSystem menus;
    private static GameObject reviveScreen;
    private static AudioSource sfx;
    private static Text coinsText;
    private static Text recordText;
    private static Text infoText;
    /// <summary>
    /// It starts empty, which no state string equals, so the first report always prints the engine
    /// line.
    /// </summary>
    private static string engineState = "";
    /// <summary>
    /// The screen named at the previous report; hidden items are listed as gone only when it
    /// matches the current one.
    /// </summary>
    private static string lastScreen = "";
    private static int heard;
    private static int steps;

    public static void Main()
    {
        // With the invariant culture, the F1 numbers print with a dot as decimal separator on any
        // machine, e.g. 12.5 rather than 12,5.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string dataPath = null;
        // When the variable is unset, a new temporary folder named by a fresh GUID is set for this
        // run and deleted at the end; a value set beforehand is left alone.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")))
        {
            dataPath = Path.Combine(Path.GetTempPath(), "game-example-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        }
        World.Clear();
        BuildScene();
        foreach (GameObject root in roots)
        {
            root.SetActive(true);
        }

        // The loop in Frames runs once for 0.1 s (t = 0 passes, t = 0.1 does not), so the first
        // report follows a single frame.
        Frames(0.1f);
        Show("The scene loads: the ship takes off");
        Tap("Buy 30000 coins");
        // FlyUntilCrash stops at the crash or after 600 frames, 60 s of game time, whichever comes
        // first.
        FlyUntilCrash();
        Show("Fly until the ship crashes");
        // This tap works only while the crash has the RenaissanceMenu showing, since Tap finds
        // buttons on active objects only.
        Tap("Revive for coins");
        FlyUntilCrash();
        Show("Fly on until it crashes again");
        // The names are found in turn, each on whatever screen the previous taps left; both Back
        // entries resolve to the Back of the screen then active.
        string[] taps = { "Settings", "Sound Off", "High", "AA 4x", "Blur Off", "Back", "Credits x2", "Yes", "Missions", "Claim 100 m", "Back" };
        foreach (string name in taps)
        {
            Tap(name);
        }

        World.Clear();
        // Only a folder this run created is removed, with everything in it.
        if (dataPath != null)
        {
            Directory.Delete(dataPath, true);
        }
    }

    private static void BuildScene()
    {
        // The four templates go through World.Prefab rather than Make, so they are not roots and
        // Main never activates them.
        GameObject sparks = World.Prefab(new GameObject("Sparks"));
        sparks.AddComponent<Sparks>();
        GameObject bullet = World.Prefab(new GameObject("Bullet"));
        bullet.AddComponent<Rigidbody>();
        GameObject ground = World.Prefab(new GameObject("Ground"));
        // A block 4 wide and 10 long matches LevelGenerator's default spacing of 4 between the x
        // of -4, 0 and 4, and its rowLength of 10.
        ground.AddComponent<BoxCollider>().size = new Vector3(4, 1, 10);
        GameObject wall = World.Prefab(new GameObject("Wall"));
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 6, 1);

        GameObject sound = Make("SoundManager", null);
        sfx = sound.AddComponent<AudioSource>();
        // SoundManager.PlaySfx looks these up by clip name, so each name must match the string a
        // caller passes; an unknown name plays nothing. ShopMenuItem, for one, asks for
        // ButtonInvalid.
        sound.AddComponent<SoundManager>().clips = new[] { new AudioClip("ButtonPress"), new AudioClip("ButtonInvalid"), new AudioClip("Bay"), new AudioClip("Mis_complate"), new AudioClip("DamagePlane") };

        GameObject cam = Make("Main Camera", null);
        cam.transform.position = new Vector3(0, 5, -10);
        cam.AddComponent<Camera>();
        // Show reads the RadialBlur found through Camera.main for its engine line.
        cam.AddComponent<RadialBlur>();
        cam.AddComponent<DepthOfFieldDeprecated>();
        cam.AddComponent<MotionBlur>();
        cam.AddComponent<VignetteAndChromaticAberration>();
        cam.AddComponent<ColorCorrectionCurves>();

        GameObject canvas = Make("Canvas", null);
        GameObject hud = Make("CoinsHUD", canvas);
        hud.AddComponent<CanvasGroup>();
        hud.AddComponent<CoinsHUD>();
        // coinsText and recordText feed the summary line of each report and are left out of the
        // per-label changes.
        coinsText = Label("RecordCoins", hud, "0");
        hud = Make("RecordHUD", canvas);
        hud.AddComponent<CanvasGroup>();
        RecordHUD recordHUD = hud.AddComponent<RecordHUD>();
        recordText = Label("RecordMeters", hud, "0 m");
        Label("RecordMetersHard", hud, "0 m");
        // Frames watches this label's own activity to collect info messages; GameManager hides it
        // at Start, and ShowInfo shows it again for infoTime seconds.
        infoText = Label("Info", canvas, "");

        GameObject shipObject = Make("Ship", null);
        shipObject.transform.position = new Vector3(0, 2, 0);
        ship = shipObject.AddComponent<PlayerControl>();
        // Seven speeds for the saved shipProp 1 to 7. With shipProp unset, PlayerPrefs.GetInt
        // gives 0, which is out of range, so the ship keeps its default 20 m/s; with shipProp 3 it
        // would fly at 30.
        ship.shipSpeeds = new float[] { 20, 25, 30, 35, 40, 45, 50 };
        shipObject.AddComponent<TriggerPlane>().Sparks = sparks.transform;
        Shooting shooting = shipObject.AddComponent<Shooting>();
        shooting.bullet = bullet.transform;
        shooting.MuzzleFlash = Make("MuzzleFlash", shipObject).transform;
        shooting.Fire = new AudioClip("Fire");
        shooting.Reload = new AudioClip("Reload");
        shooting.ammmo = Label("Ammo", canvas, "");
        shooting.catrigge = Label("Catrige", canvas, "");
        Make("BulletSpawnPoint", shipObject).transform.localPosition = new Vector3(0, 0, 2);
        shipObject.AddComponent<AudioSource>();
        // A collision makes PlayerControl set isCrashed and call GameManager.OnPlayerCrashed, once
        // until a revive clears isCrashed.
        shipObject.AddComponent<BoxCollider>();

        menus = Make("MenuSystem", canvas).AddComponent<MenuSystem>();
        MenuScreen main = Make("MainScreen", canvas).AddComponent<MenuScreen>();
        SettingsMenu settings = Make("SettingsScreen", canvas).AddComponent<SettingsMenu>();
        QuestMenu quests = Make("MissionsScreen", canvas).AddComponent<QuestMenu>();
        // The main screen must be first: MenuSystem.Start hides every screen and shows screens[0].
        // Show also walks this array to name the active screen.
        menus.screens = new MenuScreen[] { main, settings, quests };
        // Each GoTo pushes the main screen onto the MenuSystem history before switching.
        MakeButton(main.gameObject, "Settings", delegate { menus.GoTo(settings); });
        MakeButton(main.gameObject, "Missions", delegate { menus.GoTo(quests); });
        BayMany pack = Make("Buy 30000 coins", main.gameObject).AddComponent<BayMany>();
        pack.many = 30000;
        // With a null name the Button goes on the pack object itself, so Tap finds it under the
        // pack's own name.
        MakeButton(pack.gameObject, null, pack.OnClick);

        GameObject shopEntry = Make("CreditMultiplier", Make("Shop", main.gameObject));
        CreditMultiplier doubler = shopEntry.AddComponent<CreditMultiplier>();
        doubler.itemID = "CreditMultiplier";
        // Once bought, ShopItem saves ownership as PlayerPrefs int 1 under the key
        // CreditMultiplier.
        doubler.price = 2000;
        BayPUCredit entry = shopEntry.AddComponent<BayPUCredit>();
        entry.statusText = Label("CreditMultiplierPrice", shopEntry, "");
        entry.btnUp = MakeButton(shopEntry, "Credits x2", null);
        entry.menuVariant = Make("Confirm", shopEntry);
        // Yes and No sit under Confirm, so Tap can reach Yes only while Confirm is active.
        entry.btnOk = MakeButton(entry.menuVariant, "Yes", null);
        entry.btnNo = MakeButton(entry.menuVariant, "No", null);

        BuildSettings(settings);
        BuildMissions(quests);

        reviveScreen = Make("RenaissanceMenu", canvas);
        RenaissanceMenu revive = reviveScreen.AddComponent<RenaissanceMenu>();
        revive.btn1 = MakeButton(reviveScreen, "Revive for an ad", revive.ShowRewardedAd);
        revive.btn2 = MakeButton(reviveScreen, "Revive for coins", revive.CoinsReanim);
        revive.btn3 = MakeButton(reviveScreen, "Retry", null);
        revive.obj2 = Label("AdLabel", revive.btn1.gameObject, "View ads");
        revive.obj1 = Label("CoinsLabel", revive.btn2.gameObject, "25,000 coins");

        GameManager game = Make("GameManager", null).AddComponent<GameManager>();
        game.player = ship;
        game.menuSystem = menus;
        game.recordHUD = recordHUD;
        game.renaissanceMenu = reviveScreen;
        game.infoText = infoText;
        // Listing the doubler here makes GameManager.Start call its Apply whenever its ownership
        // was saved before the run.
        game.shopItems = new ShopItem[] { doubler };

        GameObject level = Make("LevelGenerator", null);
        LevelGenerator generator = level.AddComponent<LevelGenerator>();
        // Rows are built up to 40 m ahead of the ship rather than LevelGenerator's default 100.
        generator.viewDistance = 40f;
        ConstantSection runway = Section(level, "Runway", ground, 5);
        ConstantSection speedUp = Section(level, "SpeedUp", ground, 3);
        // SpeedUp carries these components because LevelGenerator sends OnSectionStarted to the
        // section's own GameObject, reaching every component there with that method.
        speedUp.gameObject.AddComponent<SectionMessage>().message = "Walls ahead!";
        speedUp.gameObject.AddComponent<SpeedIncreaser>().increaseFactor = 1.1f;
        ConstantSection walls = Section(level, "Walls", wall, 1);
        // LevelGenerator cycles through these in order, returning to the runway after the walls
        // complete.
        generator.sections = new LevelSection[] { runway, speedUp, walls };
    }

    private static void BuildSettings(SettingsMenu settings)
    {
        GameObject screen = settings.gameObject;
        Sprite on = new Sprite { name = "on" };
        Sprite onPress = new Sprite { name = "onPress" };
        Sprite off = new Sprite { name = "off" };
        Sprite offPress = new Sprite { name = "offPress" };
        GameAudio audio = Make("GameAudio", screen).AddComponent<GameAudio>();
        audio.on = on;
        audio.onPress = onPress;
        audio.off = off;
        audio.offPress = offPress;
        audio.sound2 = MakeButton(audio.gameObject, "Sound On", audio.OnClick);
        audio.sound = MakeButton(audio.gameObject, "Sound Off", audio.OnClick2);

        GraphicsSettings graphics = Make("GraphicsSettings", screen).AddComponent<GraphicsSettings>();
        graphics.lowest = new Sprite { name = "low" };
        graphics.lowPress = new Sprite { name = "lowPress" };
        graphics.normales = new Sprite { name = "normal" };
        graphics.normalPress = new Sprite { name = "normalPress" };
        graphics.high = new Sprite { name = "high" };
        graphics.highPress = new Sprite { name = "highPress" };
        graphics.low = MakeButton(graphics.gameObject, "Low", graphics.OnClick);
        graphics.normal = MakeButton(graphics.gameObject, "Normal", graphics.OnClick2);
        graphics.hight = MakeButton(graphics.gameObject, "High", graphics.OnClick3);

        AALvl aa = Make("AALvl", screen).AddComponent<AALvl>();
        aa.none = MakeButton(aa.gameObject, "AA None", aa.OnClick);
        aa.low = MakeButton(aa.gameObject, "AA 2x", aa.OnClick2);
        aa.normal = MakeButton(aa.gameObject, "AA 4x", aa.OnClick3);
        aa.hight = MakeButton(aa.gameObject, "AA 8x", aa.OnClick4);
        aa.noneText = Label("AA None Text", aa.none.gameObject, "None");
        aa.lowText = Label("AA 2x Text", aa.low.gameObject, "2x");
        aa.normalText = Label("AA 4x Text", aa.normal.gameObject, "4x");
        aa.hightText = Label("AA 8x Text", aa.hight.gameObject, "8x");

        BlurSetting blur = Make("BlurSetting", screen).AddComponent<BlurSetting>();
        blur.on = on;
        blur.onPress = onPress;
        blur.off = off;
        blur.offPress = offPress;
        blur.blur2 = MakeButton(blur.gameObject, "Blur On", blur.OnClick);
        blur.blur = MakeButton(blur.gameObject, "Blur Off", blur.OnClick2);

        MakeButton(screen, "Back", settings.ExitSettings);
    }

    private static void BuildMissions(QuestMenu quests)
    {
        GameObject panel = Make("Mission 100 m", quests.gameObject);
        Quest1 quest1 = panel.AddComponent<Quest1>();
        quest1.meters = 100;
        quest1.creditBonus = 500;
        quest1.imgQuest = panel.AddComponent<Image>();
        quest1.statusText = Label("Mission 100 m Status", panel, "");
        quest1.compl = MakeButton(panel, "Claim 100 m", quest1.OnClick);
        quest1.mission1 = panel;

        panel = Make("Mission 150 m total", quests.gameObject);
        Quest4 quest4 = panel.AddComponent<Quest4>();
        quest4.totDist = 150;
        quest4.creditBonus5 = 1000;
        quest4.imgQuest5 = panel.AddComponent<Image>();
        quest4.statusText5 = Label("Mission 150 m total Status", panel, "");
        quest4.schetmetrov = Label("Mission 150 m total Meters", panel, "");
        quest4.compl5 = MakeButton(panel, "Claim 150 m total", quest4.OnClick);
        quest4.mission4m1 = panel;

        MakeButton(quests.gameObject, "Back", quests.ExitQuest);
    }

    /// <summary>
    /// An object of the scene; a root stays inactive until the whole scene is built, so that, as
    /// when a scene loads, Awake and OnEnable see the inspector values.
    /// </summary>
    private static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
        {
            // Only roots are deactivated; a child stays active itself and shows once its root is
            // activated.
            go.SetActive(false);
            roots.Add(go);
        }
        else
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button on a new child object, or on the parent itself when name is null.</summary>
    private static Button MakeButton(GameObject parent, string name, UnityAction onClick)
    {
        GameObject go = name == null ? parent : Make(name, parent);
        // Describe reads button.image for the sprite name and tint, so every button here also gets
        // an Image on the same object.
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    private static ConstantSection Section(GameObject level, string name, GameObject block, int length)
    {
        ConstantSection section = Make(name, level).AddComponent<ConstantSection>();
        section.block = block;
        section.length = length;
        return section;
    }

    /// <summary>Runs frames of 0.1 s, noting each info message that shows.</summary>
    private static void Frames(float seconds)
    {
        // Steps are fixed at 0.1 s; the 0.001 margin keeps float rounding in t from adding a
        // frame, so 0.5 s runs five frames and 0.1 s runs one.
        for (float t = 0; t < seconds - 0.001f; t += 0.1f)
        {
            World.Step(0.1f);
            // An info message is recorded once while it stays up, and again only after a different
            // one has shown in between.
            if (infoText.gameObject.activeSelf && (infos.Count == 0 || infos[infos.Count - 1] != infoText.text))
            {
                infos.Add(infoText.text);
            }
        }
    }

    private static void FlyUntilCrash()
    {
        for (int i = 0; i < 600 && !ship.isCrashed; i++)
        {
            Frames(0.1f);
        }
    }

    /// <summary>A tap on the button of that name, if it is on the screen, then half a second of frames.</summary>
    private static void Tap(string name)
    {
        // GameObject.Find searches by name and skips inactive objects, so a button on a hidden
        // screen is reported as missing rather than clicked.
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("(no \"" + name + "\" button on the screen)");
        }
        else
        {
            go.GetComponent<Button>().Click();
        }
        Frames(0.5f);
        Show("Tap \"" + name + "\"");
    }

    private static void Show(string title)
    {
        steps++;
        Console.WriteLine();
        Console.WriteLine(steps + ". " + title);
        string screen = "";
        foreach (MenuScreen menu in menus.screens)
        {
            if (menu.gameObject.activeSelf)
            {
                screen = menu.name;
            }
        }
        // The revive screen is an overlay beside the menu screens, shown on a crash and hidden at
        // revive, so it is appended to the screen name.
        if (reviveScreen.activeSelf)
        {
            screen += " + RenaissanceMenu";
        }
        // Total distance comes straight from the key GameManager.OnPlayerCrashed adds each crash's
        // new meters to, e.g. crashes at 120 m and, after a revive, at 180 m add 120 and then 60.
        Console.WriteLine("   credits " + coinsText.text + " | record " + recordText.text + " | total distance " + PlayerPrefs.GetFloat("totalDistanseAllRace").ToString("F1") + " m | screen " + screen);
        Console.WriteLine("   ship at " + ship.transform.position.z.ToString("F1") + " m, " + ship.speed.ToString("F1") + " m/s" + (ship.isCrashed ? ", crashed" : ", flying"));
        if (infos.Count > 0)
        {
            Console.WriteLine("   info: " + string.Join(" / ", infos));
            infos.Clear();
        }
        // The loop writes to shown, so it walks a copy of the keys.
        foreach (Component item in new List<Component>(shown.Keys))
        {
            // An item counts as gone once it is destroyed or no longer active in the hierarchy;
            // its stored look becomes null so its return is printed afresh.
            if (shown[item] != null && (item == null || !item.gameObject.activeInHierarchy))
            {
                // After a change of screen the gone lines are left out, since every item of the
                // screen just left would otherwise be listed.
                if (screen == lastScreen)
                {
                    Console.WriteLine("   " + item.name + ": gone");
                }
                shown[item] = null;
            }
        }
        lastScreen = screen;
        // FindObjectsOfType returns only active objects, so hidden labels and buttons are not
        // described; each line prints only when its look changed since it last printed.
        foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (label != coinsText && label != recordText && label != infoText)
            {
                Changed(label, "\"" + label.text + "\"");
            }
        }
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            Changed(button, Describe(button));
        }
        string state = "sound " + (AudioListener.pause ? "muted" : "on") + ", quality level " + QualitySettings.GetQualityLevel() + ", anti-aliasing " + QualitySettings.antiAliasing + "x, radial blur " + (Camera.main.GetComponent<RadialBlur>().enabled ? "on" : "off");
        // The engine line is printed only when one of its four parts changed since the last
        // report.
        if (state != engineState)
        {
            Console.WriteLine("   engine: " + state);
            engineState = state;
        }
        List<string> sounds = new List<string>();
        // Only clips not yet printed are read, and only from the SoundManager's AudioSource;
        // sounds on other sources, such as the ship's, are not listed.
        while (heard < sfx.played.Count)
        {
            sounds.Add(sfx.played[heard].name);
            heard++;
        }
        // Clips played while AudioListener.pause is set are still listed, with a note that the
        // listener is muted.
        Console.WriteLine("   sounds: " + (sounds.Count == 0 ? "-" : string.Join(", ", sounds)) + (AudioListener.pause && sounds.Count > 0 ? " (the listener is muted)" : ""));
    }

    private static void Changed(Component item, string look)
    {
        string before;
        // A first sighting or a changed look prints a line and is stored; e.g. a button going from
        // [button on] to [button off] prints once, and a later report with the same look prints
        // nothing.
        if (!shown.TryGetValue(item, out before) || before != look)
        {
            Console.WriteLine("   " + item.name + ": " + look);
            shown[item] = look;
        }
    }

    private static string Describe(Button button)
    {
        string look = "[button";
        if (button.image.sprite != null)
        {
            look += " " + button.image.sprite.name;
        }
        Color c = button.image.color;
        // Only a non-white tint is shown, as red, green and blue in hex with alpha ignored: (1,
        // 0.5, 0) gives #FF8000, as Math.Round turns 127.5 into 128.
        if (c.r != 1f || c.g != 1f || c.b != 1f)
        {
            look += " #" + ((int)Math.Round(c.r * 255)).ToString("X2") + ((int)Math.Round(c.g * 255)).ToString("X2") + ((int)Math.Round(c.b * 255)).ToString("X2");
        }
        // A disabled Button component and a non-interactable one both show as not tappable.
        if (!button.enabled || !button.interactable)
        {
            look += ", not tappable";
        }
        return look + "]";
    }
}
