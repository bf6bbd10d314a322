/*
 * Tests the settings screens for anti-aliasing, graphics quality, camera effects, sound and
 * control mode. Each test builds a screen whose Buttons call its handlers, then steps one frame so
 * Start applies the saved choice. It clicks a button and checks the engine setting, the
 * PlayerPrefs key and the button look. Restart and a rebuilt screen then show the choice survives.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The settings screens' buttons: an Image showing the sprite or colour, wired to the handler the inspector names.</summary>
public abstract class SettingsScene : Scene
{
    /// <summary>
    /// The Image goes on first so the Button has a graphic that handlers can recolour or re-sprite.
    /// </summary>
    protected static Button AddButton(UnityAction onClick)
    {
        Button button = Add<Image>("Button").gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}

public class DisplaySettingsTests : SettingsScene
{
    /// <summary>
    /// OnClick to OnClick4 map to none, low, normal and hight in order, so a button's index equals
    /// its level, 0 to 3.
    /// </summary>
    private static AALvl AddAntiAliasingScreen()
    {
        AALvl screen = Add<AALvl>("AntiAliasing");
        screen.none = AddButton(screen.OnClick);
        screen.low = AddButton(screen.OnClick2);
        screen.normal = AddButton(screen.OnClick3);
        screen.hight = AddButton(screen.OnClick4);
        screen.noneText = Add<Text>("NoneText");
        screen.lowText = Add<Text>("LowText");
        screen.normalText = Add<Text>("NormalText");
        screen.hightText = Add<Text>("HighText");
        return screen;
    }

    private static GraphicsSettings AddGraphicsScreen()
    {
        GraphicsSettings screen = Add<GraphicsSettings>("Graphics");
        screen.low = AddButton(screen.OnClick);
        screen.normal = AddButton(screen.OnClick2);
        screen.hight = AddButton(screen.OnClick3);
        screen.lowest = new Sprite();
        screen.lowPress = new Sprite();
        screen.normales = new Sprite();
        screen.normalPress = new Sprite();
        screen.high = new Sprite();
        screen.highPress = new Sprite();
        return screen;
    }

    private static void AssertAntiAliasing(AALvl screen, int level)
    {
        // Levels 0 to 3 map to 0, 2, 4 and 8 samples; level 2, for example, expects antiAliasing 4
        // and qualitylevelaa 2. The chosen button is green with black text, the others grey with
        // white text.
        Assert.Equal(new[] { 0, 2, 4, 8 }[level], QualitySettings.antiAliasing);
        Assert.Equal(level, PlayerPrefs.GetInt("qualitylevelaa"));
        Button[] buttons = { screen.none, screen.low, screen.normal, screen.hight };
        Text[] texts = { screen.noneText, screen.lowText, screen.normalText, screen.hightText };
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i == level ? Color.green : Color.gray, buttons[i].targetGraphic.color);
            Assert.Equal(i == level ? Color.black : Color.white, texts[i].color);
        }
    }

    private static void AssertQuality(GraphicsSettings screen, int button)
    {
        // Button indexes 0, 1 and 2 map to quality levels 0, 2 and 3, and only the pressed button
        // shows its Press sprite.
        Assert.Equal(new[] { 0, 2, 3 }[button], QualitySettings.GetQualityLevel());
        Assert.Equal(new[] { 0, 2, 3 }[button], PlayerPrefs.GetInt("qualitylevel"));
        Assert.Same(button == 0 ? screen.lowPress : screen.lowest, screen.low.image.sprite);
        Assert.Same(button == 1 ? screen.normalPress : screen.normales, screen.normal.image.sprite);
        Assert.Same(button == 2 ? screen.highPress : screen.high, screen.hight.image.sprite);
    }

    [Fact]
    public void EachAntiAliasingButtonSetsItsSamplesSavesTheLevelColoursItGreenAndARestartRestoresIt()
    {
        // restored carries the level clicked in the previous load. The first load expects 0 with
        // nothing saved, and the order 1, 2, 3, 0 ends back at the default.
        int restored = 0;
        foreach (int level in new[] { 1, 2, 3, 0 })
        {
            AALvl screen = AddAntiAliasingScreen();
            World.Step(0.1f);
            AssertAntiAliasing(screen, restored);
            new[] { screen.none, screen.low, screen.normal, screen.hight }[level].Click();
            AssertAntiAliasing(screen, level);
            restored = level;
            Restart();
        }
    }

    [Fact]
    public void LowNormalAndHighSetQualityLevelsZeroTwoThreeSaveItAndShowThePressedSpriteAcrossRestarts()
    {
        int restored = 0;
        // As above: the first load expects button 0 (quality 0), and each later load expects the
        // button clicked before the restart.
        foreach (int button in new[] { 1, 2, 0 })
        {
            GraphicsSettings screen = AddGraphicsScreen();
            World.Step(0.1f);
            AssertQuality(screen, restored);
            new[] { screen.low, screen.normal, screen.hight }[button].Click();
            AssertQuality(screen, button);
            restored = button;
            Restart();
        }
    }

    [Fact]
    public void StoredLevelsNoButtonGivesLeaveAntiAliasingQualityAndButtonsAsTheyAre()
    {
        // Stored values no button produces: 7 for anti-aliasing and 1 for quality.
        PlayerPrefs.SetInt("qualitylevelaa", 7);
        PlayerPrefs.SetInt("qualitylevel", 1);
        Restart();
        AALvl antiAliasing = AddAntiAliasingScreen();
        GraphicsSettings graphics = AddGraphicsScreen();
        // Engine values set after the screens are built must survive the first frame, and no
        // button may be recoloured or given a sprite.
        QualitySettings.antiAliasing = 4;
        QualitySettings.SetQualityLevel(3);
        World.Step(0.1f);
        Assert.Equal(4, QualitySettings.antiAliasing);
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(Color.white, antiAliasing.none.targetGraphic.color);
        Assert.Null(graphics.low.image.sprite);
    }
}

/// <summary>Each load starts the camera's effects opposite to the state expected, so Start has to set it.</summary>
public class CameraEffectSettingsTests : SettingsScene
{
    /// <summary>
    /// Puts all four image effects on one camera, each starting with the given flag.
    /// </summary>
    private static GameObject AddCamera(bool effectsEnabled)
    {
        Camera camera = Add<Camera>("MainCamera");
        camera.gameObject.AddComponent<RadialBlur>().enabled = effectsEnabled;
        camera.gameObject.AddComponent<DepthOfFieldDeprecated>().enabled = effectsEnabled;
        camera.gameObject.AddComponent<MotionBlur>().enabled = effectsEnabled;
        camera.gameObject.AddComponent<VignetteAndChromaticAberration>().enabled = effectsEnabled;
        return camera.gameObject;
    }

    [Fact]
    public void RadialBlurStartsOnFollowsTheButtonsAndBlureAcrossRestarts()
    {
        // Loads expect radial blur on, off, on: the first with no key saved, the others from the
        // click in the load before. blur turns the effect off and saves blure 1; blur2 turns it on
        // and saves 0.
        bool[] expected = { true, false, true };
        for (int load = 0; load < 3; load++)
        {
            RadialBlur effect = AddCamera(!expected[load]).GetComponent<RadialBlur>();
            BlurSetting setting = Add<BlurSetting>("RadialBlurSetting");
            setting.blur = AddButton(setting.OnClick2);
            setting.blur2 = AddButton(setting.OnClick);
            World.Step(0.1f);
            Assert.Equal(expected[load], effect.enabled);
            (expected[load] ? setting.blur : setting.blur2).Click();
            Assert.Equal(!expected[load], effect.enabled);
            Assert.Equal(expected[load] ? 1 : 0, PlayerPrefs.GetInt("blure", -1));
            Restart();
        }
    }

    [Fact]
    public void DepthOfFieldStartsOffFollowsTheButtonsAndBlurAcrossRestarts()
    {
        // Depth of field starts off. blurr2 turns it on and saves blur 1; blurr turns it off and
        // saves 2.
        bool[] expected = { false, true, false };
        for (int load = 0; load < 3; load++)
        {
            DepthOfFieldDeprecated effect = AddCamera(!expected[load]).GetComponent<DepthOfFieldDeprecated>();
            BlurSettings setting = Add<BlurSettings>("DepthOfFieldSetting");
            setting.blurr = AddButton(setting.OnClick2);
            setting.blurr2 = AddButton(setting.OnClick);
            World.Step(0.1f);
            Assert.Equal(expected[load], effect.enabled);
            (expected[load] ? setting.blurr : setting.blurr2).Click();
            Assert.Equal(!expected[load], effect.enabled);
            Assert.Equal(expected[load] ? 2 : 1, PlayerPrefs.GetInt("blur"));
            Restart();
        }
    }

    [Fact]
    public void MotionBlurOffClickTurnsTheCamerasMotionBlurOffOnTheNextFrameOncePerClick()
    {
        // A click turns motion blur off only on the next frame, and only once, so re-enabling it
        // afterwards sticks.
        MotionBlur effect = AddCamera(true).GetComponent<MotionBlur>();
        Button off = Add<Image>("MotionBlurOff").gameObject.AddComponent<Button>();
        off.gameObject.AddComponent<EffotionBlurOff>();
        World.Step(0.1f);
        off.Click();
        Assert.True(effect.enabled);
        World.Step(0.1f);
        Assert.False(effect.enabled);
        effect.enabled = true;
        World.Step(0.1f);
        Assert.True(effect.enabled);
    }

    [Fact]
    public void VignetteStartsOffFollowsTheButtonsAndVinttageAcrossRestarts()
    {
        // Vignette starts off. vinttag2 turns it on and saves vinttage 1; vinttag turns it off and
        // saves 2.
        bool[] expected = { false, true, false };
        for (int load = 0; load < 3; load++)
        {
            VignetteAndChromaticAberration effect = AddCamera(!expected[load]).GetComponent<VignetteAndChromaticAberration>();
            VignetteSetting setting = Add<VignetteSetting>("VignetteSetting");
            setting.vinttag = AddButton(setting.OnClick2);
            setting.vinttag2 = AddButton(setting.OnClick);
            World.Step(0.1f);
            Assert.Equal(expected[load], effect.enabled);
            (expected[load] ? setting.vinttag : setting.vinttag2).Click();
            Assert.Equal(!expected[load], effect.enabled);
            Assert.Equal(expected[load] ? 2 : 1, PlayerPrefs.GetInt("vinttage"));
            Restart();
        }
    }
}

public class SoundAndControlSettingsTests : SettingsScene
{
    [Fact]
    public void SoundStartsOnAndTheListenersPauseAndVolumeFollowTheButtonsAndMuteAcrossRestarts()
    {
        // The pause and volume set before the frame are the opposite of soundOn, so Start must
        // restore them. sound mutes (pause, volume 0, mute 1); sound2 unmutes (mute 0).
        bool[] soundOn = { true, false, true };
        for (int load = 0; load < 3; load++)
        {
            GameAudio audio = Add<GameAudio>("GameAudio");
            audio.sound = AddButton(audio.OnClick2);
            audio.sound2 = AddButton(audio.OnClick);
            AudioListener.pause = soundOn[load];
            AudioListener.volume = soundOn[load] ? 0f : 1f;
            World.Step(0.1f);
            Assert.Equal(!soundOn[load], AudioListener.pause);
            Assert.Equal(soundOn[load] ? 1f : 0f, AudioListener.volume);
            (soundOn[load] ? audio.sound : audio.sound2).Click();
            Assert.Equal(soundOn[load], AudioListener.pause);
            Assert.Equal(soundOn[load] ? 0f : 1f, AudioListener.volume);
            Assert.Equal(soundOn[load] ? 1 : 0, PlayerPrefs.GetInt("mute", -1));
            Restart();
        }
    }

    [Fact]
    public void ControlStartsOnAccelerometerAndTheShipSteersByTheModeTheButtonsAndVariantChooseAcrossRestarts()
    {
        // The sideways moves Steer must see: tilt mode moves 5 under a half tilt and ignores
        // touches, while touch mode moves -10 for a left touch and +10 for a right one and ignores
        // tilt.
        bool[] accelerometer = { true, false, true };
        float[] byTilt = { 5f, 0f, 0f };
        float[] byTouch = { 0f, -10f, 10f };
        for (int load = 0; load < 3; load++)
        {
            PlayerControl ship = Add<PlayerControl>("Ship");
            ControlSettings controls = Add<ControlSettings>("ControlSettings");
            controls.pC = ship;
            controls.acl = AddButton(controls.OnClick);
            controls.btn = AddButton(controls.OnClick2);
            bool chosen = accelerometer[load];
            PlayerControl.MobileInputMode mode = chosen ? PlayerControl.MobileInputMode.Accelerometer : PlayerControl.MobileInputMode.Touch;
            World.Step(0.1f);
            Assert.Equal(mode, ship.inputMode);
            // playerControl is 1 for accelerometer and 2 for touch, both on the ship and in prefs.
            Assert.Equal(chosen ? 1 : 2, ship.playerControl);
            Assert.Equal(chosen ? 1 : 2, PlayerPrefs.GetInt("playerControl"));
            Assert.Equal(chosen ? byTilt : byTouch, Steer(ship));
            (chosen ? controls.btn : controls.acl).Click();
            Assert.NotEqual(mode, ship.inputMode);
            Assert.Equal(chosen ? byTouch : byTilt, Steer(ship));
            Assert.Equal(chosen ? 2 : 1, ship.playerControl);
            Assert.Equal(chosen ? 2 : 1, PlayerPrefs.GetInt("playerControl"));
            // variant records the last click: 1 after btn and 0 after acl.
            Assert.Equal(chosen ? 1 : 0, PlayerPrefs.GetInt("variant", -1));
            Restart();
        }
    }

    /// <summary>How far sideways the ship moves in a second under a half tilt right, a touch on the left half, and one on the right half.</summary>
    private static float[] Steer(PlayerControl ship)
    {
        float[] moved = new float[3];
        for (int i = 0; i < 3; i++)
        {
            Input.acceleration = new Vector3(i == 0 ? 0.5f : 0f, 0f, 0f);
            Input.touches.Clear();
            if (i > 0)
            {
                // Touches at x 100 and x 600 stand for the left and right halves; each trial steps
                // one whole second.
                Input.touches.Add(new Touch { position = new Vector2(i == 1 ? 100f : 600f, 640f) });
            }
            float x = ship.transform.position.x;
            World.Step(1f);
            moved[i] = ship.transform.position.x - x;
        }
        // The last trial already left acceleration at zero, and clearing touches leaves no input
        // for later frames.
        Input.touches.Clear();
        return moved;
    }
}
