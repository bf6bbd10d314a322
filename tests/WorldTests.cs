/*
 * Covers four areas: HUD labels and the share intent, Play Games scores and achievements together
 * with section events, sky, sun and fog cross-fades, and moving scenery. Each test builds its
 * objects in code, advances time with World.Step or Run, and checks transforms, alphas,
 * RenderSettings or the recorded Social and AndroidJavaObject calls. The section tests feed a
 * LevelGenerator two sections, so that the components on the started section react together in one
 * step. SkySunAndFogTests derives from Scene rather than GameScene, so it runs without a ship.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class HudAndShareTests : GameScene
{
    [Fact]
    public void CoinsAndRecordLabelsRoundUpSlideAndFadeInAndOutAndNewRecordPulses()
    {
        AddGame();
        GameObject coinsObject = new GameObject("CoinsHUD");
        CanvasGroup coinsGroup = coinsObject.AddComponent<CanvasGroup>();
        Text coinsLabel = new GameObject("RecordCoins").AddComponent<Text>();
        coinsLabel.transform.SetParent(coinsObject.transform);
        CoinsHUD coins = coinsObject.AddComponent<CoinsHUD>();
        CanvasGroup recordGroup = recordHUD.GetComponent<CanvasGroup>();
        Transform record = recordHUD.transform.Find("RecordMeters");
        // Shown values are rounded up: 12.2 credits shows 13 and 12.1 m shows 13 m, while 7 m
        // stays 7 m.
        GameManager.TotalCredits = 12.2f;
        GameManager.RecordDistance = 12.1f;
        GameManager.RecordDistanceHard = 7f;
        World.Step(0.1f);
        Assert.Equal("13", coinsLabel.text);
        Assert.Equal("13 m", record.GetComponent<Text>().text);
        Assert.Equal("7 m", recordHUD.transform.Find("RecordMetersHard").GetComponent<Text>().text);

        // The coin and record panels are checked together because they slide and fade with the
        // same timing.
        void Both(float x, float alpha)
        {
            Assert.Equal(x, ((RectTransform)coinsObject.transform).anchoredPosition.x, 3);
            Assert.Equal(x, ((RectTransform)recordHUD.transform).anchoredPosition.x, 3);
            Assert.Equal(alpha, coinsGroup.alpha, 3);
            Assert.Equal(alpha, recordGroup.alpha, 3);
        }
        // Alpha is set to zero so that the fade-in starts from invisible.
        coinsGroup.alpha = 0;
        recordGroup.alpha = 0;
        coins.Show();
        recordHUD.Show();
        Run(0.3f);
        Both(-32f, 0.6f);
        Run(0.3f);
        Both(0f, 1f);
        coins.Hide();
        recordHUD.Hide();
        Run(0.3f);
        // Halfway through the hide, the panels have covered 36% of the way: x is 28.8 of the 80
        // units and alpha has fallen from 1 to 0.64.
        Both(-28.8f, 0.64f);
        Run(0.3f);
        Both(-80f, 0f);

        // A wall at the ship's own position makes it crash on the next steps.
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = ship.transform.position;
        // The pulse scales the labels above 1.4 by 0.3 s and back to 1 by 0.8 s.
        coins.OnNewRecord();
        Run(0.3f);
        Assert.True(ship.isCrashed);
        Assert.True(record.localScale.x > 1.4f);
        Assert.True(coinsLabel.transform.localScale.y > 1.4f);
        Run(0.5f);
        Assert.Equal(1f, record.localScale.x, 3);
        Assert.Equal(1f, coinsLabel.transform.localScale.y, 3);
    }

    [Fact]
    public void CrashShortOfTheRecordLeavesTheRecordLabelStill()
    {
        AddGame();
        // A record of 1000 m cannot be reached before the crash, so no pulse starts and the record
        // stays unchanged.
        GameManager.RecordDistance = 1000f;
        World.Step(0.1f);
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = ship.transform.position;
        for (int frame = 0; frame < 8; frame++)
        {
            World.Step(0.1f);
            Assert.Equal(1f, recordHUD.transform.Find("RecordMeters").localScale.x);
        }
        Assert.True(ship.isCrashed);
        Assert.Equal(1000f, GameManager.RecordDistance);
    }

    [Fact]
    public void ShareSavesAPngOfTheScreenAndStartsOneIntentWithItAndTheRecordText()
    {
        GameManager.RecordDistance = 1500f;
        ShareSocial share = Add<ShareSocial>("Share");
        World.Step(0.1f);
        share.ShareMe();
        // Half a second covers the capture and the share.
        Run(0.5f);
        string[] files = Directory.GetFiles(Application.persistentDataPath, "*.png");
        Assert.Single(files);
        byte[] png = File.ReadAllBytes(files[0]);
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[0..8]);
        // iswork is false again once the share has finished.
        Assert.False(share.iswork);
        AndroidJavaObject intent = null;
        int started = 0;
        // Scans the recorded Java calls for startActivity and keeps the intent that was passed to
        // it.
        foreach (AndroidJavaObject.JavaCall call in AndroidJavaObject.calls)
        {
            if (call.method == "startActivity")
            {
                started++;
                intent = (AndroidJavaObject)call.args[0];
            }
        }
        Assert.Equal(1, started);
        string text = null;
        string stream = null;
        string type = null;
        // Reads only the extras and the type that were set on that same intent.
        foreach (AndroidJavaObject.JavaCall call in AndroidJavaObject.calls)
        {
            if (call.target == intent && call.method == "putExtra" && (string)call.args[0] == "android.content.Intent.EXTRA_TEXT")
            {
                text = (string)call.args[1];
            }
            if (call.target == intent && call.method == "putExtra" && (string)call.args[0] == "android.content.Intent.EXTRA_STREAM")
            {
                stream = call.args[1].ToString();
            }
            if (call.target == intent && call.method == "setType")
            {
                type = (string)call.args[0];
            }
        }
        // The record distance goes into the text, here as 1500 meters.
        Assert.Equal("Overground\nMy new record! 1500 meters\nhttps://play.google.com/store/apps/details?id=com.dornera.overground", text);
        // The stream is the saved file's path, turned into a file URI.
        Assert.Equal("android.net.Uri.parse(file://" + files[0] + ")", stream);
        Assert.Equal("image/png", type);
    }
}

public class PlayGamesAndSectionEventTests : GameScene
{
    [Fact]
    public void SignedInPlayerPostsBothRecordsAndEarnedAchievementsAndNothingOnceSignedOut()
    {
        testGPGSmenu games = Games();
        ShipSkinMenuItem skin = games.ssmi;
        // The menu items that Games returns are inactive; the panel and the preview are added
        // first, and the preview is kept inactive.
        skin.menuVariant = new GameObject("Variant");
        skin.sas = Add<ShipActiveScreen>("Preview");
        skin.sas.gameObject.SetActive(false);
        skin.gameObject.SetActive(true);
        games.sitem.gameObject.SetActive(true);
        // A score of 1 is enough for the three-score achievement.
        games.threescoree.thescore = 1;
        AcivLvl level = games.gameObject.AddComponent<AcivLvl>();
        level.tga = games;
        level.number11 = 3;
        // Scores are rounded up (12000.2 to 12001, 3000.5 to 3001), and 12000 passes all three
        // distance thresholds.
        GameManager.RecordDistance = 12000.2f;
        GameManager.RecordDistanceHard = 3000.5f;
        World.Step(0.1f);
        Assert.True(Social.localUser.authenticated);

        skin.OnPressed();
        games.sitem.OnPressed();
        games.OnAddScoreToLeaderBorad();
        games.OnAddScoreToLeaderBoradHard();
        level.OnSectionStarted();
        Assert.Equal(new[] { "LEADERBOARD_ID_NORMAL=12001", "LEADERBOARD_ID_HARD=3001" }, Social.reportedScores.ConvertAll(s => s.Key + "=" + s.Value));
        Assert.Equal(new[] { "ACHIEVEMENT_ID_DISTANCE_1000", "ACHIEVEMENT_ID_DISTANCE_5000", "ACHIEVEMENT_ID_DISTANCE_10000", "ACHIEVEMENT_ID_SKIN", "ACHIEVEMENT_ID_SHOP_ITEM", "ACHIEVEMENT_ID_THREE_SCORE", "ACHIEVEMENT_ID_LEVEL_3" }, Achieved());
        // Every achievement is reported as complete, at 100.
        Assert.All(Social.reportedProgress, p => Assert.Equal(100.0, p.Value));

        // Once signed out, nothing more is reported, so the counts stay at 2 scores and 7
        // achievements.
        games.LogOut();
        Assert.False(Social.localUser.authenticated);
        games.OnAddScoreToLeaderBorad();
        games.OnAddScoreToLeaderBoradHard();
        games.AchivWings();
        Assert.Equal(2, Social.reportedScores.Count);
        Assert.Equal(7, Social.reportedProgress.Count);
    }

    [Fact]
    public void AchievementsWaitForTheSavedDistanceThresholdAndALevelFromOneToSix()
    {
        testGPGSmenu games = Games();
        AcivLvl level = games.gameObject.AddComponent<AcivLvl>();
        level.tga = games;
        // 7 is outside levels 1 to 6: it is saved, but no achievement is reported.
        level.number11 = 7;
        // Just below the 1000 threshold, so nothing is reported until the distance is exactly
        // 1000.
        GameManager.RecordDistance = 999.9f;
        World.Step(0.1f);
        level.OnSectionStarted();
        games.ThreeScore();
        Assert.Equal(7, PlayerPrefs.GetInt("number11"));
        Assert.Empty(Social.reportedProgress);
        GameManager.RecordDistance = 1000f;
        games.TooScore();
        Assert.Equal(new[] { "ACHIEVEMENT_ID_DISTANCE_1000" }, Achieved());
    }

    [Fact]
    public void SectionStartedByTheGeneratorRaisesSpeedShowsObjectsReportsLevelAndMessageASecondLater()
    {
        AddGame();
        testGPGSmenu games = Games();
        GameObject block = World.Prefab(new GameObject("Ground"));
        ConstantSection first = Add<ConstantSection>("First");
        first.block = block;
        // The first section is two blocks long, so the infinite tunnel starts in the same step.
        first.length = 2;
        ConstantSection tunnel = Add<ConstantSection>("Tunnel");
        tunnel.block = block;
        tunnel.isInfinite = true;
        tunnel.gameObject.AddComponent<SectionMessage>().message = "Tunnel";
        tunnel.gameObject.AddComponent<SpeedIncreaser>();
        TriggerObjOff lamps = tunnel.gameObject.AddComponent<TriggerObjOff>();
        lamps.obj1 = new GameObject("Lamp1");
        lamps.obj2 = new GameObject("Lamp2");
        // trueFalse true shows the lamps; the next test leaves it false and they stay hidden.
        lamps.trueFalse = true;
        AcivLvl level = tunnel.gameObject.AddComponent<AcivLvl>();
        level.tga = games;
        level.number11 = 2;
        Add<LevelGenerator>("Level").sections = new LevelSection[] { first, tunnel };
        World.Step(0.1f);
        // 22 fits a start speed of 20 raised by 10%; the next test's two increasers give 20 × 1.1
        // × 1.1 = 24.2.
        Assert.Equal(22f, ship.speed, 3);
        Assert.Equal("Speed Increased!", game.infoText.text);
        Assert.True(lamps.obj1.activeSelf && lamps.obj2.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("number11"));
        Assert.Equal(new[] { "ACHIEVEMENT_ID_LEVEL_2" }, Achieved());
        // The default speed text stays at 0.8 s, and the section's own message replaces it between
        // 0.8 and 1.0 s.
        Run(0.8f);
        Assert.Equal("Speed Increased!", game.infoText.text);
        Run(0.2f);
        Assert.Equal("Tunnel", game.infoText.text);
        Assert.True(game.infoText.gameObject.activeSelf);
    }

    [Fact]
    public void SpeedCompoundsOverSectionsAndObjectsStayHiddenWhenSetFalse()
    {
        AddGame();
        GameObject block = World.Prefab(new GameObject("Ground"));
        ConstantSection first = Add<ConstantSection>("First");
        first.block = block;
        first.length = 1;
        first.gameObject.AddComponent<SpeedIncreaser>();
        ConstantSection second = Add<ConstantSection>("Second");
        second.block = block;
        second.isInfinite = true;
        // A message set on the increaser replaces the default text.
        second.gameObject.AddComponent<SpeedIncreaser>().message = "Faster";
        TriggerObjOff lamps = second.gameObject.AddComponent<TriggerObjOff>();
        lamps.obj1 = new GameObject("Lamp1");
        lamps.obj2 = new GameObject("Lamp2");
        Add<LevelGenerator>("Level").sections = new LevelSection[] { first, second };
        World.Step(0.1f);
        Assert.Equal(24.2f, ship.speed, 3);
        Assert.Equal("Faster", game.infoText.text);
        Assert.False(lamps.obj1.activeSelf || lamps.obj2.activeSelf);
    }

    /// <summary>The Play Games object with its (inactive, unbought) skin and shop menu items and three score.</summary>
    private static testGPGSmenu Games()
    {
        testGPGSmenu games = Add<testGPGSmenu>("PlayGames");
        games.ssmi = MenuItem<ShipSkinMenuItem, ShipSkin>("Skin");
        games.sitem = MenuItem<ShopMenuItem, CreditMultiplier>("Multiplier");
        games.threescoree = games.gameObject.AddComponent<ThreeScore>();
        return games;
    }

    /// <summary>
    /// Adds the item and the menu to an object that stays inactive, with the status Text on the
    /// same object.
    /// </summary>
    private static T MenuItem<T, TItem>(string id) where T : ShopMenuItem where TItem : ShopItem
    {
        GameObject go = new GameObject(id);
        go.SetActive(false);
        go.AddComponent<TItem>().itemID = id;
        T menuItem = go.AddComponent<T>();
        menuItem.statusText = go.AddComponent<Text>();
        return menuItem;
    }

    private static string[] Achieved()
    {
        // Returns the achievement IDs in the order they were reported.
        return Social.reportedProgress.ConvertAll(p => p.Key).ToArray();
    }
}

public class SkySunAndFogTests : Scene
{
    [Fact]
    public void SectionStartCrossFadesSkySunAndFogAndRestartsResetThem()
    {
        // Saved mode 2 selects no hard sky here, so the reset keeps skySlide0.
        PlayerPrefs.SetInt("onMod", 2);
        // The camera's colour curves are needed because their saturation follows the fog fade.
        ColorCorrectionCurves curves = Add<Camera>("Main Camera").gameObject.AddComponent<ColorCorrectionCurves>();
        GameObject section = new GameObject("Section");
        SkySlide sky = Sky(section);
        SunSlide sun = section.AddComponent<SunSlide>();
        sun.sR = new[] { Add<SpriteRenderer>("Sun1"), Add<SpriteRenderer>("Sun2") };
        sun.sun = new[] { new Sprite(), new Sprite() };
        FogSlide fog = section.AddComponent<FogSlide>();
        fog.chenge_color = 1;
        SkyResset reset = Add<SkyResset>("SkyReset");
        reset.skySlide0 = sky;
        World.Step(0.1f);
        Assert.True(IsReset(sky));
        // Sending OnSectionStarted starts the sky, sun and fog fades of the section together.
        section.SendMessage("OnSectionStarted", SendMessageOptions.DontRequireReceiver);
        Run(1f);
        Assert.True(sky.sky_2.activeSelf);
        Assert.Equal(0.82f, sky.sR[0].material.color.a, 3);
        Assert.Equal(-0.64f, sky.sR[1].material.color.a, 3);
        Assert.Same(sun.sun[0], sun.sR[0].sprite);
        Assert.Same(sun.sun[1], sun.sR[1].sprite);
        // The sun's renderers show the same one-second alphas as the sky's, so the two fade in
        // step.
        Assert.Equal(0.82f, sun.sR[0].material.color.a, 3);
        Assert.Equal(-0.64f, sun.sR[1].material.color.a, 3);
        Assert.Equal(0.2f, RenderSettings.fogColor.b);
        Assert.Equal(0.37f, RenderSettings.fogColor.a, 3);
        Assert.Equal(0.37f, curves.saturation, 3);

        Run(6f);
        // By seven seconds the cross-fade is done: layer one is hidden and nearly transparent, and
        // layer two is almost opaque.
        Assert.False(sky.sky_1.activeSelf);
        Assert.Same(sky.sky[1], sky.sR[1].sprite);
        Assert.True(sky.sR[0].material.color.a < 0.05f && sky.sR[1].material.color.a > 0.95f);
        Assert.True(sun.sR[0].material.color.a < 0.05f && sun.sR[1].material.color.a > 0.95f);
        Assert.Equal(0.2f, RenderSettings.fogColor.r);
        Assert.True(RenderSettings.fogColor.a > 0.95f && curves.saturation > 0.95f);

        // RestartSky brings the sky back to its reset state, and RestartRetroFog sets the fog to
        // yellow at full alpha.
        reset.RestartSky();
        fog.RestartRetroFog();
        Assert.True(IsReset(sky));
        Assert.Equal(new Color(1f, 0.9f, 0.2f, 1f).ToString(), RenderSettings.fogColor.ToString());
    }

    [Fact]
    public void SkyResetTakesTheSkyOfTheModeSavedAtStart()
    {
        // Saved mode 1 makes the reset use skySlide00, the hard sky.
        PlayerPrefs.SetInt("onMod", 1);
        SkySlide normal = Sky(new GameObject("Normal"));
        SkySlide hard = Sky(new GameObject("Hard"));
        SkyResset reset = Add<SkyResset>("SkyReset");
        reset.skySlide0 = normal;
        reset.skySlide00 = hard;
        World.Step(0.1f);
        Assert.True(IsReset(hard));
        Assert.False(IsReset(normal));
        // Changing the mode after the start does not switch skies, because the choice made at the
        // start is kept.
        PlayerPrefs.SetInt("onMod", 0);
        hard.sky_1.SetActive(false);
        reset.RestartSky();
        Assert.True(IsReset(hard));
        Assert.False(IsReset(normal));
    }

    [Fact]
    public void WithNoSavedModeFirstSkyResetsAtStartAndRetryAndFogModeTwoFadesBlueBackToYellow()
    {
        // With no mode saved, the reset falls back to skySlide0.
        ColorCorrectionCurves curves = Add<Camera>("Main Camera").gameObject.AddComponent<ColorCorrectionCurves>();
        SkySlide sky = Sky(new GameObject("Sky"));
        sky.sky_1.SetActive(false);
        SkyResset reset = Add<SkyResset>("SkyReset");
        reset.skySlide0 = sky;
        FogSlide fog = Add<FogSlide>("Fog");
        fog.chenge_color = 2;
        // A second FogSlide with mode 3 sits on the same object; the assertions follow the blue
        // fog and its fade back to yellow.
        fog.gameObject.AddComponent<FogSlide>().chenge_color = 3;
        World.Step(0.1f);
        Assert.True(IsReset(sky));
        sky.sky_1.SetActive(false);
        // Layer one is hidden and made transparent, so that RestartSky has to restore both.
        sky.sR[0].material.color = new Color(1f, 1f, 1f, 0f);
        reset.RestartSky();
        Assert.True(IsReset(sky));
        fog.gameObject.SendMessage("OnSectionStarted", SendMessageOptions.DontRequireReceiver);
        Run(1f);
        Assert.Equal(1f, RenderSettings.fogColor.b);
        Assert.Equal(0.37f, RenderSettings.fogColor.a, 3);
        Assert.Equal(0.37f, curves.saturation, 3);
        Run(6f);
        Assert.Equal(new Color(1f, 0.9f, 0.2f, 1f).ToString(), RenderSettings.fogColor.ToString());
        Assert.Equal(1f, curves.saturation, 2);
    }

    /// <summary>A sky on the section: layers one and two, each an object with its renderer, both shown.</summary>
    private static SkySlide Sky(GameObject section)
    {
        SkySlide sky = section.AddComponent<SkySlide>();
        sky.sR = new[] { Add<SpriteRenderer>("Layer1"), Add<SpriteRenderer>("Layer2") };
        sky.sky_1 = sky.sR[0].gameObject;
        sky.sky_2 = sky.sR[1].gameObject;
        sky.sky = new[] { new Sprite(), new Sprite() };
        return sky;
    }

    private static bool IsReset(SkySlide sky)
    {
        // Reset means layer one is shown with the first sprite at full alpha, and layer two is
        // hidden with the second sprite at zero alpha.
        return sky.sky_1.activeSelf && !sky.sky_2.activeSelf && sky.sR[0].sprite == sky.sky[0] && sky.sR[0].material.color.a == 1f && sky.sR[1].sprite == sky.sky[1] && sky.sR[1].material.color.a == 0f;
    }
}

public class SceneryTests : GameScene
{
    [Fact]
    public void SceneryScalesTurnsAndBobsAndAHitPlaysDamageAndLeavesSparksThatVanish()
    {
        AddGame();
        RandomScaler rock = Add<RandomScaler>("Rock");
        rock.minScale = new Vector3(1, 2, 3);
        rock.maxScale = new Vector3(2, 4, 6);
        // The x range 350 to 10 wraps through zero, so the assertion below accepts either side of
        // it.
        rock.minAngle = new Vector3(350, 0, 0);
        rock.maxAngle = new Vector3(10, 90, 0);
        RorateAllObj turner = Add<RorateAllObj>("Turner");
        // -90 degrees per second over 0.1 s gives -9, which reads back as 351.
        turner.speed = -90;
        SlideMotion buoy = Add<SlideMotion>("Buoy");
        buoy.motionCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        World.Step(0.1f);
        Vector3 scale = rock.transform.localScale;
        Vector3 angle = rock.transform.eulerAngles;
        Assert.True(scale.x >= 1 && scale.x <= 2 && scale.y >= 2 && scale.y <= 4 && scale.z >= 3 && scale.z <= 6);
        Assert.True(angle.x % 360 >= 350 || angle.x % 360 <= 10);
        Assert.True(angle.y >= 0 && angle.y <= 90);
        Assert.Equal(351f, turner.transform.eulerAngles.y, 3);

        float y = buoy.transform.localPosition.y;
        ship.speed = 40;
        World.Step(0.1f);
        // At speed 40 the bob moves 0.025 per 0.1 s; Repeat undoes the wrap-around of the curve.
        Assert.Equal(0.025f, Mathf.Repeat(buoy.transform.localPosition.y - y, 1f), 4);
        y = buoy.transform.localPosition.y;
        ship.speed = 10;
        World.Step(0.1f);
        // At speed 10 it moves 0.0125, so four times the speed gives only twice the step.
        Assert.Equal(0.0125f, Mathf.Repeat(buoy.transform.localPosition.y - y, 1f), 4);

        GameObject sparks = World.Prefab(new GameObject("Sparks"));
        sparks.AddComponent<Sparks>();
        TriggerPlane plane = Add<TriggerPlane>("Plane");
        plane.Sparks = sparks.transform;
        plane.gameObject.AddComponent<BoxCollider>();
        // The plane is 0.5 ahead of the ship, so the ship reaches it in one step.
        plane.transform.position = ship.transform.position + new Vector3(0, 0, 0.5f);
        World.Step(0.1f);
        Assert.Equal(new[] { "DamagePlane" }, Played());
        GameObject clone = GameObject.Find("Sparks(Clone)");
        Assert.Equal(plane.transform.position.z, clone.transform.position.z);
        // The sparks clone is still there at 0.2 s and is gone by 0.4 s.
        Run(0.2f);
        Assert.True(clone != null);
        Run(0.2f);
        Assert.True(clone == null);
    }
}
