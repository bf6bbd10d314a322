using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each exit handler is checked against its own screen, and every round returns to the main screen
/// that GoTo left from.
/// </summary>
public class BackOutOfMenuTests : GameScene
{
    [Fact]
    public void EachExitHandlerPlaysPressSoundAndShowsScreenBeforeHalfASecondLater()
    {
        AddGame();
        MenuScreen mainScreen = Add<MenuScreen>("Main");
        CompanyL company = Add<CompanyL>("Company");
        ExitMenu exit = Add<ExitMenu>("Exit");
        InfoMenu info = Add<InfoMenu>("Info");
        IntroMenu intro = Add<IntroMenu>("Intro");
        QuestMenu quest = Add<QuestMenu>("Quest");
        SettingsMenu settings = Add<SettingsMenu>("Settings");
        MenuScreen[] screens = { company, exit, info, intro, quest, settings };
        // These are paired by index with screens, so the two arrays must stay in the same order.
        Action[] exits = { company.ExitCompanyLogo, exit.ExitSettings, info.ExitInfo, intro.ExitIntroMenu, quest.ExitQuest, settings.ExitSettings };
        game.menuSystem = Add<MenuSystem>("Menus");
        game.menuSystem.screens = new MenuScreen[] { mainScreen, company, exit, info, intro, quest, settings };
        // One step lets the menu system start, after which company, which is opened later by GoTo,
        // starts hidden.
        World.Step(0.1f);
        Assert.False(company.gameObject.activeSelf);
        for (int i = 0; i < exits.Length; i++)
        {
            game.menuSystem.GoTo(screens[i]);
            exits[i]();
            // Played() keeps every sound from earlier rounds, so after round i there are exactly i
            // + 1, one press per exit.
            Assert.Equal(i + 1, Played().Length);
            Assert.Equal("ButtonPress", Played()[i]);
            // The switch back falls between 0.4 and 0.5 s after the press: the exiting screen
            // still shows at 0.4 s and is gone by 0.5 s.
            Run(0.4f);
            Assert.True(screens[i].gameObject.activeSelf);
            Assert.False(mainScreen.gameObject.activeSelf);
            Run(0.1f);
            Assert.False(screens[i].gameObject.activeSelf);
            Assert.True(mainScreen.gameObject.activeSelf);
        }
    }

    [Fact]
    public void GoBackRetracesHistoryCallsOnCompleteAfterShowingAndKeepsFirstScreenWhenHistoryIsEmpty()
    {
        MenuScreen first = Add<MenuScreen>("First");
        MenuScreen second = Add<MenuScreen>("Second");
        MenuScreen third = Add<MenuScreen>("Third");
        MenuSystem menus = Add<MenuSystem>("Menus");
        menus.screens = new[] { first, second, third };
        World.Step(0.1f);
        menus.GoTo(second);
        menus.GoTo(third);
        bool secondShownOnComplete = false;
        // The callback reads both screens when it runs, so it passes only if it is called after
        // second is shown and third is hidden.
        menus.GoBack(0f, () => secondShownOnComplete = second.gameObject.activeSelf && !third.gameObject.activeSelf);
        World.Step(0.1f);
        Assert.True(secondShownOnComplete);
        // This second back step uses up the history and lands on first.
        menus.GoBack(0f);
        World.Step(0.1f);
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        int completed = 0;
        // With no history left, GoBack still calls onComplete exactly once and leaves first
        // showing.
        menus.GoBack(0f, () => completed++);
        World.Step(0.1f);
        Assert.Equal(1, completed);
        Assert.True(first.gameObject.activeSelf);
    }
}

