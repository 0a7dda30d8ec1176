/*
 * Builds the 2D kitchen scene in code and ties its managers together. FFGameManager sits on Game
 * Manager; most managers built below get a back reference to it and are stored in a matching field
 * of it. Local functions keep repeated setup in one place: Box adds a 2D collider, and Spec fills
 * an ItemSpecificationsFF from one sprite base name. Drag wires an ItemDragFF to the shared drag
 * layer, marker, camera and table, while Station and Tappable build tap-to-take stock. Many
 * components find their parts by child index, so the order of creation inside each object is part
 * of the layout. The static kitchenLevelList flag carries one choice across a reload of scene 3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Set by a button that opens the kitchen's level list: the kitchen is built afresh with the
    /// list shown.</summary>
    static bool kitchenLevelList;

    /// <summary>What each Levels button does: time runs again and a fresh kitchen opens on its level list.</summary>
    static void OpenKitchenLevelList()
    {
        // Time.timeScale is global state that a scene load does not reset, so it is set back to 1
        // before loading.
        Time.timeScale = 1f;
        // The static flag survives the load; KitchenScene reads it and then clears it when it
        // builds the level panel.
        kitchenLevelList = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
    }

    /// <summary>
    /// Scene 3: the 2D kitchen. Stations along the bottom (plates, buns, patty, sausage), vegetables
    /// and ketchup above them, six counter spots (2-5 locked), grills, the fryer and its fries slots,
    /// drink glasses, the trash, five deal captions and three order slots at the top, the HUD (coins,
    /// score, clock, customers, power-ups, pause, ad button), the tutorial hand, and the hidden level
    /// list (opened by the Levels buttons of the pause dialog and the pop-ups, each on a fresh kitchen),
    /// target screen, pause dialog and level pop-ups. Every 2D collider that can meet a plate,
    /// caption or the trash carries ItemSpecificationsFF, as their trigger handlers read it.
    /// </summary>
    static void KitchenScene()
    {
        SoundManager();
        Kit.Go("ProductsGame").AddComponent<ProductsGame>();
        Camera camera = Kit.Go("Main Camera").AddComponent<Camera>();
        GameObject canvas = Kit.Go("Kitchen Canvas");
        Kit.Img(canvas, "kitchen background");
        // Every sound effect below plays through this one canvas source; only the music gets a
        // source of its own, on Game Manager.
        AudioSource sfx = Kit.Source(canvas);
        AudioClip place = Kit.Sound("item place"), click = Kit.Sound("button click");

        GameObject managerGo = Kit.Go("Game Manager");
        FFGameManager gm = managerGo.AddComponent<FFGameManager>();
        gm.camera = camera;
        gm.gamePlayMusic = Kit.Source(managerGo, "kitchen music", true);
        // The default level time here is 3; each LevelFF below carries its own value, from 3
        // upward.
        gm.timeOfLevel = 3;
        // UnlockThingsManagerFF and FFGameManager reference each other. The manager's things array
        // is filled only after the counter spots and glasses exist.
        UnlockThingsManagerFF unlocks = managerGo.AddComponent<UnlockThingsManagerFF>();
        unlocks.ffGameManager = gm;
        gm.unlockThingsManagerFF = unlocks;
        var things = new List<UnlockThingsFF>();
        // DragLayer goes to the table, every Drag item and the grills as the parent for dragged
        // copies. The hidden DragMarker goes to the table and the Drag items.
        GameObject dragLayer = Kit.Go("DragLayer", canvas);
        GameObject dragMarker = Kit.Go("DragMarker", canvas, 0, 0, false);

        // The fries tray's parent holds the fries drag hint as child 0.
        GameObject friesCounter = Kit.Go("Fries Counter", canvas);
        // FriesHint must be created before FriesTray so that it is child 0 of Fries Counter.
        Kit.Image("FriesHint", friesCounter, 520, -100, false);
        TableManagerFF table = Kit.Go("FriesTray", friesCounter).AddComponent<TableManagerFF>();
        table.ffGameManager = gm;
        table.parentForFriesDrag = dragLayer;
        table.dumyObjectForCloneOfChild = dragMarker;
        table.cameraForFriesDrag = camera;
        gm.tableManagerFF = table;

        // Adds a BoxCollider2D of w by h. Only the trash and the captions ask for a trigger.
        GameObject Box(GameObject go, float w, float h, bool trigger = false)
        {
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = trigger;
            return go;
        }
        // Derives four sprites from one base name: "patty" gives "patty cooked", "patty burned"
        // and "patty in bun". It needs an Image already on go, and every call here passes an
        // object made through Kit.Image.
        ItemSpecificationsFF Spec(GameObject go, string item, string sprite, string productId = "")
        {
            ItemSpecificationsFF spec = go.AddComponent<ItemSpecificationsFF>();
            spec.name = item;
            spec.productId = productId;
            spec.normalImage = Kit.Sprite(sprite);
            spec.cookImage = Kit.Sprite(sprite + " cooked");
            spec.burnImage = Kit.Sprite(sprite + " burned");
            spec.bunMeatImage = Kit.Sprite(sprite + " in bun");
            go.GetComponent<Image>().sprite = spec.normalImage;
            return spec;
        }
        // isMoveable is true for the vegetables and ketchup and false for the drink glasses.
        ItemDragFF Drag(GameObject go, bool moveable)
        {
            ItemDragFF drag = go.AddComponent<ItemDragFF>();
            drag.isMoveable = moveable;
            drag.parent = dragLayer;
            drag.positionObject = go;
            drag.camera = camera;
            drag.tableManagerFF = table;
            drag.dumyObjectForCloneChild = dragMarker;
            return drag;
        }
        // Spreads the events evenly up to the clip's end: event i runs at length * (i + 1) /
        // count. A 0.8 s coin clip with two events fires them at 0.4 s and 0.8 s; the 1.4 s pop-up
        // clip with seven events fires one every 0.2 s.
        AnimationClip Events(string name, float length, params string[] events)
        {
            AnimationClip clip = Kit.Clip(name, length);
            for (int i = 0; i < events.Length; i++)
                clip.AddEvent(new AnimationEvent { functionName = events[i], time = length * (i + 1) / events.Length });
            return clip;
        }
        // A tappable item sits in its station, whose child 0 is its hint.
        GameObject Station(string name, float x)
        {
            // Stations share the bottom row at y -300. The hint is created first, so it is child
            // 0, 60 units up and hidden.
            GameObject station = Kit.Go(name + "Station", canvas, x, -300);
            Kit.Image(name + "Hint", station, 0, 60, false);
            return station;
        }
        GameObject Tappable(GameObject station, string name)
        {
            // The tappable item follows the hint as the station's second child and is tied to the
            // table through its TappingOnItemFF.
            GameObject go = Kit.Image(name, station);
            go.AddComponent<TappingOnItemFF>().tableManagerFF = table;
            return go;
        }

        // ---- stations ----
        GameObject plateStation = Station("Plate", -500);
        // Besides the tap, the plate stack carries PlateFF for items and sauce, a trigger script
        // and a 0.3 s Plate Place clip.
        GameObject plate = Tappable(plateStation, "PlateStack");
        Spec(plate, "Plate", "plate").isPlate = true;
        PlateFF plateFF = plate.AddComponent<PlateFF>();
        plateFF.tableManagerFF = table;
        plateFF.cameraForItemDrag = camera;
        plateFF.itemPlaceSound = place;
        plateFF.saucePlaceSound = Kit.Sound("sauce");
        plateFF.itemPlaceSource = sfx;
        plate.AddComponent<PlateTriggerScriptFF>();
        Kit.Animate(plate, Kit.Clip("Plate Place", 0.3f));
        // Stations run left to right 120 apart: Plate at -500, Burger at -380, HotDog at -260,
        // Patty at -140, Sausage at -20.
        GameObject burgerStation = Station("Burger", -380), hotDogStation = Station("HotDog", -260);
        GameObject burgerBun = Tappable(burgerStation, "BurgerBun");
        ItemSpecificationsFF bun = Spec(burgerBun, "B-D", "burger bun");
        bun.isBuger = true;
        // Spec's cooked sprite is replaced here with the bun-top sprite, so for buns the cook slot
        // holds the top half.
        bun.cookImage = Kit.Sprite("burger bun top");
        GameObject hotDogBun = Tappable(hotDogStation, "HotDogBun");
        bun = Spec(hotDogBun, "H-D", "hot dog bun");
        bun.isHotDog = true;
        bun.cookImage = Kit.Sprite("hot dog bun top");
        GameObject pattyStation = Station("Patty", -140), sausageStation = Station("Sausage", -20);
        // Patty and sausage get solid 80x50 boxes and two clips named after the grills they can go
        // on, matching the grill objects built later.
        GameObject patty = Box(Tappable(pattyStation, "Patty"), 80, 50);
        Spec(patty, "P-0", "patty").isPatty = true;
        Kit.Animate(patty, Kit.Clip("PattyGrill0"), Kit.Clip("PattyGrill1"));
        GameObject sausage = Box(Tappable(sausageStation, "Sausage"), 80, 50);
        Spec(sausage, "S-0", "sausage").isSausage = true;
        Kit.Animate(sausage, Kit.Clip("SausageGrill0"), Kit.Clip("SausageGrill1"));

        // Vegetables (tags "2"-"4") and ketchup are dragged as copies; they count as ready (cooked),
        // which is what lets a plate take them.
        for (int v = 2; v <= 4; v++)
        {
            // Vegetable v sits at x = -800 + 100v (2 at -600, 3 at -500, 4 at -400); its tag is
            // the number as text.
            GameObject vegetable = Box(Kit.Image("Vegetable" + v, canvas, -800 + 100 * v, -80), 60, 40);
            vegetable.tag = v.ToString();
            ItemSpecificationsFF spec = Spec(vegetable, "V-" + v, "vegetable " + v);
            spec.isVegitable = spec.isCooked = true;
            Drag(vegetable, true);
        }
        GameObject ketchup = Box(Kit.Image("Ketchup", canvas, -200, -80), 40, 60);
        ItemSpecificationsFF sauce = Spec(ketchup, "K-0", "ketchup");
        sauce.isKatchup = sauce.isCooked = true;
        Drag(ketchup, true);
        // Six clips, Spot0 to Spot5, one per counter spot, each calling
        // placeKetchupOnOriginalPlace at 0.5 s; Animate makes Spot0 the default.
        var sauceClips = new AnimationClip[6];
        for (int i = 0; i < 6; i++) sauceClips[i] = Kit.Clip("Spot" + i, 0.5f, "placeKetchupOnOriginalPlace");
        Kit.Animate(ketchup, sauceClips);

        // ---- counter spots: even ones take burgers, odd ones hot dogs; 2-5 are locked ----
        GameObject counter = Kit.Go("Counter", canvas);
        // Plates is handed to every spot as parentForPlate.
        GameObject platesLayer = Kit.Go("Plates", canvas);
        PlateManagerFF plates = counter.AddComponent<PlateManagerFF>();
        plates.ffGameManager = gm;
        plates.plates = new GameObject[6];
        gm.plateManagerFF = plates;
        for (int i = 0; i < 6; i++)
        {
            // Spot i sits at x = -500 + 200i, y 60; only spots 0 and 1 start active. The tag is
            // the index as text.
            GameObject spot = Kit.Image("Spot" + i, counter, -500 + 200 * i, 60, i < 2);
            spot.tag = i.ToString();
            PlatePlacementFF placement = spot.AddComponent<PlatePlacementFF>();
            placement.plateManagerFF = plates;
            placement.parentForPlate = platesLayer;
            // i % 2 alternates, so spots 0, 2 and 4 take burgers and 1, 3 and 5 take hot dogs.
            placement.isBugerPlate = i % 2 == 0;
            placement.isHotDogPlate = i % 2 == 1;
            placement.itemPlaceSound = place;
            placement.itemPlaceSource = sfx;
            placement.burgerItemAdjustment = new GameObject[6];
            placement.hotDogItemAdjustment = new GameObject[4];
            // Six burger layers and four hot dog layers, stacked 8 units apart from y -15 and y
            // -10.
            for (int a = 0; a < 6; a++) placement.burgerItemAdjustment[a] = Kit.Go("Spot" + i + "Burger" + a, spot, 0, -15 + 8 * a);
            for (int a = 0; a < 4; a++) placement.hotDogItemAdjustment[a] = Kit.Go("Spot" + i + "HotDog" + a, spot, 0, -10 + 8 * a);
            // Locked spots 2 to 5 start with isPlatePlaced true and an UnlockThingsFF flagged as
            // plates, added to things in spot order.
            if (i >= 2)
            {
                placement.isPlatePlaced = true;
                UnlockThingsFF thing = spot.AddComponent<UnlockThingsFF>();
                thing.plates = true;
                things.Add(thing);
            }
            plates.plates[i] = spot;
        }

        // ---- trash and grills ----
        GameObject trashGo = Box(Kit.Image("Trash", canvas, -620, -180), 120, 120, true);
        trashGo.GetComponent<Image>().sprite = Kit.Sprite("trash closed");
        trashGo.AddComponent<ItemSpecificationsFF>();
        TrashFF trash = trashGo.AddComponent<TrashFF>();
        trash.ffGameManager = gm;
        // The lids are listed open first, then closed; the trash starts on the closed sprite.
        trash.trashLids = Kit.Sprites("trash open", "trash closed");
        trash.itemPlaceSound = Kit.Sound("trash");
        trash.itemPlaceSource = sfx;
        gm.trashFF = trash;

        GameObject grills = Kit.Go("Grills", canvas);
        GrillManagerFF grillManager = grills.AddComponent<GrillManagerFF>();
        grillManager.ffGameManager = gm;
        grillManager.grills = new GameObject[4];
        gm.grillManagerFF = grillManager;
        // The index decides the grill's kind: 0 and 1 are patty grills, 2 and 3 sausage grills.
        // The names match the clips on the patty and sausage.
        string[] grillNames = { "PattyGrill0", "PattyGrill1", "SausageGrill0", "SausageGrill1" };
        for (int i = 0; i < 4; i++)
        {
            string name = grillNames[i];
            GameObject go = Kit.Image(name, grills, -100 + 100 * i, -180);
            GrillFF grill = go.AddComponent<GrillFF>();
            grill.grillManagerFF = grillManager;
            grill.tableManagerFF = table;
            grill.parentForDragItem = dragLayer;
            grill.trash = trashGo;
            grill.grillCamera = camera;
            grill.isPattyGrill = i < 2;
            grill.isSausageGrill = i >= 2;
            grill.grillSound = Kit.Sound("grill");
            grill.cookSound = Kit.Sound("cooked");
            grill.burnSound = Kit.Sound("burned");
            grill.grillSource = sfx;
            // 0 fire, 1 "drop it on a plate" hint, 4 and 5 the smoke and burn smoke templates.
            Kit.Image(name + "Fire", go, 0, 0, false);
            Kit.Image(name + "Hint", go, 0, 70, false);
            // Rack (child 2) and Light (child 3) stay visible; the fire, hint and both smoke
            // templates start hidden.
            Kit.Image(name + "Rack", go);
            Kit.Image(name + "Light", go, 0, -40);
            Kit.Image(name + "Smoke", go, 0, 30, false);
            Kit.Image(name + "BurnSmoke", go, 0, 30, false);
            grillManager.grills[i] = go;
        }

        // ---- fryer: 0 basket (with its cook overlay), 1 idle, 2 cooking, 3 steam, 4 first-tap hint ----
        GameObject fryerGo = Kit.Image("Fryer", canvas, 350, -300);
        FriesFF fryer = fryerGo.AddComponent<FriesFF>();
        fryer.ffGameManager = gm;
        fryer.fries = Kit.Sprites("fryer basket empty", "fryer basket full");
        fryer.itemPlaceSound = Kit.Sound("fryer");
        fryer.cookedFries = Kit.Sound("fries cooked");
        fryer.itemPlaceSource = sfx;
        gm.friesFF = fryer;
        GameObject basket = Kit.Image("FryerBasket", fryerGo);
        // The basket starts on fries[0], the empty sprite, and its overlay child is fully
        // transparent.
        basket.GetComponent<Image>().sprite = fryer.fries[0];
        Kit.Image("FryerOverlay", basket).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        Kit.Image("FryerIdle", fryerGo);
        // FryerCooking stays active but its Image is disabled, so it draws nothing until
        // re-enabled.
        Kit.Image("FryerCooking", fryerGo).GetComponent<Image>().enabled = false;
        Kit.Image("FryerSteam", fryerGo, 0, 40, false);
        // The hint group is active with a hidden arrow; the tutorial hints receive this group.
        GameObject fryerHint = Kit.Go("FryerHint", fryerGo, 0, 80);
        Kit.Image("FryerHintArrow", fryerHint, 0, 0, false);
        table.fries = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Both fries slots are children of the tray itself, at x 480 and 560, inactive and
            // with their Image disabled.
            GameObject fries = Box(Kit.Image("Fries" + i, table.gameObject, 480 + 80 * i, -180, false), 60, 80);
            fries.tag = i.ToString();
            fries.GetComponent<Image>().enabled = false;
            Spec(fries, "Fries", "fries", "Fries").isFries = true;
            Kit.Animate(fries, Kit.Clip("Fries Fill", 0.3f));
            table.fries[i] = fries;
        }
        // positionOfFries is the same array object as fries, not a copy.
        table.positionOfFries = table.fries;

        // ---- drinks: the third glass is locked ----
        ColdDrinkManagerFF drinks = Kit.Go("Drinks", canvas).AddComponent<ColdDrinkManagerFF>();
        drinks.ffGameManager = gm;
        drinks.glasses = new GameObject[3];
        gm.coldDrinkManagerFF = drinks;
        for (int i = 0; i < 3; i++)
        {
            // Glasses sit at x 480, 560 and 640, y -300. Glass2 starts hidden and is the only
            // glass with UnlockThingsFF.
            GameObject glass = Box(Kit.Image("Glass" + i, drinks.gameObject, 480 + 80 * i, -300, i < 2), 50, 80);
            glass.tag = i.ToString();
            Spec(glass, "Cold Drink", "cold drink", "Cold Drink").isColdDrink = true;
            Drag(glass, false);
            drinks.glasses[i] = glass;
            if (i == 2) things.Add(glass.AddComponent<UnlockThingsFF>());
        }
        // ToArray runs after both loops, so things holds spots 2 to 5 and then the third glass.
        // Anything added to the list later is not included.
        unlocks.things = things.ToArray();

        // ---- HUD ----
        GameObject hud = Kit.Go("HUD", canvas);
        UiManagerFF ui = hud.AddComponent<UiManagerFF>();
        ui.ffGameManager = gm;
        gm.uiManagerFF = ui;
        // Coins: child 0 the bar (its text and three stars), child 1 the icon; each pulses with "Coin Bar".
        ui.coins = Kit.Image("Coins", hud, -500, 330);
        CoinsFF coins = ui.coins.AddComponent<CoinsFF>();
        coins.uiManagerFF = ui;
        coins.star = Kit.Sprite("star");
        coins.addCoinsSound = Kit.Sound("coins");
        coins.addCoinsSource = sfx;
        GameObject bar = Kit.Image("CoinsBar", ui.coins);
        // The bar starts empty. Its children are CoinsText followed by three empty-star images.
        bar.GetComponent<Image>().fillAmount = 0;
        Kit.Animate(bar, Kit.Clip("Coin Bar"));
        Kit.Text("CoinsText", bar, "0");
        for (int s = 1; s <= 3; s++) Kit.Img(Kit.Go("CoinsStar" + s, bar), "star empty");
        Kit.Animate(Kit.Image("CoinsIcon", ui.coins), Kit.Clip("Coin Bar"));
        ui.score = Kit.Image("Score", hud, -250, 330);
        ScoreFF score = ui.score.AddComponent<ScoreFF>();
        score.uiManagerff = ui;
        // scoreAnims holds the score's own animation, which reuses the Coin Bar clip name.
        score.scoreAnims = Kit.Animate(ui.score, Kit.Clip("Coin Bar"));
        score.addScoreSound = Kit.Sound("score");
        score.addScoreSource = sfx;
        Kit.Text("ScoreText", ui.score, "0");
        ui.timer = Kit.Image("Clock", hud, 0, 330);
        ClockFF clock = ui.timer.AddComponent<ClockFF>();
        clock.uiManagerFF = ui;
        clock.clockSound = Kit.Sound("clock tick");
        clock.clockSource = sfx;
        // Minutes and seconds are separate texts, starting at "0:" and "00".
        Kit.Text("ClockMinutes", ui.timer, "0:");
        Kit.Text("ClockSeconds", ui.timer, "00");
        ui.customerCount = Kit.Image("Customers", hud, 250, 330);
        ui.customerCount.AddComponent<CustomersCountFF>().uiManagerff = ui;
        Kit.Image("CustomerIcon", ui.customerCount);
        Kit.Text("CustomersServed", ui.customerCount, "0");
        // Served and total counts are separate texts, "0" and "/0".
        Kit.Text("CustomersTotal", ui.customerCount, "/0");

        PowerUpManagerFF powerUps = Kit.Go("PowerUps", hud).AddComponent<PowerUpManagerFF>();
        powerUps.ffGameManager = gm;
        PowerUpsFF PowerUp(string name, float x)
        {
            // Power-ups sit at y 200, 80 apart from x 400, each with a "Used" clip named after it.
            GameObject go = Kit.Image(name, powerUps.gameObject, x, 200);
            PowerUpsFF powerUp = go.AddComponent<PowerUpsFF>();
            powerUp.powerUpManagerFF = powerUps;
            powerUp.powerUpSound = Kit.Sound("power up");
            powerUp.powerUpSource = sfx;
            Kit.Animate(go, Kit.Clip(name + " Used"));
            return powerUp;
        }
        PowerUpsFF autoTrash = PowerUp("AutoTrash", 400), stopTime = PowerUp("StopTime", 480), extraMinute = PowerUp("ExtraMinute", 560);
        // The Button is added after construction, so each power-up calls its own method.
        autoTrash.gameObject.AddComponent<Button>().onClick.AddListener(autoTrash.doAutoTrashOn);
        stopTime.gameObject.AddComponent<Button>().onClick.AddListener(stopTime.stopTimeOfOrder);
        extraMinute.gameObject.AddComponent<Button>().onClick.AddListener(extraMinute.increaseTimeOfOrder);
        powerUps.powerUps = new[] { autoTrash.gameObject, stopTime.gameObject, extraMinute.gameObject };
        // Kit.Animate returns the Animation, so adButton stores the pulse animation rather than
        // the button object.
        gm.adButton = Kit.Animate(Kit.Button("AdButton", hud, ui.clickOnAdButton, 640, 200), Kit.Clip("Ad Button Pulse"));

        GameObject pauseButton = Kit.Image("Pause", hud, 600, 330);
        PauseScriptFF pause = pauseButton.AddComponent<PauseScriptFF>();
        pause.uiManagerff = ui;
        pause.pausePopUpSound = Kit.Sound("pop up");
        pause.pausePopDownSound = Kit.Sound("pop down");
        pause.buttonClick = click;
        pause.pauseSource = sfx;
        pauseButton.AddComponent<Button>().onClick.AddListener(pause.pauseButtonClicked);
        GameObject pausePanel = Kit.Image("Pause Panel", canvas, 0, 0, false);
        pause.pauseDialogue = Kit.Image("Pause Dialogue", pausePanel);
        pause.pauseDialogue.AddComponent<MISC>();
        // The pop-up clip ends by calling pauseGame and the pop-down by calling doOffBlackImage,
        // both at 0.5 s. MISC sits on the same object as the clips.
        Kit.Animate(pause.pauseDialogue, Kit.Clip("Pause Dialogue pop up", 0.5f, "pauseGame"), Kit.Clip("Pause Dialogue pop down", 0.5f, "doOffBlackImage"));
        Kit.Button("Resume", pause.pauseDialogue, pause.resumeButtonClicked);
        Kit.Button("PauseHome", pause.pauseDialogue, pause.homeButtonClicked);
        Kit.Button("PauseRestart", pause.pauseDialogue, pause.reStartButtonClicked);
        // PauseLevels goes through OpenKitchenLevelList, which reloads the kitchen instead of
        // showing the hidden level panel in place.
        Kit.Button("PauseLevels", pause.pauseDialogue, OpenKitchenLevelList);

        // ---- deal captions: three lines of five pictures each ----
        GameObject captions = Kit.Go("Captions", canvas);
        OrderManagerFF orderManager = Kit.Go("Orders", canvas).AddComponent<OrderManagerFF>();
        orderManager.ffGameManager = gm;
        orderManager.caption = new GameObject[5];
        gm.orderManagerFF = orderManager;
        for (int c = 0; c < 5; c++)
        {
            // Caption c sits at x = -480 + 240c, y 290 (0 at -480, 4 at 480). It is a hidden
            // 200x120 trigger with three lines of five item images, 30 units apart.
            GameObject caption = Box(Kit.Image("Caption" + c, captions, -480 + 240 * c, 290, false), 200, 120, true);
            caption.AddComponent<ItemSpecificationsFF>();
            caption.AddComponent<OrderTriggerFF>();
            for (int l = 0; l < 3; l++)
            {
                GameObject line = Kit.Image("Caption" + c + "Line" + l, caption, 0, 30 - 30 * l, false);
                line.AddComponent<OrderSpecifications>();
                for (int p = 0; p < 5; p++) Kit.Image("Caption" + c + "Line" + l + "Item" + p, line, -60 + 30 * p, 0, false);
            }
            orderManager.caption[c] = caption;
        }

        // ---- order slots: 0 timer and fill, 1 burger items, 2 hot dog items, 3 fries, 4 drink ----
        orderManager.orders = new GameObject[3];
        GameObject coinAnimations = Kit.Go("Coin Animations", canvas);
        CoinsAnimationManagerFF coinsAnimation = coinAnimations.AddComponent<CoinsAnimationManagerFF>();
        coinsAnimation.ffGameManager = gm;
        coinsAnimation.coins = new GameObject[3];
        gm.coinsAnimationManagerFF = coinsAnimation;
        AudioClip[] Voices(string name) { return new[] { Kit.Sound(name + " 1"), Kit.Sound(name + " 2"), Kit.Sound(name + " 3") }; }
        for (int o = 0; o < 3; o++)
        {
            // Order slot o sits at x = -400 + 400o (-400, 0, 400), hidden and tagged with its
            // index.
            GameObject slot = Kit.Image("Order" + o, orderManager.gameObject, -400 + 400 * o, 150, false);
            slot.tag = o.ToString();
            OrderFF order = slot.AddComponent<OrderFF>();
            order.orderManagerFF = orderManager;
            order.orderAppearSound = Kit.Sound("order appear");
            order.plateDisappear = Kit.Sound("plate disappear");
            order.orderAppearSource = sfx;
            order.maleVoiceOversHappy = Voices("male happy");
            order.maleVoiceOversAngry = Voices("male angry");
            order.maleVoiceOversWait = Voices("male wait");
            order.femaleVoiceOversHappy = Voices("female happy");
            order.femaleVoiceOversAngry = Voices("female angry");
            order.femaleVoiceOversWait = Voices("female wait");
            Animator animator = slot.AddComponent<Animator>();
            // Open ends by calling showOrder and Close by calling orderTerminatedLoadOrderOrder,
            // each at 0.5 s.
            animator.PlayWhen("Open", true, Kit.Clip("Order Open", 0.5f, "showOrder"));
            animator.PlayWhen("Close", true, Kit.Clip("Order Close", 0.5f, "orderTerminatedLoadOrderOrder"));
            GameObject timer = Kit.Image("Order" + o + "Timer", slot, 0, 60, false);
            Kit.Image("Order" + o + "TimerFill", timer, 0, 0, false);
            string[] groups = { "Burger", "HotDog", "Fries", "Drink" };
            // sizes gives each group's item count, 5, 4, 1 and 1, with item k at x -60 + 30k; each
            // item carries OrderDataFF.
            int[] sizes = { 5, 4, 1, 1 };
            for (int g = 0; g < 4; g++)
            {
                GameObject group = Kit.Go("Order" + o + groups[g], slot, 0, 20 - 30 * g, false);
                for (int k = 0; k < sizes[g]; k++)
                    Kit.Image("Order" + o + groups[g] + k, group, -60 + 30 * k, 0, false).AddComponent<OrderDataFF>();
            }
            orderManager.orders[o] = slot;
            // The coin that flies from this slot to the coins bar.
            GameObject coin = Kit.Image("Coin" + o, coinAnimations, -400 + 400 * o, 150, false);
            CoinsAnimationScriptFF coinScript = coin.AddComponent<CoinsAnimationScriptFF>();
            coinScript.coinsAnimationManagerff = coinsAnimation;
            coinScript.coinsBar = bar;
            coin.AddComponent<MISC>();
            Kit.Animate(coin, Events("Coin" + o, 0.8f, "runCoinsBarAnimation", "hidITeself"));
            coinsAnimation.coins[o] = coin;
        }

        // ---- tutorial ----
        GameObject tutorialGo = Kit.Go("Tutorial", canvas);
        Tutorial tutorial = tutorialGo.AddComponent<Tutorial>();
        tutorial.hand = Kit.Image("TutorialHand", tutorialGo, 0, 0, false);
        tutorial.bgsForTutorial = new[] { Kit.Image("TutorialBg0", tutorialGo, 0, 0, false), Kit.Image("TutorialBg1", tutorialGo, 0, 0, false) };
        tutorial.dialogueBar = Kit.Image("DialogueBar", tutorialGo, 0, -500, false);
        tutorial.textOfCharecter = Kit.Text("DialogueText", tutorial.dialogueBar);
        // The lambda passes the bar itself to clickOnOnButton.
        Kit.Button("DialogueOk", tutorial.dialogueBar, () => tutorial.clickOnOnButton(tutorial.dialogueBar), 200, 0);
        // Three bar positions at y -500, -420 and -250; the first matches where the bar starts.
        tutorial.dialogueBarPositions = new[] { Kit.Go("DialogueBarHidden", tutorialGo, 0, -500).transform,
            Kit.Go("DialogueBarLow", tutorialGo, 0, -420).transform, Kit.Go("DialogueBarShown", tutorialGo, 0, -250).transform };
        TotrialFF hints = managerGo.AddComponent<TotrialFF>();
        hints.plate = plateStation;
        hints.burger = burgerStation;
        hints.hotDog = hotDogStation;
        hints.patty = pattyStation;
        hints.sausage = sausageStation;
        hints.fryer = fryerHint;
        gm.totorialFF = hints;
        // Thirteen tutorial targets: plates 0 and 1 sit at indices 1 and 2, and grills[0] appears
        // twice, at index 7 and index 12.
        gm.LocationsForTutorial = new[] { plate, plates.plates[0], plates.plates[1], burgerBun, hotDogBun, patty, sausage,
            grillManager.grills[0], grillManager.grills[2], fryerGo, orderManager.caption[0], trashGo, grillManager.grills[0] };
        // The Image components of the four tappable stock items are collected here, not their
        // objects.
        gm.DisableClickGameObjects = new[] { burgerBun.GetComponent<Image>(), hotDogBun.GetComponent<Image>(),
            patty.GetComponent<Image>(), sausage.GetComponent<Image>() };

        // ---- level list: 30 levels, each with its number and three stars; some unlock a spot or glass ----
        GameObject levelPanel = Kit.Image("Level Selection", canvas, 0, 0, kitchenLevelList);
        kitchenLevelList = false;
        LevelManagerFF levels = Kit.Image("Level List", levelPanel).AddComponent<LevelManagerFF>();
        levels.ffGameManager = gm;
        levels.buttonSound = click;
        levels.buttonSource = sfx;
        levels.levels = new GameObject[30];
        gm.levelManagerFF = levels;
        // Keys are zero-based level indices: index 2 (button Level3) unlocks spot 2, 4 spot 3, 6
        // the third glass, 8 spot 4 and 10 spot 5.
        var unlockAt = new Dictionary<int, GameObject> { { 2, plates.plates[2] }, { 4, plates.plates[3] }, { 6, drinks.glasses[2] }, { 8, plates.plates[4] }, { 10, plates.plates[5] } };
        for (int i = 0; i < 30; i++)
        {
            // Six buttons per row at x = -500 + 200(i % 6), with rows 100 apart from y 200; index
            // 7 lands at (-300, 100).
            GameObject go = Kit.Image("Level" + (i + 1), levels.gameObject, -500 + 200 * (i % 6), 200 - 100 * (i / 6));
            go.tag = i.ToString();
            LevelFF level = go.AddComponent<LevelFF>();
            level.levelManagerFF = levels;
            level.complete = Kit.Sprite("level complete");
            // Customers grow by one every two levels and stop at five: indices 0-1 get 1, 2-3 get
            // 2, and 8 and up get 5. Time grows by one every ten levels: 3, then 4, then 5 for
            // indices 20-29.
            level.totalCustomers = System.Math.Min(1 + i / 2, 5);
            level.timeOfLevel = 3 + i / 10;
            level.levelSelectSound = click;
            level.levelSelectSource = sfx;
            if (unlockAt.ContainsKey(i)) level.itemsForUnlock = new[] { unlockAt[i] };
            Button button = go.AddComponent<Button>();
            // The Button component starts disabled, and the three star images are added with their
            // Image disabled.
            button.enabled = false;
            button.onClick.AddListener(level.clickOnSelectLevelButton);
            Kit.Text("Level" + (i + 1) + "Number", go, (i + 1).ToString());
            for (int s = 1; s <= 3; s++) Kit.Image("Level" + (i + 1) + "Star" + s, go).GetComponent<Image>().enabled = false;
            levels.levels[i] = go;
        }
        Kit.Button("LevelsHome", levels.gameObject, levels.clickOnHomeButton, 0, -300);

        // Target screen: 1 level, 2 coins (icon, text), 3 customers (text).
        GameObject targetPanel = Kit.Image("Target Panel", canvas, 0, 0, false);
        // Target screen children in order: title (0), level text (1), coins group (2), customers
        // group (3), play button (4).
        levels.targetScreen = Kit.Image("Target Screen", targetPanel);
        levels.targetScreen.AddComponent<MISC>();
        Kit.Animate(levels.targetScreen, Kit.Clip("Target screen"), Kit.Clip("Target screen pop down", 0.5f, "doOffBlackImage"));
        Kit.Text("TargetTitle", levels.targetScreen, "TARGET");
        Kit.Text("TargetLevel", levels.targetScreen);
        GameObject targetCoins = Kit.Go("TargetCoins", levels.targetScreen);
        Kit.Image("TargetCoinsIcon", targetCoins);
        Kit.Text("TargetCoinsText", targetCoins);
        Kit.Text("TargetCustomersText", Kit.Go("TargetCustomers", levels.targetScreen));
        Kit.Button("PlayLevel", levels.targetScreen, levels.clickOnPlayButton, 0, -150);

        // Level pop-ups: 0-2 stars, 3 coins (icon, text), 4 time, served and score; each with its own rate-us dialog.
        GameObject PopUp(string name, string prefix, string clip)
        {
            // Builds one level pop-up inside its own hidden panel. prefix keeps its object names
            // apart from the other pop-up's, e.g. CompleteStar1 and FailStar1. Its 1.4 s clip
            // fires seven GameOverFF steps 0.2 s apart, from setStars to sotpGame.
            GameObject panel = Kit.Image(name + " Panel", canvas, 0, 0, false);
            GameObject dialog = Kit.Image(name, panel);
            GameOverFF over = dialog.AddComponent<GameOverFF>();
            over.ffGameManager = gm;
            over.counting = Kit.Sound("counting");
            over.buttonSound = click;
            over.levelCompleteSound = Kit.Sound("level complete");
            over.levelFailSound = Kit.Sound("level fail");
            over.sourceToPlaySound = sfx;
            over.stars = Kit.Sprites("star empty", "star");
            Kit.Animate(dialog, Events(clip, 1.4f, "setStars", "showTime", "showCustomers", "countCoins", "countScore", "runAd", "sotpGame"));
            for (int s = 1; s <= 3; s++) Kit.Image(prefix + "Star" + s, dialog);
            GameObject coinsBox = Kit.Go(prefix + "Coins", dialog);
            Kit.Image(prefix + "CoinsIcon", coinsBox);
            Kit.Text(prefix + "CoinsText", coinsBox, "0");
            GameObject info = Kit.Go(prefix + "Info", dialog);
            GameObject time = Kit.Go(prefix + "Time", info);
            Kit.Text(prefix + "Minutes", time);
            Kit.Text(prefix + "Seconds", time);
            GameObject served = Kit.Go(prefix + "Served", info);
            Kit.Text(prefix + "ServedCount", served);
            Kit.Text(prefix + "ServedTotal", served);
            Kit.Text(prefix + "ScoreText", Kit.Go(prefix + "Score", info), "0");
            // Both pop-ups have buttons named Next and Levels; Game's click finds only the one in
            // the active pop-up. Levels reloads the kitchen with the list shown.
            Kit.Button("Next", dialog, over.reStartGame, 150, -200);
            Kit.Button("PopUpHome", dialog, over.clickOnHomeButton, -150, -200);
            Kit.Button("Levels", dialog, OpenKitchenLevelList, 0, -200);
            // Each pop-up has its own Rate Us panel as the panel's second child, hidden.
            GameObject ratePanel = Kit.Image("Rate Us Panel", panel, 0, 0, false);
            over.rateUsDialogue = Kit.Image("Rate Us", ratePanel);
            Kit.Animate(over.rateUsDialogue, Kit.Clip("Rate Us Dialogue Animation"), Kit.Clip("Rate US Down Animation"));
            Kit.Button("Like", over.rateUsDialogue, over.clickOnLikeButton, -100, -100);
            Kit.Button("Dislike", over.rateUsDialogue, over.clickOnDontLikeButton, 100, -100);
            Kit.Button("NotNow", over.rateUsDialogue, over.clickOnNotNow, 0, -180);
            return dialog;
        }
        // levelDialogues[0] is Level Complete and [1] is Level Fail.
        levels.levelDialogues = new[] { PopUp("Level Complete", "Complete", "Level Complete pop up"), PopUp("Level Fail", "Fail", "Level Fail pop up") };
    }
}
