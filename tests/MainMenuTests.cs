/*
 * Drives the main menu through its public button handlers and checks what a player would see:
 * which level buttons are interactable, label texts, sprite names, object positions and scales
 * after simulated time, and console output. Most tests load the MainMenu scene with Play.Load,
 * whose prepare callback writes saved data before the scene's first frame. Test-mode cases instead
 * build the scene inside Play.Scene and set component fields in that callback, so the fields are
 * in place when the first frame runs. All saved data goes through the shared GameManager instance,
 * and Host.Seconds or Host.Frames advance time before animations or scene changes are checked.
 */
using RG_RotateAround1;
using UGameManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// A property rather than a field, so every use reads the current GameManager._instance instead
    /// of one captured before a reset.
    /// </summary>
    static GameManager gm => GameManager._instance;

    static Vector3 At(string name) => Play.Named(name).transform.position;

    static float Scale(string name) => Play.Named(name).transform.localScale.x;

    /// <summary>
    /// The null-conditional gives null when the Image has no sprite, so a missing sprite fails the
    /// equality check instead of throwing.
    /// </summary>
    static string Sprite(string name) => Play.Named(name).GetComponent<Image>().sprite?.name;

    [Fact]
    public void Job01_MenuStart()
    {
        // Prepare runs before the scene loads, so the menu starts with two levels completed and
        // time stopped; startup must restore timeScale to 1 and leave level buttons up to Level2
        // interactable but Level3 locked.
        var log = Play.Output(() => Play.Load("MainMenu", () =>
        {
            gm.levelComplete(2);
            Time.timeScale = 0;
        }));
        Assert.False(Play.Locked("Level0"));
        Assert.False(Play.Locked("Level2"));
        Assert.True(Play.Locked("Level3"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Ads: banner", log);
        Assert.Contains("Ads: AdMob banner hidden", log);
        Assert.Contains("GameAnalytics: initialized", log);
        // A quarter second after startup, the play button's scale must already lie between 0.8 and
        // 0.95.
        Host.Seconds(0.25f);
        Assert.InRange(Scale("btnPlay"), 0.8f, 0.95f);
    }

    [Fact]
    public void Job01_TestModeUnlocksEverythingOrResets()
    {
        var log = Play.Output(() => Play.Scene(() =>
        {
            MainMenuScene.Build();
            var menu = Play.Find<MainMenuUI>();
            // The chained assignment sets both flags; completed level must then read 7 even though
            // unlockLevels is 2.
            menu.isTestMode = menu.UnLockEveryThing = true;
            menu.unlockLevels = 2;
            menu.testCoin = 300;
        }));
        Assert.Equal(7, gm.getCompleteLevel());
        Assert.Equal("300", Play.Label("txtCoin"));
        Assert.True(gm.getUnLockItem(GameState.unlockAll) && gm.getUnLockItem(GameState.unlockCart) && gm.isAdsDisable());
        Assert.False(Play.Locked("Level7"));
        Assert.Contains("Ads: removed, no banner", log);

        Play.Scene(() =>
        {
            MainMenuScene.Build();
            var menu = Play.Find<MainMenuUI>();
            // With restetData in place of UnLockEveryThing, completed level must read 0 and Level1
            // be locked, although unlockLevels is again 2.
            menu.isTestMode = menu.restetData = true;
            menu.unlockLevels = 2;
        });
        Assert.Equal(0, gm.getCompleteLevel());
        Assert.True(Play.Locked("Level1"));
    }

    [Fact]
    public void Job02_MenuNavigation()
    {
        Play.Load("MainMenu");
        var menu = Play.Find<MainMenuUI>();
        // btnPlay and backLevel slide LevelList along x, and one simulated second must be enough
        // for each move to finish.
        menu.btnPlay();
        Host.Seconds(1);
        Assert.Equal(640, At("LevelList").x, 1);
        menu.backLevel();
        Host.Seconds(1);
        Assert.Equal(2560, At("LevelList").x, 1);
        // Panels open by scaling to 1 and close by scaling to 0.
        menu.OpenPnl(Play.Named("pnlSettings"));
        Host.Seconds(1);
        Assert.Equal(1, Scale("pnlSettings"), 3);
        menu.ClosePnl(Play.Named("pnlSettings"));
        Host.Seconds(1);
        Assert.Equal(0, Scale("pnlSettings"), 3);
        // Both calls only write to the console here, so their effect is checked through the
        // captured text.
        var log = Play.Output(() =>
        {
            menu.btnOpenUrl("https://example.org/more");
            menu.showLeaderboard();
        });
        Assert.Contains("OpenURL: https://example.org/more", log);
        Assert.Contains("no player is signed in", log);
        // The level is completed after the menu has started, and UnlockAllLevel runs before Level3
        // is checked.
        gm.levelComplete(3);
        menu.UnlockAllLevel();
        Assert.False(Play.Locked("Level3"));
        gm.setTimeAchivement(120);
        gm.setCrashAchivement(2);
        gm.setCompleteAcivement(1);
        menu.resetAchivment();
        // The three achievements are summed, so one check expects their total after the reset to
        // be 0.
        Assert.Equal(0, gm.getAchivment("timeAchivement") + gm.getAchivment("CrashAchivement") + gm.getAchivment("CompleteAchivement"));
        // After three more seconds the buttons must have reached these positions.
        Host.Seconds(3);
        Assert.Equal(240, At("btnPlay").y, 1);
        Assert.Equal(400, At("btnShop").y, 1);
        Assert.Equal(1180, At("btnRemoveAds").x, 1);
    }

    [Fact]
    public void Job03_LevelSelection()
    {
        Play.Load("MainMenu");
        var menu = Play.Find<MainMenuUI>();
        // The level is stored at once but the scene stays MainMenu; the info box needs time to
        // reach full scale, and only StartMission changes scene, which shows one frame later.
        menu.levelSelection(2);
        Assert.Equal(2, gm.getCurrentLevel());
        Host.Seconds(6);
        Assert.Equal(1, Scale("LevelInfoBox"), 3);
        Assert.Equal(MainMenuScene.LevelInfo[2], Play.Label("txtLevelInfo"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        menu.StartMission();
        Host.Frames(1);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);

        Play.Load("MainMenu");
        // With showBox cleared after load, selecting a level skips the info box, requests an ad at
        // place 1 and reaches GamePlay within a frame.
        Play.Find<MainMenuUI>().showBox = false;
        var log = Play.Output(() =>
        {
            Play.Find<MainMenuUI>().levelSelection(1);
            Host.Frames(1);
        });
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Contains("Ads: ad at place 1", log);
    }

    [Fact]
    public void Job04_LevelStars()
    {
        Play.Load("MainMenu", () =>
        {
            gm.setStar(0, 3);
            gm.setStar(1, 2);
            gm.setStar(2, 1);
            gm.levelComplete(2);
        });
        // Two levels are completed, so the total 5 is 3 + 2; level 2's single star is left out of
        // the total, though its Stars2 sprite still shows it.
        Assert.Equal("5", Play.Label("txtStars"));
        Assert.Equal("3 stars", Sprite("Stars0"));
        Assert.Equal("1 star", Sprite("Stars2"));
        // A level with no stored stars shows the zero-star sprite.
        Assert.Equal("0 stars", Sprite("Stars7"));

        Play.Scene(() =>
        {
            MainMenuScene.Build();
            var stars = Play.Find<LevelInfoSetting>();
            stars.isTestMode = true;
            stars.levelNumber = 3;
            stars.setStar = 2;
        });
        // 6 matches two stars on each of three counted levels, and Stars0 now shows two stars.
        Assert.Equal("6", Play.Label("txtStars"));
        Assert.Equal("2 stars", Sprite("Stars2"));
        Assert.Equal("2 stars", Sprite("Stars0"));
    }

    [Fact]
    public void Job05_CoinLabelInBothScenes()
    {
        Play.Load("MainMenu", () => gm.setData(GameState.coin, "700"));
        Assert.Equal("700", Play.Label("txtCoin"));
        // The scene is switched directly, so the GamePlay coin label must read the same saved
        // value on its first frame.
        SceneManager.LoadScene("GamePlay");
        Host.Frames(1);
        Assert.Equal("700", Play.Label("txtCoin"));
    }

    [Fact]
    public void Job06_VehicleShop()
    {
        Play.Load("MainMenu");
        var shop = Play.Find<Inventory>();
        shop.btnArrow(1);
        Assert.True(Play.Named("Car1").activeSelf);
        Assert.False(Play.Named("Car0").activeSelf);
        // Browsing to a locked car shows its info and lock image, and leaves buying possible but
        // selecting blocked.
        Assert.Equal("Truck: armoured, 1000 coins.", Play.Label("txtCarInfo"));
        Assert.True(Play.Named("imgLock").GetComponent<Image>().enabled);
        Assert.False(Play.Locked("btnBuy"));
        Assert.True(Play.Locked("btnSelect"));
        shop.btnBuyItem();
        Host.Seconds(1);
        // Buying without enough coins shows the info panel at full scale instead of unlocking.
        Assert.Equal("Not Enough Coins", Play.Label("txtInfo"));
        Assert.Equal(1, Scale("pnlInfo"), 3);

        // With 1500 coins the purchase goes through and the 1000-coin price leaves 500, both
        // stored and on the label.
        gm.setData(GameState.coin, "1500");
        shop.btnBuyItem();
        Assert.False(gm.weaponeIsLocked(1));
        Assert.Equal(500, gm.getIntData(GameState.coin));
        Assert.Equal("500", Play.Label("txtCoin"));
        Assert.Equal("UNLOCKED", Play.Label("txtCarInfo"));
        shop.SelectedItem();
        Assert.Equal(1, gm.getIntData(GameState.selectedItem));
        var cam = Play.Named("Showroom Camera");
        // Selecting stores the index, stops the orbit and moves the camera to the Garage View
        // position.
        Assert.False(cam.GetComponent<RG_RotateAround>().enabled);
        Assert.Equal(At("Garage View"), cam.transform.position);

        // After UnlockAllCar, the next car is already unlocked without buying.
        shop.UnlockAllCar();
        shop.btnArrow(1);
        Assert.False(gm.weaponeIsLocked(2));
        Assert.Equal("UNLOCKED", Play.Label("txtCarInfo"));
    }

    [Fact]
    public void ShopRefusedBuyStepBackAndTestMode()
    {
        Play.Load("MainMenu", () => gm.setData(GameState.coin, "900"));
        var shop = Play.Find<Inventory>();
        // Stepping back from Car0 wraps around to Car2.
        shop.btnArrow(-1);
        Assert.True(Play.Named("Car2").activeSelf);
        shop.btnBuyItem();
        // A refused purchase leaves the car locked and the coins untouched.
        Assert.True(gm.weaponeIsLocked(2));
        Assert.Equal(900, gm.getIntData(GameState.coin));
        shop.btnArrow(-1);
        Assert.True(Play.Named("Car1").activeSelf);
        shop.btnArrow(-1);
        Assert.True(Play.Named("Car0").activeSelf);
        Assert.Equal("UNLOCKED", Play.Label("txtCarInfo"));

        Play.Scene(() =>
        {
            MainMenuScene.Build();
            var inventory = Play.Find<Inventory>();
            inventory.isTestMode = true;
            // Inventory's test mode writes levelComplete straight into saved progress.
            inventory.levelComplete = 4;
        });
        Assert.Equal(4, gm.getCompleteLevel());
    }

    [Fact]
    public void Job07_DriverSelection()
    {
        Play.Load("MainMenu");
        var drivers = Play.Find<DriverSelection>();
        var orbit = Play.Named("Showroom Camera").GetComponent<RG_RotateAround>();
        // The orbit is turned off first, so the later checks prove that selecting and going back
        // re-enable it.
        orbit.enabled = false;
        drivers.btnArrow(-1);
        Assert.True(Play.Named("Driver2").activeSelf);
        Assert.False(Play.Named("Driver0").activeSelf);
        drivers.SelectedItem();
        Assert.Equal(2, gm.getIntData(GameState.driverNumber));
        Assert.True(orbit.enabled);
        orbit.enabled = false;
        drivers.btnBack();
        Assert.True(orbit.enabled);
        // Stepping forward from Driver2 wraps around to Driver0.
        drivers.btnArrow(1);
        Assert.True(Play.Named("Driver0").activeSelf);
        Assert.False(Play.Named("Driver2").activeSelf);
    }

    [Fact]
    public void Job08_ShowroomOrbit()
    {
        Play.Load("MainMenu");
        var cam = Play.Named("Showroom Camera").transform;
        var start = cam.position;
        Host.Seconds(1);
        // One second of orbit turns the camera 20 degrees in the horizontal plane and keeps its
        // distance to the origin.
        Assert.Equal(20, Vector3.Angle(new Vector3(start.x, 0, start.z), new Vector3(cam.position.x, 0, cam.position.z)), 1);
        Assert.Equal(Vector3.Distance(start, Vector3.zero), Vector3.Distance(cam.position, Vector3.zero), 3);
        cam.GetComponent<RG_RotateAround>().enabled = false;
        var stopped = cam.position;
        Host.Seconds(1);
        // Once the orbit component is disabled, the camera must not move at all.
        Assert.Equal(stopped, cam.position);
    }
}