public class MenuPanelTests : Scene
{
    [Fact]
    public void AnimatorPlaysNamedStatesGpsTapTogglesChildrenInfoPanelTogglesAndOneShopPanelShows()
    {
        AnimPlay animPlay = Add<AnimPlay>("Anim");
        // The assertions read the last played state name back from uIMotion.state.
        animPlay.uIMotion = animPlay.gameObject.AddComponent<Animator>();
        animPlay.playName = "Open";
        animPlay.closeName = "Shut";
        AnimationGPSMenu gps = Add<AnimationGPSMenu>("GPS");
        GameObject shown = new GameObject("SignIn");
        GameObject hidden = new GameObject("SignOut");
        shown.transform.SetParent(gps.transform);
        hidden.transform.SetParent(gps.transform);
        // One child is active and one is not, so a tap that swaps them shows in both.
        hidden.SetActive(false);
        SlideInfoRest slide = Add<SlideInfoRest>("Slide");
        slide.menu = new GameObject("InfoPanel").transform;
        ShopSlaid shop = Add<ShopSlaid>("Shop");
        Transform[] panels = { new GameObject("P1").transform, new GameObject("P2").transform, new GameObject("P3").transform };
        // menuOn starts inactive, but expected[0] is 0, so startup must show it and hide the other
        // two.
        panels[0].gameObject.SetActive(false);
        shop.menuOn = panels[0];
        shop.menu2Off = panels[1];
        shop.menu3Off = panels[2];
        World.Step(0.1f);

        animPlay.OnPlay();
        Assert.Equal("Open", animPlay.uIMotion.state);
        animPlay.OnClose();
        Assert.Equal("Shut", animPlay.uIMotion.state);

        gps.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        Assert.False(shown.activeSelf);
        Assert.True(hidden.activeSelf);

        // InfoPanel was created active, so being inactive here shows that SlideInfoRest hides it
        // when it starts.
        Assert.False(slide.menu.gameObject.activeSelf);
        slide.OnClick();
        Assert.True(slide.menu.gameObject.activeSelf);
        slide.OnClick();
        Assert.False(slide.menu.gameObject.activeSelf);

        Action[] clicks = { shop.OnClick2, shop.OnClick, shop.OnClick3, shop.OnClick2 };
        // This holds one entry more than clicks: the panel shown before each click, then after the
        // last. OnClick shows menuOn, OnClick2 shows menu2Off and OnClick3 shows menu3Off, one
        // panel at a time.
        int[] expected = { 0, 1, 0, 2, 1 };
        for (int i = 0; i < expected.Length; i++)
        {
            for (int p = 0; p < 3; p++)
            {
                Assert.Equal(p == expected[i], panels[p].gameObject.activeSelf);
            }
            if (i < clicks.Length)
            {
                clicks[i]();
            }
        }
    }

    [Fact]
    public void TapOnAnObjectNotNamedGpsTogglesNothing()
    {
        AnimationGPSMenu menu = Add<AnimationGPSMenu>("GPS2");
        GameObject child = new GameObject("SignIn");
        child.transform.SetParent(menu.transform);
        // This is the same tap on an object named "GPS2", and the child stays active, so a name
        // that only starts with GPS is not enough.
        menu.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        Assert.True(child.activeSelf);
    }
}

public class ShipCarouselTests : Scene
{
    private static MoveMenuStore AddStore(float x, int ships)
    {
        MoveMenuStore store = Add<MoveMenuStore>("Store");
        // y and z are nonzero so the position asserts prove that only x moves.
        store.transform.position = new Vector3(x, 1, 2);
        store.shipsHave = ships;
        return store;
    }

    [Fact]
    public void RightThenLeftSlideTheStoreByMove()
    {
        MoveMenuStore store = AddStore(10, 3);
        // Zeroed timers let the first click act at once instead of after the first timer.
        store.timer = 0;
        store.timer2 = 0;
        World.Step(0.1f);
        store.OnClickRight();
        // 10.5 s covers a full slide, and one click moves 10 units here, from 10 to 20.
        Run(10.5f);
        Assert.Equal(new Vector3(20, 1, 2), store.transform.position);
        store.OnClickLeft();
        Run(10.5f);
        Assert.Equal(new Vector3(10, 1, 2), store.transform.position);
    }

    [Fact]
    public void ClicksWaitOutTheFirstTimerAndMovesClampAtZeroAndTenPerOwnedShip()
    {
        MoveMenuStore store = AddStore(5, 1);
        // 15 overshoots both bounds: 5 - 15 clamps to 0, and 0 + 15 clamps to 10, which is 10 per
        // owned ship with shipsHave 1.
        store.move = 15;
        World.Step(0.1f);
        store.OnClickLeft();
        // Timers keep their defaults, so 4.7 s after the click the store has not moved yet.
        Run(4.7f);
        Assert.Equal(5f, store.transform.position.x);
        Run(10.5f);
        Assert.Equal(0f, store.transform.position.x);
        store.OnClickRight();
        Run(10.5f);
        Assert.Equal(10f, store.transform.position.x);
    }

    [Fact]
    public void ASecondClickWaitsForTheReloadTime()
    {
        MoveMenuStore store = AddStore(0, 3);
        store.timer2 = 0;
        // With relTimer2 at 12, the second click 0.1 s after the first is held: after 11 s only
        // the first step (0 to 10) is done, and the second lands within 12 s more.
        store.relTimer2 = 12;
        World.Step(0.1f);
        store.OnClickRight();
        World.Step(0.1f);
        store.OnClickRight();
        Run(11f);
        Assert.Equal(10f, store.transform.position.x);
        Run(12f);
        Assert.Equal(20f, store.transform.position.x);
    }

    [Fact]
    public void AMoveThatCutsASlideShortStopsItAndEndsOneStepPastWhereThatSlideWasHeading()
    {
        MoveMenuStore store = AddStore(0, 3);
        store.timer = 0;
        store.timer2 = 0;
        World.Step(0.1f);
        store.OnClickRight();
        // The second click arrives 3 s into a slide toward 10 and cuts it short, and the store
        // ends at 20, one step past 10.
        Run(3f);
        store.OnClickRight();
        Run(11f);
        Assert.Equal(20f, store.transform.position.x, 3);
        store.OnClickLeft();
        // A left slide toward 10 is cut after 1 s, the right click moves the store within one 0.1
        // s step, and it ends at 20, one step past 10.
        Run(1f);
        float x = store.transform.position.x;
        store.OnClickRight();
        World.Step(0.1f);
        Assert.True(store.transform.position.x > x);
        Run(11f);
        Assert.Equal(20f, store.transform.position.x, 3);
    }
}

