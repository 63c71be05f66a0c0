/*
 * Builds the MainMenu scene. An orbiting showroom camera watches the cars and drivers, MainMenuUI
 * holds the menu buttons, level list and info box, LevelInfoSetting holds the star label and
 * per-level star images, and Inventory and DriverSelection share that camera. The per-level arrays
 * have eight entries and the car arrays three, matching by index.
 */
using RG_RotateAround1;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The MainMenu scene: menu buttons, level list with info box, stars, the vehicle shop, driver
/// selection and the showroom camera.
/// </summary>
public static class MainMenuScene
{
    /// <summary>
    /// Mission text indexed by level, eight entries. GamePlayScene hands the same array to
    /// UIController.LevelDetails.
    /// </summary>
    public static readonly string[] LevelInfo =
    {
        "Destroy the tanks and pick up the hostage.", "Clear the bridge of zombies.",
        "Escort the convoy through the valley.", "Take down the gunships.", "Rescue the pilot.",
        "Hold the harbour.", "Break through the city.", "Destroy the enemy base.",
    };

    public static void Build()
    {
        var showroom = Go("Showroom");
        var cam = Go("Showroom Camera", null, 0, 2, -8);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // The camera orbits the showroom at RG_RotateAround's default of 20 degrees a second.
        cam.AddComponent<RG_RotateAround>().target = showroom.transform;
        Sound();
        var canvas = Go("Canvas").transform;
        CoinLabel(canvas);
        var banner = Go("AdmobBanner").AddComponent<AdmobBanner>();

        var menu = Go("MainMenuUI").AddComponent<MainMenuUI>();
        menu.admobBanner = banner;
        // All three main buttons are placed at the same spot, (640, -100).
        menu.mainMenuBtn = new[] { Btn("btnPlay", canvas, 640, -100).gameObject, Btn("btnShop", canvas, 640, -100).gameObject, Btn("btnSettings", canvas, 640, -100).gameObject };
        menu.AdsBtn = new[] { Btn("btnRemoveAds", canvas, 1400, 600).gameObject, Btn("btnMoreGames", canvas, 1400, 500).gameObject };
        menu.btnForAnimation = new[] { menu.mainMenuBtn[0] };
        // The list's x comes from Screen.width at build time, twice the screen width.
        menu.levelList = Go("LevelList", canvas, Screen.width * 2, 360);
        menu.rootLevels = Go("Levels", menu.levelList.transform);
        var levelStars = new Image[8];
        for (int i = 0; i < 8; i++)
        {
            // The buttons run from x -420 for level 0 to 420 for level 7 in steps of 120. Only
            // level 0 is interactable, so Show prints the other seven as locked.
            var level = Btn("Level" + i, menu.rootLevels.transform, -420 + 120 * i, 0, i == 0);
            levelStars[i] = Go("Stars" + i, level.transform, 0, -50).AddComponent<Image>();
        }
        menu.showBox = true;
        // The info box, unlock-all, settings, achievements and info panels keep Panel's default
        // scale of 0. Show therefore prints the panel itself with scale 0.00 and skips its
        // children.
        menu.levelInfoBox = Panel("LevelInfoBox", canvas);
        menu._text = Label("txtLevelInfo", menu.levelInfoBox.transform);
        Btn("btnStartMission", menu.levelInfoBox.transform, 0, -200);
        menu.levelInfo = LevelInfo;
        menu.txtCoin = Label("txtMenuCoin", canvas, "", 1100, 690);
        menu.pnlUnlockAll = Panel("pnlUnlockAll", canvas);
        Panel("pnlSettings", canvas);
        Btn("btnLeaderboard", Panel("pnlAchievements", canvas).transform);

        var stars = Go("LevelInfoSetting").AddComponent<LevelInfoSetting>();
        stars._collectedStar = Label("txtStars", canvas, "0", 80, 690);
        stars.levelStarImage = levelStars;
        // Indexed by star count: element k is the sprite for k stars, 0 to 3.
        stars.stars = new[] { Placeholder<Sprite>("0 stars"), Placeholder<Sprite>("1 star"), Placeholder<Sprite>("2 stars"), Placeholder<Sprite>("3 stars") };

        // The shop panel is built at full scale.
        var shop = Panel("pnlShop", canvas, 1);
        var inventory = Go("Inventory").AddComponent<Inventory>();
        inventory.cam = cam;
        inventory.newPosition = Go("Garage View", null, 0, 3, -12);
        inventory.newtarget = showroom;
        inventory.textures = new[] { Placeholder<Texture>("car0"), Placeholder<Texture>("car1"), Placeholder<Texture>("car2") };
        // Items, textures and cars line up by index. Only the Jeep is unlocked, and the others
        // cost 1000 and 2500 coins.
        inventory.itemInfos = new[] { Item("Jeep", false, "Jeep: fast and free.", 0), Item("Truck", true, "Truck: armoured, 1000 coins.", 1000), Item("Tank", true, "Tank: heavy missiles, 2500 coins.", 2500) };
        inventory.jaz = new GameObject[3];
        // Only car 0 starts active.
        for (int i = 0; i < 3; i++) inventory.jaz[i] = Go("Car" + i, showroom.transform, 0, 0, 0, i == 0);
        // drives and jaz refer to the same array.
        inventory.drives = inventory.jaz;
        inventory.button = Btn("btnSelect", shop.transform, 200, -250);
        // Buy starts non-interactable, so Show lists it as locked.
        inventory.btnBuy = Btn("btnBuy", shop.transform, -200, -250, false);
        inventory.imgLock = Go("imgLock", shop.transform).AddComponent<Image>();
        inventory._info = Label("txtCarInfo", shop.transform, "", 0, -150);
        inventory.pnlInfo = Panel("pnlInfo", canvas);
        inventory.txtInfo = Label("txtInfo", inventory.pnlInfo.transform);

        var drivers = Go("DriverSelection").AddComponent<DriverSelection>();
        drivers.cam = cam;
        drivers.Drivers = new GameObject[3];
        // Only driver 0 starts active, at the showroom.
        for (int i = 0; i < 3; i++) drivers.Drivers[i] = Go("Driver" + i, showroom.transform, 0, 1, 0, i == 0);
    }

    /// <summary>
    /// Makes one ItemInfo asset named after the car, with its lock flag, detail text and price.
    /// </summary>
    static ItemInfo Item(string name, bool isLock, string detail, int coins)
    {
        var item = Asset<ItemInfo>(name);
        item.isLock = isLock;
        item._Detail = detail;
        item.coins = coins;
        return item;
    }
}
