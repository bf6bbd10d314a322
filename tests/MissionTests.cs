/*
 * Exercises the revive menu, the daily reset of revive counts, and the mission panels with their
 * counter badge. Each scene is built from plain GameObjects and driven by World.Step frames.
 * Revive tests crash the ship into a wall, click the menu buttons, and check the PlayerPrefs
 * counters, credits and button locks. Mission tests fill panels by reflection over their public
 * fields and feed progress through GameManager statics or PlayerPrefs keys. They then click the
 * claim button and check payment, hiding, and hiding again after Restart; the badge tests wire
 * every panel into one SchetQuest.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ReviveTests : GameScene
{
    /// <summary>
    /// Builds the game scene, three buttons under the revive menu, and a RenaissanceMenu holding
    /// them plus two labels. Only btn1 (ad) and btn2 (coins) get listeners, so btn3 is checked only
    /// for its interactable state.
    /// </summary>
    private RenaissanceMenu AddRevive()
    {
        AddGame();
        Button[] buttons = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject button = new GameObject("Button" + i);
            button.AddComponent<Image>();
            button.transform.SetParent(game.renaissanceMenu.transform);
            buttons[i] = button.AddComponent<Button>();
        }
        RenaissanceMenu menu = Add<RenaissanceMenu>("ReviveButtons");
        menu.btn1 = buttons[0];
        menu.btn2 = buttons[1];
        menu.btn3 = buttons[2];
        menu.obj1 = Add<Text>("CoinsLabel");
        menu.obj2 = Add<Text>("AdsLabel");
        menu.btn1.onClick.AddListener(menu.ShowRewardedAd);
        menu.btn2.onClick.AddListener(menu.CoinsReanim);
        return menu;
    }

    /// <summary>
    /// Places a 4×6×4 collider 5 units ahead of the ship and runs five 0.1 s frames so the ship
    /// flies into it. Every revive test relies on these two assertions, so the menu is open before
    /// any click.
    /// </summary>
    private void Crash()
    {
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<BoxCollider>().size = new Vector3(4, 6, 4);
        wall.transform.position = ship.transform.position + new Vector3(0, 0, 5);
        Run(0.5f);
        Assert.True(ship.isCrashed);
        Assert.True(game.renaissanceMenu.activeSelf);
    }

    [Fact]
    public void CrashedShipRevivesByAdThenByCoinsFliesOnAndTheButtonsLockForTwoSeconds()
    {
        RenaissanceMenu menu = AddRevive();
        // 30000 credits covers one coin revive at the 25000 cost checked below.
        GameManager.TotalCredits = 30000;
        Crash();
        float crashZ = ship.transform.position.z;
        menu.btn1.Click();
        Assert.False(ship.isCrashed);
        Assert.False(game.renaissanceMenu.activeSelf);
        Assert.Equal(1f, PlayerPrefs.GetFloat("pressbtnADS"));
        // The lock is checked at 1.9 s, when all three buttons must still be locked, and again at
        // 2.1 s, when all must be free, bracketing a two-second lock.
        Run(1.9f);
        Assert.False(menu.btn1.interactable || menu.btn2.interactable || menu.btn3.interactable);
        Run(0.2f);
        Assert.True(menu.btn1.interactable && menu.btn2.interactable && menu.btn3.interactable);
        // By then the revived ship has moved more than 40 units past the crash point.
        Assert.True(ship.transform.position.z > crashZ + 40);

        Crash();
        float credits = GameManager.TotalCredits;
        menu.btn2.Click();
        // The coin revive takes exactly 25000, compared to three decimals because credits are a
        // float.
        Assert.Equal(credits - 25000, GameManager.TotalCredits, 3);
        Assert.Equal(1f, PlayerPrefs.GetFloat("pressbtnCoin"));
        Assert.False(ship.isCrashed);
        Assert.False(game.renaissanceMenu.activeSelf);
        // Each successful revive plays ButtonPress once and nothing else.
        Assert.Equal(new[] { "ButtonPress", "ButtonPress" }, Played());
    }

    [Fact]
    public void FifthAdReviveIsTheLastAndFiveCoinRevivesRefuseTheCoinButton()
    {
        // Seeds 4 ad revives and 5 coin revives, so one ad revive remains and the coin button is
        // already spent when the menu opens.
        PlayerPrefs.SetFloat("pressbtnADS", 4);
        PlayerPrefs.SetFloat("pressbtnCoin", 5);
        RenaissanceMenu menu = AddRevive();
        GameManager.TotalCredits = 30000;
        Crash();
        Assert.False(menu.btn2.interactable);
        // The spent coin button is expected in this grey.
        Assert.Equal((Color)new Color32(88, 88, 88, 255), menu.btn2.image.color);
        menu.btn1.Click();
        Assert.False(ship.isCrashed);
        Assert.Equal(5f, PlayerPrefs.GetFloat("pressbtnADS"));
        // Waits out the two-second lock before the second crash.
        Run(2.5f);

        Crash();
        float credits = GameManager.TotalCredits;
        // With the fifth ad revive used, neither click revives: the ad count stays at 5, no
        // credits go and both buttons stay locked.
        menu.btn1.Click();
        menu.btn2.Click();
        Assert.True(ship.isCrashed);
        Assert.Equal(5f, PlayerPrefs.GetFloat("pressbtnADS"));
        Assert.Equal(credits, GameManager.TotalCredits);
        Assert.False(menu.btn1.interactable || menu.btn2.interactable);
    }

    [Fact]
    public void WithoutInternetTheAdReviveShowsTheOfflineMessageAndTheShipStaysDown()
    {
        RenaissanceMenu menu = AddRevive();
        Crash();
        // Set after the crash, so only the click sees the offline state.
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.btn1.Click();
        Assert.Equal("No internet connection!", menu.obj2.text);
        Assert.True(ship.isCrashed);
        Assert.True(game.renaissanceMenu.activeSelf);
        Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnADS"));
        // The refused click plays ButtonInvalid only.
        Assert.Equal(new[] { "ButtonInvalid" }, Played());
    }

    [Fact]
    public void SkippedOrFailedAdRevivesNothingAndFreesTheOtherButtons()
    {
        RenaissanceMenu menu = AddRevive();
        Crash();
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // Advertisement.result picks the outcome the next ad reports. Both outcomes run on the
            // same open menu and must leave the ship down, the count at 0 and the other buttons
            // usable.
            Advertisement.result = result;
            menu.btn1.Click();
            Assert.True(ship.isCrashed);
            Assert.True(game.renaissanceMenu.activeSelf);
            Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnADS"));
            Assert.True(menu.btn2.interactable && menu.btn3.interactable);
        }
    }

    [Fact]
    public void CoinReviveWithoutEnoughCoinsShowsTheMessageAndTakesNothing()
    {
        RenaissanceMenu menu = AddRevive();
        Crash();
        // No credits are set here, so the coin revive must be refused.
        float credits = GameManager.TotalCredits;
        menu.btn2.Click();
        Assert.Equal("Not enough coins!", menu.obj1.text);
        Assert.Equal(credits, GameManager.TotalCredits);
        Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnCoin"));
        Assert.True(ship.isCrashed);
        Assert.Equal(new[] { "ButtonInvalid" }, Played());
    }
}

public class ReviveCounterTests : Scene
{
    [Fact]
    public void UsedRevivesSetTheUnlockDayAndTheDayCheckClearsTheCountsOnTheNextFrame()
    {
        // Two ad and three coin revives are used. The first frame sets day_unlock to the next day
        // and stores schettt 2 while keeping the counts; the second frame runs the day check.
        PlayerPrefs.SetFloat("pressbtnADS", 2);
        PlayerPrefs.SetFloat("pressbtnCoin", 3);
        TimeDay timeDay = Add<TimeDay>("TimeDay");
        World.Step(0.1f);
        int today = DateTime.Now.Day;
        // On the 15th, for example, day_unlock is 16; on the 1st and the 31st the expected value
        // is 2.
        Assert.Equal(today == 1 || today == 31 ? 2 : today + 1, timeDay.day_unlock);
        Assert.Equal(2, PlayerPrefs.GetInt("schettt"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("pressbtnCoin"));
        World.Step(0.1f);
        // On the 31st the unlock day is 2, below the day, so the check keeps the counts.
        if (today != 31)
        {
            Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnADS"));
            Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnCoin"));
            Assert.Equal(1, PlayerPrefs.GetInt("schettt"));
        }
    }

    [Fact]
    public void CoinRevivesAloneAreKeptUntilProverkaStartsTheDayCheck()
    {
        // Only coin revives are set, so TimeDay starts nothing on its own: after 0.3 s the count
        // stays and day_unlock is still 0.
        PlayerPrefs.SetFloat("pressbtnCoin", 2);
        TimeDay timeDay = Add<TimeDay>("TimeDay");
        Run(0.3f);
        Assert.Equal(2f, PlayerPrefs.GetFloat("pressbtnCoin"));
        Assert.Equal(0, timeDay.day_unlock);
        // Calling proverka starts the same day check; the count assertion is skipped on the 31st,
        // as in the test above.
        timeDay.proverka();
        Run(0.2f);
        Assert.NotEqual(0, timeDay.day_unlock);
        if (DateTime.Now.Day != 31)
        {
            Assert.Equal(0f, PlayerPrefs.GetFloat("pressbtnCoin"));
        }
    }
}

public class MissionTests : GameScene
{
    /// <summary>A mission panel with its status text, image, claim button wired to OnClick (children) and inspector values.</summary>
    private MonoBehaviour Panel(Type type, float goal)
    {
        GameObject panel = new GameObject(type.Name);
        MonoBehaviour quest = (MonoBehaviour)panel.AddComponent(type);
        // Fills each public field by its type or name; a field matching no rule keeps its default.
        foreach (FieldInfo field in type.GetFields())
        {
            object value = null;
            if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(Button))
            {
                // A Text field named statusText… gets a child called Status so CheckFamily can
                // find it. Other children are named after their component type, which is why
                // lookups use "Button" and "Text".
                GameObject child = new GameObject(field.Name.StartsWith("statusText") ? "Status" : field.FieldType.Name);
                child.transform.SetParent(panel.transform);
                value = child.AddComponent(field.FieldType);
                if (value is Button claim)
                {
                    // RequireReceiver makes Unity report an error if nothing on the panel has an
                    // OnClick method.
                    claim.onClick.AddListener(() => panel.SendMessage("OnClick", SendMessageOptions.RequireReceiver));
                }
            }
            else if (field.FieldType == typeof(GameObject))
            {
                // Every GameObject field points at the panel itself, so hiding a mission object
                // hides the panel that activeSelf checks.
                value = panel;
            }
            else if (field.FieldType == typeof(PlayerControl))
            {
                value = ship;
            }
            else if (field.Name.StartsWith("meters") || field.Name.StartsWith("colPowerUp") || field.Name == "totDist")
            {
                value = goal;
            }
            else if (field.Name.StartsWith("creditBonus"))
            {
                // Each claim pays 500, matching the credits + 500 checks.
                value = 500;
            }
            else if (field.Name == "meteR")
            {
                value = true;
            }
            // A null value means no rule matched.
            if (value != null)
            {
                field.SetValue(quest, value);
            }
        }
        return quest;
    }

    /// <summary>Each panel of the family: not complete and refused below its goal of 100, then complete, paid once, hidden, and still hidden after a restart.</summary>
    private void CheckFamily(Action<MonoBehaviour, bool> progress, Func<bool> afterClaim, params Type[] family)
    {
        AddSound();
        ship = Add<PlayerControl>("Ship");
        // Each paid claim must add exactly one played sound, so Played().Length follows this
        // count.
        int claims = 0;
        foreach (Type type in family)
        {
            MonoBehaviour quest = Panel(type, 100);
            Button claim = quest.transform.Find("Button").GetComponent<Button>();
            Text status = quest.transform.Find("Status").GetComponent<Text>();
            // Below the goal: every family's progress puts its counter at 50 of 100.
            progress(quest, false);
            World.Step(0.1f);
            float credits = GameManager.TotalCredits;
            Assert.Equal("Mission not Complete", status.text);
            // Only panels with a plain Text field get a child named Text; its label must show
            // 50/100.
            Transform meters = quest.transform.Find("Text");
            if (meters != null)
            {
                Assert.Equal("Fly all 50/100 meters", meters.GetComponent<Text>().text);
            }
            // Both the button and a direct OnClick message are tried below the goal, and neither
            // may pay.
            claim.Click();
            quest.gameObject.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            Assert.Equal(credits, GameManager.TotalCredits);

            progress(quest, true);
            World.Step(0.1f);
            Assert.Equal("Mission Complated", status.text);
            claim.Click();
            Assert.Equal(credits + 500, GameManager.TotalCredits);
            // afterClaim checks the family's side effect of a claim; the type name labels a
            // failure.
            Assert.True(afterClaim(), type.Name);
            Assert.Equal(++claims, Played().Length);
            // One more frame lets the panel hide itself; a click after that must not pay again.
            World.Step(0.1f);
            Assert.False(quest.gameObject.activeSelf, type.Name);
            claim.Click();
            Assert.Equal(credits + 500, GameManager.TotalCredits);
        }
        // Each panel is rebuilt from scratch after Restart and must still start hidden, so the
        // claim is kept across the restart.
        Restart();
        foreach (Type type in family)
        {
            MonoBehaviour quest = Panel(type, 100);
            World.Step(0.1f);
            Assert.False(quest.gameObject.activeSelf, type.Name);
        }
    }

    [Fact]
    public void DistanceMissionsCompleteFromTheBestDistanceAndPayOnce()
    {
        // RecordDistance is 50 or 150 against the goal of 100, and a claim leaves the record as it
        // is.
        CheckFamily((quest, reached) => GameManager.RecordDistance = reached ? 150 : 50, () => GameManager.RecordDistance == 150,
            typeof(Quest1), typeof(Quest1_2), typeof(Quest1_3), typeof(Quest1_4), typeof(Quest1_5));
    }

    [Fact]
    public void PowerUpMissionsCompleteFromColectedAndTheClaimResetsColectedToZero()
    {
        // colected is 50 or 150, and a claim must zero both the saved key and the ship's count.
        CheckFamily((quest, reached) => PlayerPrefs.SetInt("colected", reached ? 150 : 50), () => PlayerPrefs.GetInt("colected") == 0 && ship.colected == 0,
            typeof(Quest2), typeof(Quest2_2), typeof(Quest2_3), typeof(Quest2_4), typeof(Quest2_5));
    }

    [Fact]
    public void ShipMissionsCompleteOnceTheShipIsUnlocked()
    {
        // Ship panels have no counter: the below-goal step does nothing, and SkinOnPressed on the
        // panel completes it.
        CheckFamily((quest, reached) =>
        {
            if (reached)
            {
                quest.gameObject.SendMessage("SkinOnPressed", SendMessageOptions.RequireReceiver);
            }
        }, () => true, typeof(Quest3_2), typeof(Quest3_3), typeof(Quest3_4), typeof(Quest3_5), typeof(Quest3_6), typeof(Quest3_7));
    }

    [Fact]
    public void TotalDistanceMissionsCompleteFromTotalDistanseAllRaceAndTheClaimResetsIt()
    {
        // totalDistanseAllRace is 50 or 150, and a claim must reset it to 0.
        CheckFamily((quest, reached) => PlayerPrefs.SetFloat("totalDistanseAllRace", reached ? 150 : 50), () => PlayerPrefs.GetFloat("totalDistanseAllRace") == 0,
            typeof(Quest4), typeof(Quest4_2), typeof(Quest4_3), typeof(Quest4_4), typeof(Quest4_5), typeof(Quest4_6), typeof(Quest4_7));
    }

    [Fact]
    public void AClaimThatResetsTheSharedCounterLeavesAnotherCompletedPanelPaying()
    {
        AddSound();
        ship = Add<PlayerControl>("Ship");
        // Two panels share totalDistanseAllRace and two share colected, each with a goal of 100
        // that both counters reach.
        MonoBehaviour[] panels = { Panel(typeof(Quest4_2), 100), Panel(typeof(Quest4_5), 100), Panel(typeof(Quest2), 100), Panel(typeof(Quest2_3), 100) };
        PlayerPrefs.SetFloat("totalDistanseAllRace", 150);
        PlayerPrefs.SetInt("colected", 150);
        World.Step(0.1f);
        // Claims run in array order with a frame after each. Quest4_5 and Quest2_3 are claimed
        // after their family's first claim has reset the shared counter, yet all four must pay: 4
        // × 500 = 2000.
        foreach (MonoBehaviour quest in panels)
        {
            quest.transform.Find("Button").GetComponent<Button>().Click();
            World.Step(0.1f);
            Assert.False(quest.gameObject.activeSelf, quest.GetType().Name);
        }
        Assert.Equal(2000f, GameManager.TotalCredits);
    }

    /// <summary>The badge over all 23 panels; goals are 100 times the step (metersQuuest3, colPowerUp3, q13, q43: 300).</summary>
    private SchetQuest AddBadge()
    {
        AddSound();
        ship = Add<PlayerControl>("Ship");
        SchetQuest badge = Add<SchetQuest>("Badge");
        badge.nCQ = Add<Text>("BadgeCount");
        badge.fonNCQ = Add<Image>("BadgeBackground");
        foreach (FieldInfo field in typeof(SchetQuest).GetFields())
        {
            // A two-character name such as q1 gets goal 100; otherwise the last digit times 100,
            // so q13 or colPowerUp3 get 300.
            float goal = 100 * (field.Name.Length == 2 ? 1 : field.Name[field.Name.Length - 1] - '0');
            if (field.FieldType == typeof(float))
            {
                field.SetValue(badge, goal);
            }
            // Each field whose type name starts with Quest gets a fully wired panel with that same
            // goal.
            if (field.FieldType.Name.StartsWith("Quest"))
            {
                field.SetValue(badge, Panel(field.FieldType, goal));
            }
        }
        return badge;
    }

    [Fact]
    public void BadgeCountsReachedUnclaimedRewardsInRedAndEachChainShowsOnlyItsCurrentStep()
    {
        SchetQuest badge = AddBadge();
        // With no progress the badge is grey, and each of the four chains shows only its first
        // panel, q32 for ships.
        Run(0.2f);
        Assert.Equal(Color.gray, badge.fonNCQ.color);
        Assert.True(badge.q1.mission1.activeSelf && badge.q2.mission2.activeSelf && badge.q32.mission3m2.activeSelf && badge.q4.mission4m1.activeSelf);
        Assert.False(badge.q12.mission1m2.activeSelf || badge.q25.mission2m5.activeSelf || badge.q33.mission3m3.activeSelf || badge.q47.mission4m7.activeSelf);

        // Record 250 reaches the goals 100 and 200 (q1, q12). colected 150 and distance 150 reach
        // only the 100 goals (q2, q4), and unlocking q32 makes five.
        GameManager.RecordDistance = 250;
        PlayerPrefs.SetInt("colected", 150);
        PlayerPrefs.SetFloat("totalDistanseAllRace", 150);
        badge.q32.SkinOnPressed();
        Run(0.3f);
        Assert.Equal("5", badge.nCQ.text);
        // A non-zero count shows a red background with white text.
        Assert.Equal((Color)new Color32(229, 57, 53, 255), badge.fonNCQ.color);
        Assert.Equal(Color.white, badge.nCQ.color);

        // Claiming q1 drops the count to 4 and moves its chain on to q12; q13 stays hidden.
        badge.q1.compl.Click();
        Run(0.3f);
        Assert.Equal("4", badge.nCQ.text);
        Assert.False(badge.q1.mission1.activeSelf || badge.q13.mission1m3.activeSelf);
        Assert.True(badge.q12.mission1m2.activeSelf);

        // compl3, compl4 and compl5 are the claim buttons of those panels. After these claims no
        // reached step is left: q13 needs 300, and the counters of q2 and q4 are reset.
        badge.q12.compl.Click();
        badge.q2.compl3.Click();
        badge.q32.compl4.Click();
        badge.q4.compl5.Click();
        Run(0.3f);
        Assert.Equal("0", badge.nCQ.text);
        Assert.Equal(Color.gray, badge.fonNCQ.color);
        Assert.True(badge.q13.mission1m3.activeSelf && badge.q22.mission2m2.activeSelf && badge.q33.mission3m3.activeSelf && badge.q42.mission4m2.activeSelf);
        Assert.False(badge.q12.mission1m2.activeSelf || badge.q2.mission2.activeSelf || badge.q32.mission3m2.activeSelf || badge.q4.mission4m1.activeSelf);
    }

    [Fact]
    public void SavedClaimsCancelTheirGoalsAndAChainShowsTheStepAfterItsLastClaimOrNothingOnceDone()
    {
        // Record 350 reaches q13's goal of 300, the only reached step not already claimed, so the
        // count is 1. The power-up chain is fully claimed and shows no panel.
        GameManager.RecordDistance = 350;
        PlayerPrefs.SetInt("colected", 550);
        string[] claimed = { "mis1m1", "mis1m2", "mis2m1", "mis2m2", "mis2m3", "mis2m4", "mis2m5" };
        foreach (string key in claimed)
        {
            PlayerPrefsX.SetBool(key, true);
        }
        SchetQuest badge = AddBadge();
        Run(0.3f);
        Assert.Equal("1", badge.nCQ.text);
        Assert.Equal((Color)new Color32(229, 57, 53, 255), badge.fonNCQ.color);
        Assert.True(badge.q13.mission1m3.activeSelf);
        Assert.False(badge.q1.mission1.activeSelf || badge.q12.mission1m2.activeSelf || badge.q14.mission1m4.activeSelf);
        Assert.False(badge.q2.mission2.activeSelf || badge.q22.mission2m2.activeSelf || badge.q25.mission2m5.activeSelf);
    }

    [Fact]
    public void ASavedClaimWhoseGoalNoLongerHoldsLeavesTheBadgeAtZero()
    {
        // Only the first total-distance step is marked claimed and no counter is set, so the badge
        // must stay at 0 and grey.
        PlayerPrefsX.SetBool("mis4m1", true);
        SchetQuest badge = AddBadge();
        Run(0.3f);
        Assert.Equal("0", badge.nCQ.text);
        Assert.Equal(Color.gray, badge.fonNCQ.color);
    }
}
