/*
 * Exercises the shop and weapon purchase flows by building scene objects in code, clicking their
 * buttons, advancing time with World.Step and Run, and then checking GameManager.TotalCredits,
 * PlayerPrefs keys and UI text. The private helpers at the end wire each menu with its status
 * text, confirmation panel and buttons before the tests drive it. Restart begins a new scene, and
 * the tests that call it show that saved PlayerPrefs and credits carry into the next game. Several
 * menus are built on inactive objects and activated last, so their fields are already filled when
 * the components become active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameScene
{
    [Fact]
    public void ShopItemAsksFirstBuysOnYesAndAnOwnedCreditMultiplierDoublesTheNextRunsCredits()
    {
        AddSound();
        // 1500 covers the 1000 price set in AddCreditItem and leaves 500, which the Yes path
        // checks below.
        GameManager.TotalCredits = 1500;
        BayPUCredit menu = AddCreditItem();
        World.Step(0.1f);
        // Before the item is bought, the status label shows its price.
        Assert.Equal("1000", menu.statusText.text);
        // A click with enough credits opens the confirmation panel and disables the buy button
        // until it is answered.
        menu.btnUp.Click();
        Assert.True(menu.menuVariant.activeSelf);
        Assert.False(menu.btnUp.interactable);
        // No closes the panel, re-enables the button and charges nothing.
        menu.btnNo.Click();
        Assert.False(menu.menuVariant.activeSelf);
        Assert.True(menu.btnUp.interactable);
        Assert.Equal(1500f, GameManager.TotalCredits);
        menu.btnUp.Click();
        // Yes charges 1500 - 1000 = 500, saves 1 under the item ID and changes the label to Owned.
        menu.btnOk.Click();
        Assert.False(menu.menuVariant.activeSelf);
        Assert.Equal(500f, GameManager.TotalCredits);
        Assert.Equal(1, PlayerPrefs.GetInt("CreditMultiplier"));
        Assert.Equal("Owned", menu.statusText.text);

        // The new scene keeps the 500 credits and the saved ownership, and the assertion below
        // counts on that.
        Restart();
        CreditMultiplier owned = Add<CreditMultiplier>("CreditMultiplier");
        owned.itemID = "CreditMultiplier";
        AddGame(owned);
        AddWall();
        // The wall at z 20 stops the ship within 1.5 s, and the run must go over 15 m so that the
        // doubling is measurable.
        Run(1.5f);
        Assert.True(ship.isCrashed);
        Assert.True(GameManager.RecordDistance > 15f);
        // Owned multiplier: the run's distance is added twice, so a distance of 18 ends at 500 +
        // 36 = 536 (to 3 decimals).
        Assert.Equal(500f + 2 * GameManager.RecordDistance, GameManager.TotalCredits, 3);
    }

    [Fact]
    public void ShopItemRefusedForWantOfCreditsPlaysInvalidBuysNothingAndDoesNotApply()
    {
        AddSound();
        // One credit short of the 1000 price.
        GameManager.TotalCredits = 999;
        BayPUCredit menu = AddCreditItem();
        AddGame(menu.item);
        AddWall();
        World.Step(0.1f);
        // The refused click opens no confirmation and plays only the invalid sound.
        menu.btnUp.Click();
        Assert.False(menu.menuVariant.activeSelf);
        Assert.Equal(new[] { "ButtonInvalid" }, Played());
        Assert.False(menu.item.IsOwned);
        Assert.Equal("1000", menu.statusText.text);
        Run(1.5f);
        Assert.True(ship.isCrashed);
        // Without the multiplier, the run adds its distance only once.
        Assert.Equal(999f + GameManager.RecordDistance, GameManager.TotalCredits, 3);
    }

    [Fact]
    public void ShipSkinBoughtWithConfirmationIsActiveInThePreviewAndFliesAtTheNextStart()
    {
        AddSound();
        GameManager.TotalCredits = 1500;
        ShipActiveScreen preview = AddPreview();
        ShipSkinMenuItem menu = AddSkin(3, preview);
        Run(0.2f);
        // The preview starts on its first ship, index 0.
        Assert.True(preview.ship[0].activeSelf);
        menu.btnUp.Click();
        Assert.True(menu.menuVariant.activeSelf);
        menu.btnOk.Click();
        Assert.False(menu.menuVariant.activeSelf);
        Assert.Equal(500f, GameManager.TotalCredits);
        Assert.Equal("Active", menu.statusText.text);
        Assert.Equal(3, menu.numberShip);
        // The bought skin number is saved under both numberShip and shipProp.
        Assert.Equal(3, PlayerPrefs.GetInt("numberShip"));
        Assert.Equal(3, PlayerPrefs.GetInt("shipProp"));
        // After one step, only preview index 2 is shown, because skin 3 maps to zero-based index
        // 2.
        World.Step(0.1f);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(i == 2, preview.ship[i].activeSelf);
        }

        Restart();
        ShipSkin skin = Add<ShipSkin>("Skin3");
        skin.itemID = "Skin3";
        skin.modelPrefab = World.Prefab(new GameObject("Model3"));
        AddGame(skin);
        // A placeholder model is set on the ship; after the step the ship has a single child, the
        // skin's clone, so the skin replaces the model instead of adding one beside it.
        ship.model = new GameObject("Model").transform;
        ship.model.SetParent(ship.transform);
        World.Step(0.1f);
        Assert.Equal(30f, ship.speed);
        Assert.Equal(1, ship.transform.childCount);
        Assert.Equal("Model3(Clone)", ship.transform.GetChild(0).name);
    }

    [Fact]
    public void OwnedSkinIsActivatedWithoutConfirmationOrCreditsAndTheOtherShowsOwned()
    {
        AddSound();
        // Skins 1 and 2 are saved as owned, skin 1 is active, and the test keeps zero credits.
        PlayerPrefs.SetInt("Skin1", 1);
        PlayerPrefs.SetInt("Skin2", 1);
        PlayerPrefs.SetString("ActiveSkin", "Skin1");
        ShipActiveScreen preview = AddPreview();
        ShipSkinMenuItem first = AddSkin(1, preview);
        ShipSkinMenuItem second = AddSkin(2, preview);
        World.Step(0.1f);
        Assert.Equal("Active", first.statusText.text);
        Assert.Equal("Owned", second.statusText.text);
        // Switching to an owned skin needs no confirmation and no credits and plays no sound, and
        // the previously active skin falls back to Owned.
        second.btnUp.Click();
        Assert.False(second.menuVariant.activeSelf);
        Assert.Equal("Owned", first.statusText.text);
        Assert.Equal("Active", second.statusText.text);
        Assert.Equal(0f, GameManager.TotalCredits);
        Assert.Empty(Played());
        World.Step(0.1f);
        // Skin 2 maps to preview index 1.
        Assert.False(preview.ship[0].activeSelf);
        Assert.True(preview.ship[1].activeSelf);
    }

    [Fact]
    public void PowerupUpgradesClimbToLevelFiveAtTheirPricesWithConfirmationAndAreSaved()
    {
        AddSound();
        // 670000 is exactly 2 × (10000 + 25000 + 50000 + 100000 + 150000), so buying both upgrades
        // through all five levels leaves 0.
        GameManager.TotalCredits = 670000;
        UpLvlPUShield shield = AddShield();
        UpLvlPUSlow slow = AddSlow();
        World.Step(0.1f);
        // Opening and then refusing the confirmation leaves the upgrade buyable and takes no
        // credits.
        shield.btnUp3.Click();
        Assert.True(shield.menuVariant3.activeSelf);
        shield.btnNo3.Click();
        Assert.False(shield.menuVariant3.activeSelf);
        Assert.True(shield.btnUp3.interactable);
        string[] labels = { "10,000 coins", "25,000 coins", "50,000 coins", "100,000 coins", "150,000 coins" };
        int[] prices = { 10000, 25000, 50000, 100000, 150000 };
        for (int i = 0; i < 5; i++)
        {
            // Restarting mid-way shows that levels 1 and 2 reload from PlayerPrefs, because the
            // new panels label the level-3 price.
            if (i == 2)
            {
                Restart();
                AddSound();
                shield = AddShield();
                slow = AddSlow();
                World.Step(0.1f);
            }
            Assert.Equal(labels[i], shield.costNumber3.text);
            Assert.Equal(labels[i], slow.costNumber2.text);
            float credits = GameManager.TotalCredits;
            shield.btnUp3.Click();
            shield.btnOk3.Click();
            slow.btnUp2.Click();
            slow.btnOk2.Click();
            // Each round buys the shield and the slow upgrade at the same price.
            Assert.Equal(credits - 2 * prices[i], GameManager.TotalCredits);
            Assert.Equal("Level: " + (i + 1) + "/5", shield.levelUp3.text);
            Assert.Equal("Level: " + (i + 1) + "/5", slow.levelUp2.text);
            Assert.Equal(i + 1, PlayerPrefs.GetInt("uplvl3"));
            Assert.Equal(i + 1, PlayerPrefs.GetInt("uplvl2"));
            // The saved secondlvl values stay one above the level: level 1 saves 2 and level 5
            // saves 6.
            Assert.Equal(i + 2f, PlayerPrefs.GetFloat("secondlvl3"));
            Assert.Equal(i + 2f, PlayerPrefs.GetFloat("secondlvl"));
        }
        Assert.Equal(0f, GameManager.TotalCredits);
        Assert.True(shield.menuFull3.activeSelf);
        Assert.True(slow.menuFull2.activeSelf);
        Assert.Equal("Full", shield.costNumber3.text);
        Assert.Equal("Full", slow.costNumber2.text);
        Assert.False(shield.btnUp3.interactable);
        Assert.False(slow.btnUp2.interactable);
        // Six matches the three rounds of two purchases made after the restart at i == 2.
        Assert.Equal(6, CountPlayed("Bay"));
    }

    [Fact]
    public void UpgradeSavedAtLevelFiveShowsFullAndSellsNoMore()
    {
        AddSound();
        GameManager.TotalCredits = 1000000;
        // A saved level of 5 with secondlvl3 6 follows the same level + 1 rule, and the panels
        // must open as full.
        PlayerPrefs.SetInt("uplvl3", 5);
        PlayerPrefs.SetFloat("secondlvl3", 6);
        PlayerPrefs.SetInt("uplvl2", 5);
        UpLvlPUShield shield = AddShield();
        UpLvlPUSlow slow = AddSlow();
        World.Step(0.1f);
        Assert.Equal("Full", shield.costNumber3.text);
        Assert.Equal("Full", slow.costNumber2.text);
        Assert.Equal("Level: 5/5", shield.levelUp3.text);
        Assert.Equal(6f, shield.secondlvl3);
        Assert.True(shield.menuFull3.activeSelf);
        Assert.True(slow.menuFull2.activeSelf);
        shield.btnUp3.Click();
        shield.btnOk3.Click();
        slow.btnUp2.Click();
        slow.btnOk2.Click();
        // Clicks at full level do nothing: no confirmation, no notice, no sound, the level and the
        // credits unchanged.
        Run(1.2f);
        Assert.False(shield.menuVariant3.activeSelf);
        Assert.False(shield.menuNoCoins3.activeSelf);
        Assert.False(slow.menuNoCoins2.activeSelf);
        Assert.Equal(5, shield.uplvl3);
        Assert.Equal(5, slow.uplvl2);
        Assert.Equal(1000000f, GameManager.TotalCredits);
        Assert.Empty(Played());
    }

    [Fact]
    public void UpgradeClickWithoutEnoughCoinsGivesOneInvalidSoundOverItsOneSecondNotice()
    {
        AddSound();
        // One credit below the first upgrade price of 10000.
        GameManager.TotalCredits = 9999;
        UpLvlPUShield shield = AddShield();
        UpLvlPUSlow slow = AddSlow();
        World.Step(0.1f);
        shield.btnUp3.Click();
        // At 0.9 s the notice is still shown and the button is disabled; by 1.2 s both are undone,
        // so the notice ends between the two times.
        Run(0.9f);
        Assert.True(shield.menuNoCoins3.activeSelf);
        Assert.False(shield.menuVariant3.activeSelf);
        Assert.False(shield.btnUp3.interactable);
        Run(0.3f);
        Assert.False(shield.menuNoCoins3.activeSelf);
        Assert.True(shield.btnUp3.interactable);
        // One invalid sound per click, however many frames the notice stays up.
        Assert.Equal(1, CountPlayed("ButtonInvalid"));
        slow.btnUp2.Click();
        Run(0.9f);
        Assert.True(slow.menuNoCoins2.activeSelf);
        Assert.False(slow.menuVariant2.activeSelf);
        Assert.False(slow.btnUp2.interactable);
        Run(0.3f);
        Assert.False(slow.menuNoCoins2.activeSelf);
        Assert.True(slow.btnUp2.interactable);
        Assert.Equal(2, CountPlayed("ButtonInvalid"));
        Assert.Equal(0, PlayerPrefs.GetInt("uplvl3"));
        Assert.Equal(0, PlayerPrefs.GetInt("uplvl2"));
        Assert.Equal(9999f, GameManager.TotalCredits);
    }

    [Fact]
    public void WeaponGrantsStarterRoundsShootsReloadsAndSellsRoundsMagazinesAndCartridges()
    {
        GameManager.TotalCredits = 100000;
        Shooting gun = AddGun();
        MaxAmmoGive cost = Add<MaxAmmoGive>("MaxAmmoGive");
        cost.ammoMaxCost = Add<Text>("MaxAmmoCost");
        Button magazine = Add<Button>("BayMaxAmmo");
        // The magazine button calls both the gun's purchase and the price label's update, so the
        // label tracks the purchases.
        magazine.onClick.AddListener(gun.BayMaxAmmo1);
        magazine.onClick.AddListener(cost.OnClick);
        AmmoHave ammo = Add<AmmoHave>("AmmoHave");
        ammo.ammoHAve = Add<Text>("AmmoHaveText");
        ammo.sT = gun;
        MaxAmmoHave max = Add<MaxAmmoHave>("MaxAmmoHave");
        max.ammoHAve = Add<Text>("MaxAmmoHaveText");
        max.sT = gun;
        CatrigeHave cartridges = Add<CatrigeHave>("CatrigeHave");
        cartridges.catrigeHAve = Add<Text>("CatrigeHaveText");
        cartridges.sT = gun;
        // The first start grants 5 of 5 rounds and saves giveAmmoAndCatrige as 1.
        Run(0.2f);
        Assert.Equal("Ammo:5/5", gun.ammmo.text);
        Assert.Equal("Ammo:5/5", ammo.ammoHAve.text);
        Assert.Equal(5, PlayerPrefs.GetInt("CurAmmoCount"));
        Assert.Equal(5, PlayerPrefs.GetInt("MaxAmmoCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("giveAmmoAndCatrige"));

        // Waits past the start-up delay, which the reload test places between 4.9 and 5.1 s,
        // because shots and reloads before it are ignored.
        Run(5f);
        gun.Shoot();
        Transform bullet = GameObject.Find("Bullet(Clone)").transform;
        Assert.True(gun.MuzzleFlash.gameObject.activeSelf);
        Assert.Equal(4, gun.CurAmmoCount);
        World.Step(0.1f);
        // The bullet spawns at BulletSpawnPoint z 3 and is at z 13 after 0.1 s, which is 100 units
        // per second.
        Assert.Equal(13f, bullet.position.z, 3);
        Assert.False(gun.MuzzleFlash.gameObject.activeSelf);

        // Ammo refill 500, six magazines 33500 raising the maximum from 5 to 10, and two
        // cartridges at 1000 each: 100000 - 36000 = 64000.
        gun.BayAmmo();
        for (int i = 0; i < 6; i++)
        {
            magazine.Click();
        }
        gun.BayCatrige();
        gun.BayCatrige();
        gun.Reloading();
        World.Step(0.1f);
        Assert.Equal(100000f - 500 - 33500 - 2000, GameManager.TotalCredits);
        Assert.Equal(10, PlayerPrefs.GetInt("MaxAmmoCount"));
        Assert.Equal("80000", cost.ammoMaxCost.text);
        Assert.Equal("Ammo:10/10", ammo.ammoHAve.text);
        Assert.Equal("Max ammo:10", max.ammoHAve.text);
        // Two cartridges were bought and the reload used one, leaving 1.
        Assert.Equal("Catrige:1", cartridges.catrigeHAve.text);
        Assert.Equal("Catrige:1", gun.catrigge.text);
        // The purchases play nothing on the gun's AudioSource; only the shot and the reload do.
        Assert.Equal(new[] { "Fire", "Reload" }, gun.GetComponent<AudioSource>().played.ConvertAll(c => c.name).ToArray());
    }

    [Fact]
    public void WeaponReloadWaitsForItsTimerAndBlocksShotsWhileItRuns()
    {
        // Starts from saved counts of 2 of 5 rounds and 2 cartridges.
        PlayerPrefs.SetInt("CurAmmoCount", 2);
        PlayerPrefs.SetInt("MaxAmmoCount", 5);
        PlayerPrefs.SetInt("CurCatrige", 2);
        Shooting gun = AddGun();
        Run(4.9f);
        // At 4.9 s the start-up delay still blocks both the reload and the shot.
        gun.Reloading();
        gun.Shoot();
        Assert.Equal(2, gun.CurAmmoCount);
        Assert.Equal(2, gun.CurCatrige);
        Run(0.2f);
        // The first reload fills to 5 and uses one cartridge; the second call and the shot are
        // ignored while the reload timer runs.
        gun.Reloading();
        gun.Reloading();
        gun.Shoot();
        Assert.Equal(5, gun.CurAmmoCount);
        Assert.Equal(1, gun.CurCatrige);
        Run(2.1f);
        // 2.1 s later the timer has run out, so the shot fires, and the next reload uses the last
        // cartridge.
        gun.Shoot();
        Assert.Equal(4, gun.CurAmmoCount);
        gun.Reloading();
        Assert.Equal(5, gun.CurAmmoCount);
        Assert.Equal(0, gun.CurCatrige);
    }

    [Fact]
    public void WeaponPurchasesAreRefusedWithoutEnoughCreditsOrRoomSellAtTheirPricesAreKeptAcrossARestartAndARefusedMagazineSellsOnceTheCreditsAreThere()
    {
        PlayerPrefs.SetInt("CurAmmoCount", 4);
        PlayerPrefs.SetInt("MaxAmmoCount", 5);
        // 499 is below every weapon price: ammo 500, magazine 1000, cartridge 1000.
        GameManager.TotalCredits = 499;
        Shooting gun = AddGun();
        World.Step(0.1f);
        gun.BayAmmo();
        gun.BayMaxAmmo1();
        gun.BayCatrige();
        Assert.Equal(4, gun.CurAmmoCount);
        Assert.Equal(5, gun.MaxAmmoCount);
        Assert.Equal(0, gun.CurCatrige);
        GameManager.TotalCredits = 2000;
        gun.BayCatrige();
        gun.BayAmmo();
        // The second refill is refused because the magazine is full: 2000 - 1000 - 500 = 500.
        gun.BayAmmo();
        Assert.Equal(1, gun.CurCatrige);
        Assert.Equal(5, gun.CurAmmoCount);
        Assert.Equal(500f, GameManager.TotalCredits);
        Assert.Equal(1, PlayerPrefs.GetInt("clickButtonBayAmmo"));

        // After a restart the counts reload from PlayerPrefs, and a magazine that was refused
        // before now sells at 1000.
        Restart();
        gun = AddGun();
        World.Step(0.1f);
        Assert.Equal(1, gun.CurCatrige);
        Assert.Equal(5, gun.CurAmmoCount);
        GameManager.TotalCredits = 1500;
        gun.BayMaxAmmo1();
        Assert.Equal(6, gun.MaxAmmoCount);
        Assert.Equal(500f, GameManager.TotalCredits);
    }

    private int CountPlayed(string clip)
    {
        int count = 0;
        foreach (string name in Played())
        {
            if (name == clip)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Parents the new component to the given object, so the button is shown and hidden together
    /// with that panel.
    /// </summary>
    private static T Child<T>(string name, GameObject parent) where T : Component
    {
        T component = Add<T>(name);
        component.transform.SetParent(parent.transform);
        return component;
    }

    /// <summary>
    /// A 4 × 6 × 1 box centred at z 20, set across the ship's path so that a run ends in a crash.
    /// </summary>
    private static void AddWall()
    {
        BoxCollider wall = Add<BoxCollider>("Wall");
        wall.size = new Vector3(4, 6, 1);
        wall.transform.position = new Vector3(0, 2, 20);
    }

    private static BayPUCredit AddCreditItem()
    {
        // Inactive while the fields are filled, and activated as the last step.
        GameObject go = new GameObject("CreditMultiplier");
        go.SetActive(false);
        CreditMultiplier item = go.AddComponent<CreditMultiplier>();
        item.itemID = "CreditMultiplier";
        // The same 1000 price that the status label and the credit tests expect.
        item.price = 1000;
        BayPUCredit menu = go.AddComponent<BayPUCredit>();
        menu.statusText = Add<Text>("Status");
        menu.menuVariant = new GameObject("Variant");
        menu.btnUp = Add<Button>("Up");
        menu.btnOk = Child<Button>("Ok", menu.menuVariant);
        menu.btnNo = Child<Button>("No", menu.menuVariant);
        go.SetActive(true);
        return menu;
    }

    private static ShipActiveScreen AddPreview()
    {
        ShipActiveScreen preview = Add<ShipActiveScreen>("ShipActiveScreen");
        // Fills the preview's eight slots, named Preview1 to Preview8, which the skin tests index
        // from zero.
        for (int i = 0; i < 8; i++)
        {
            preview.ship[i] = new GameObject("Preview" + (i + 1));
        }
        return preview;
    }

    private static ShipSkinMenuItem AddSkin(int num, ShipActiveScreen preview)
    {
        GameObject go = new GameObject("Skin" + num);
        go.SetActive(false);
        ShipSkin skin = go.AddComponent<ShipSkin>();
        skin.itemID = "Skin" + num;
        // Every skin costs 1000, and num picks preview index num - 1.
        skin.price = 1000;
        ShipSkinMenuItem menu = go.AddComponent<ShipSkinMenuItem>();
        menu.num = num;
        menu.sas = preview;
        menu.statusText = Add<Text>("Status" + num);
        menu.menuVariant = new GameObject("Variant" + num);
        menu.btnUp = Add<Button>("Up" + num);
        menu.btnOk = Child<Button>("Ok" + num, menu.menuVariant);
        menu.btnNo = Child<Button>("No" + num, menu.menuVariant);
        go.SetActive(true);
        return menu;
    }

    private static UpLvlPUShield AddShield()
    {
        UpLvlPUShield panel = Add<UpLvlPUShield>("Shield");
        panel.menuVariant3 = new GameObject("Variant3");
        panel.menuFull3 = new GameObject("Full3");
        panel.menuNoCoins3 = new GameObject("NoCoins3");
        panel.btnUp3 = Add<Button>("Up3");
        // Ok and No are children of the confirmation panel, so hiding the panel hides them as
        // well.
        panel.btnOk3 = Child<Button>("Ok3", panel.menuVariant3);
        panel.btnNo3 = Child<Button>("No3", panel.menuVariant3);
        panel.costNumber3 = Add<Text>("Cost3");
        panel.indexUp3 = Add<Text>("Index3");
        panel.levelUp3 = Add<Text>("Level3");
        return panel;
    }

    private static UpLvlPUSlow AddSlow()
    {
        UpLvlPUSlow panel = Add<UpLvlPUSlow>("Slow");
        panel.menuVariant2 = new GameObject("Variant2");
        panel.menuFull2 = new GameObject("Full2");
        panel.menuNoCoins2 = new GameObject("NoCoins2");
        panel.btnUp2 = Add<Button>("Up2");
        panel.btnOk2 = Child<Button>("Ok2", panel.menuVariant2);
        panel.btnNo2 = Child<Button>("No2", panel.menuVariant2);
        panel.costNumber2 = Add<Text>("Cost2");
        panel.indexUp2 = Add<Text>("Index2");
        panel.levelUp2 = Add<Text>("Level2");
        return panel;
    }

    private static Shooting AddGun()
    {
        GameObject shipObject = new GameObject("Ship");
        // The AudioSource records the clips that the weapon test reads.
        shipObject.AddComponent<AudioSource>();
        Shooting gun = shipObject.AddComponent<Shooting>();
        GameObject bullet = World.Prefab(new GameObject("Bullet"));
        bullet.AddComponent<Rigidbody>();
        gun.bullet = bullet.transform;
        gun.MuzzleFlash = new GameObject("MuzzleFlash").transform;
        gun.MuzzleFlash.SetParent(shipObject.transform);
        gun.ammmo = Add<Text>("Ammo");
        gun.catrigge = Add<Text>("Catrige");
        gun.Fire = new AudioClip("Fire");
        gun.Reload = new AudioClip("Reload");
        // The spawn point is linked only by its name; the weapon test's bullet position starts
        // from its z of 3.
        new GameObject("BulletSpawnPoint").transform.position = new Vector3(0, 1, 3);
        return gun;
    }
}