public class CoinTests : GameScene
{
    [Fact]
    public void FreeCoinButtonsAddTheirManyToSavedCredits()
    {
        // 100 + 50 + 25 = 175 is read after Restart, so both buttons must save the new total, not
        // only change it in memory.
        GameManager.TotalCredits = 100;
        BayMany bay = Add<BayMany>("Bay");
        bay.many = 50;
        FreeManey free = Add<FreeManey>("Free");
        free.many = 25;
        bay.OnClick();
        free.OnClick();
        Restart();
        Assert.Equal(175f, GameManager.TotalCredits);
    }

    private CoinForAds AddAdButton()
    {
        AddGame();
        CoinForAds coinForAds = Add<Button>("AdButton").gameObject.AddComponent<CoinForAds>();
        coinForAds.message = "You got ";
        World.Step(0.1f);
        return coinForAds;
    }

    [Fact]
    public void FinishedAdAddsCoinsAndShowsMessageASecondLater()
    {
        CoinForAds coinForAds = AddAdButton();
        // With Advertisement.result untouched, the click plays one press sound and adds 1500 at
        // once; only the message waits.
        coinForAds.m_Button.Click();
        Assert.Equal(new[] { "ButtonPress" }, Played());
        Assert.Equal(1500f, GameManager.TotalCredits);
        // The message appears 1 s after the click: hidden at 0.9 s, shown at 1.0 s, with the text
        // message followed by "1500 COINS!".
        Run(0.9f);
        Assert.False(game.infoText.gameObject.activeSelf);
        Run(0.1f);
        Assert.True(game.infoText.gameObject.activeSelf);
        Assert.Equal("You got 1500 COINS!", game.infoText.text);
    }

    [Fact]
    public void SkippedOrFailedAdAddsNothingAndShowsNoMessage()
    {
        CoinForAds coinForAds = AddAdButton();
        ShowResult[] results = { ShowResult.Skipped, ShowResult.Failed };
        for (int i = 0; i < results.Length; i++)
        {
            Advertisement.result = results[i];
            coinForAds.m_Button.Click();
            // 1.5 s passes the 1 s message delay, so any message would show by now. Played grows
            // by one per click because the press sound plays whatever the result.
            Run(1.5f);
            Assert.Equal(i + 1, Played().Length);
            Assert.Equal(0f, GameManager.TotalCredits);
            Assert.False(game.infoText.gameObject.activeSelf);
        }
    }
}

public class ShipPreviewTests : Scene
{
    private static ShipActiveScreen AddPreview()
    {
        ShipActiveScreen preview = Add<ShipActiveScreen>("Preview");
        // There are eight models, ship[0] to ship[7], and ShipNumber.num 1 to 8 maps to index num
        // - 1.
        for (int i = 0; i < 8; i++)
        {
            preview.ship[i] = new GameObject("Ship" + (i + 1));
        }
        return preview;
    }

    private static void AssertOnlyShown(ShipActiveScreen preview, int index)
    {
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(i == index, preview.ship[i].activeSelf);
        }
    }

    [Fact]
    public void ChoosingShipShowsOnlyThatModelAndSavesNumberShipAcrossRestart()
    {
        ShipActiveScreen preview = AddPreview();
        ShipNumber button = Add<ShipNumber>("Ship5Button");
        button.num = 5;
        button.sas = preview;
        World.Step(0.1f);
        // With nothing saved, ship 1 is shown and numberShip is 1.
        AssertOnlyShown(preview, 0);
        Assert.Equal(1, button.numberShip);
        button.shipNum();
        World.Step(0.1f);
        AssertOnlyShown(preview, 4);
        // Choosing num 5 shows ship[4] and saves 5 under "numberShip".
        Assert.Equal(5, PlayerPrefs.GetInt("numberShip"));
        Restart();
        preview = AddPreview();
        // num is not set on this new button, so numberShip 5 and ship[4] come from the saved key
        // alone.
        button = Add<ShipNumber>("Ship5Button");
        World.Step(0.1f);
        AssertOnlyShown(preview, 4);
        Assert.Equal(5, button.numberShip);
    }

    [Fact]
    public void SavedNumberOutsideOneToEightChangesNoModel()
    {
        PlayerPrefs.SetInt("numberShip", 9);
        ShipActiveScreen preview = AddPreview();
        // ship[2] is hidden by hand and stays hidden while the others stay active, because a saved
        // 9 is outside 1 to 8 and changes no model.
        preview.ship[2].SetActive(false);
        World.Step(0.1f);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(i != 2, preview.ship[i].activeSelf);
        }
    }
}
