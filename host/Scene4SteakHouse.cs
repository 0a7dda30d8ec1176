/*
 * Builds the steak house scene in code. It makes a canvas holding HUD widgets, three order slots
 * with their coins, kitchen stations with draggable items, a trash bin, power-up buttons and a
 * tutorial hand, plus a separate set of manager objects. SteakHouseScene creates every object
 * through Kit helpers and links them by assigning public fields directly. GameManager is the hub
 * that the UI, order, power-up and coin-animation managers, the trash and the tutorial all point
 * back to. OrderSlot, OrderLine, Voices, Item and PowerUp each build one repeated piece under the
 * parent they are given.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Scene 4: the steak house widgets (order slots, coins, clock, customers, coin animations,
    /// power-ups, trash, tutorial hand) on their hubs, and the stations and items GameManager acts on.
    /// </summary>
    static void SteakHouseScene()
    {
        // Every widget below is parented to this canvas or one of its descendants; only the
        // managers hang under their own root.
        GameObject canvas = Kit.Image("Steak House Canvas", null);
        GameObject managers = Kit.Go("Managers");
        GameManager game = Kit.Go("Game Manager", managers).AddComponent<GameManager>();
        UiManager ui = Kit.Go("UI Manager", managers).AddComponent<UiManager>();
        OrderManager orders = Kit.Go("Order Manager", managers).AddComponent<OrderManager>();
        PowerUpManager powerUps = Kit.Go("Power Up Manager", managers).AddComponent<PowerUpManager>();
        CoinsAnimationManager coinAnimations = Kit.Go("Coins Animation Manager", managers).AddComponent<CoinsAnimationManager>();
        Kit.Go("Scene Reset", managers).AddComponent<RCCResetScene>();
        // The managers reach each other only through these assignments, so a new manager added
        // here needs its gameManager field set the same way.
        game.uiManager = ui;
        game.coinsAnimationManager = coinAnimations;
        // Three customers matches the three order slots and coins built in the loop below.
        game.totalCustomers = 3;
        game.timeOfLevel = 2;
        ui.gameManager = game;
        orders.gameManager = game;
        powerUps.gameManager = game;
        coinAnimations.gameManager = game;

        // Coins: child 0 the bar (its text and three stars), child 1 the coin bar that the coins fly to.
        GameObject coinsGo = Kit.Go("Coins", canvas, -450, 320);
        Coins coins = coinsGo.AddComponent<Coins>();
        coins.uiManager = ui;
        coins.star = Kit.Sprite("star");
        coins.addCoinsSound = Kit.Sound("add coins");
        coins.addCoinsSource = Kit.Source(coinsGo);
        GameObject bar = Kit.Image("Coins Bar", coinsGo);
        // A fill amount of zero starts the coins bar empty.
        bar.GetComponent<Image>().fillAmount = 0;
        Kit.Text("Coins Text", bar);
        // With x = -60 + 40 * i, stars 1 to 3 land at -20, 20 and 60, spaced 40 apart, and each
        // starts on the empty sprite.
        for (int i = 1; i <= 3; i++) Kit.Img(Kit.Go("Star " + i, bar, -60 + 40 * i, -40), "star empty");
        GameObject coinBar = Kit.Image("Coin Bar", coinsGo, -80, 0);
        Kit.Animate(coinBar, Kit.Clip("Coin Bar", 0.5f));
        ui.coins = coinsGo;

        GameObject clockGo = Kit.Image("Clock", canvas, 0, 320);
        Clock clock = clockGo.AddComponent<Clock>();
        clock.uiManager = ui;
        clock.clockSound = Kit.Sound("clock tick");
        clock.clockSource = Kit.Source(clockGo);
        Kit.Text("Minutes", clockGo);
        Kit.Text("Seconds", clockGo);
        ui.timer = clockGo;

        GameObject customersGo = Kit.Go("Customers", canvas, 450, 320);
        customersGo.AddComponent<CustomersCount>().uiManager = ui;
        Kit.Image("Customer Icon", customersGo);
        Kit.Text("Served", customersGo, "0");
        Kit.Text("Total Customers", customersGo);
        ui.customerCount = customersGo;

        // One order slot per customer spot, each with its coin that flies to the coin bar.
        coinAnimations.coins = new GameObject[3];
        // Holds order slot 0 so the tutorial can point at the first order once the loop is done.
        GameObject firstOrder = null;
        for (int n = 0; n < 3; n++)
        {
            GameObject slot = OrderSlot(n, canvas, orders);
            if (n == 0) firstOrder = slot;
            // Each coin uses its slot's x of -300 + 300 * n (-300, 0 and 300) and y 150, so coin n
            // sits over Order n.
            GameObject coin = Kit.Image("Coin " + n, canvas, -300 + 300 * n, 150, false);
            CoinsAnimationScript flight = coin.AddComponent<CoinsAnimationScript>();
            flight.coinsAnimationManager = coinAnimations;
            flight.coinsBar = coinBar;
            coin.AddComponent<MISC>();
            Kit.Animate(coin, Kit.Clip("Coin " + n, 1f, "runCoinsBarAnimation", "hidITeself"));
            // Index n in the coins array pairs coin n with order slot n.
            coinAnimations.coins[n] = coin;
        }

        // Stations: two plate spots with their trays, three grills, the rice bowl; each item sits under its station.
        GameObject kitchen = Kit.Image("Kitchen", canvas, 0, -250);
        // plates, trays and isPlateFilled are parallel arrays: index i of each describes the same
        // plate spot.
        game.plates = new[] { Kit.Image("Plate Spot 0", kitchen, -400, 0), Kit.Image("Plate Spot 1", kitchen, -250, 0) };
        game.trays = new[] { Kit.Image("Tray 0", kitchen, -400, -80), Kit.Image("Tray 1", kitchen, -250, -80) };
        game.isPlateFilled = new[] { true, true };
        game.grills = new[] { Kit.Image("Steak Grill", kitchen, -50, 0), Kit.Image("Vegetable Grill", kitchen, 100, 0), Kit.Image("Espetada Grill", kitchen, 250, 0) };
        // The steak and vegetable grills start filled and the espetada grill empty, which matches
        // the items placed below: a steak and a vegetable, but nothing on the third grill.
        game.isGrillFilled = new[] { true, true, false };
        GameObject riceStation = Kit.Image("Rice Station", kitchen, 400, 0);
        // The rice bowl is a child of the rice station, which also holds the Rice item created
        // below.
        game.riceBowl = Kit.Image("Rice Bowl", riceStation, 0, 0, false);
        GameObject counter = Kit.Image("Counter", canvas, 0, -50);

        GameObject trashGo = Kit.Go("Trash", canvas, 550, -250);
        Kit.Img(trashGo, "trash closed");
        Trash trash = trashGo.AddComponent<Trash>();
        trash.gameManager = game;
        trash.openTrashLid = Kit.Sprite("trash open");
        trash.closeTrashLid = Kit.Sprite("trash closed");
        trash.trashText = Kit.Sprite("trash text");
        trash.trashSound = Kit.Sound("trash");
        trash.trashSource = Kit.Source(trashGo);
        BoxCollider2D bin = trashGo.AddComponent<BoxCollider2D>();
        // As a trigger, the 150 by 150 box reports overlaps without pushing items away; it is
        // larger than the 80 by 80 item boxes.
        bin.isTrigger = true;
        bin.size = new Vector2(150, 150);
        // Child 0, the coins-lost text: its clip shows the amount, hides it and then the text itself.
        GameObject trashText = Kit.Go("Trash Text", trashGo, 0, 120, false);
        Kit.Img(trashText, "trash text");
        trashText.AddComponent<MISC>();
        GameObject lost = Kit.Go("Trash Coins", trashText, 0, 0, false);
        // The label prefixes a minus sign, so a trashedCoins value of 5 reads "-5".
        Kit.Text("Trash Coins Text", lost, "-" + Constants.trashedCoins);
        trashText.AddComponent<TextAnimationScript>().textForAnim = lost;
        AnimationClip trashClip = Kit.Clip("Trash Text", 1f, "doOffTrashTextImage");
        // Unity calls these events by name on the components of trashText, such as its
        // TextAnimationScript. showText fires at the start, and hideText fires at 0.8 seconds,
        // before the one-second clip ends.
        trashClip.AddEvent(new AnimationEvent { functionName = "showText", time = 0f });
        trashClip.AddEvent(new AnimationEvent { functionName = "hideText", time = 0.8f });
        Kit.Animate(trashText, trashClip);

        // Tags "0" and "1" equal the plate spot indices in game.plates; the other items keep the
        // default "Untagged".
        Item("Plate", game.plates[0], trash, "0").isPlate = true;
        Item("Espetada", game.plates[1], trash, "1").isEspetadaPlate = true;
        ItemSpecifications steak = Item("Steak", game.grills[0], trash);
        // The steak starts marked both steak and burned, while the vegetable and the rice start
        // cooked.
        steak.isSteak = steak.isBurned = true;
        ItemSpecifications vegetable = Item("Vegetable", game.grills[1], trash);
        vegetable.isVegetable = vegetable.isCooked = true;
        ItemSpecifications rice = Item("Rice", riceStation, trash);
        rice.isBowl = rice.isCooked = true;

        GameObject powerUpBar = Kit.Go("Power Ups", canvas, -550, 0);
        // Each selector picks a method of the new PowerUps component, and its y of 100, 0 or -100
        // stacks the three buttons vertically.
        PowerUp("Auto Trash", powerUpBar, 100, powerUps, p => p.doAutoTrashOn);
        PowerUp("Stop Time", powerUpBar, 0, powerUps, p => p.stopTimeOfOrder);
        PowerUp("Extra Time", powerUpBar, -100, powerUps, p => p.increaseTimeOfOrder);

        GameObject tutorialGo = Kit.Go("Tutorial", canvas);
        Totorial tutorial = tutorialGo.AddComponent<Totorial>();
        tutorial.gameManager = game;
        game.totorial = tutorial;
        tutorial.hand = Kit.Image("Hand", tutorialGo, 0, 0, false);
        tutorial.handImage1 = Kit.Sprite("hand");
        tutorial.handImage2 = Kit.Sprite("hand tap");
        tutorial.dumy = Kit.Go("Dumy", tutorialGo);
        // Each box sits 150 below its grill on the same x (-50 and 100), giving the hand a target
        // beneath each grill.
        tutorial.steakPosition = Kit.Go("Steak Box", kitchen, -50, -150);
        tutorial.vegiPosition = Kit.Go("Vegetable Box", kitchen, 100, -150);
        tutorial.trashPosition = trashGo;
        tutorial.orderPosition = firstOrder;
        tutorial.platePosition = game.plates[0];
        tutorial.bowlPosition = riceStation;
        tutorial.steakGrill = game.grills[0];
        tutorial.vegiGrill = game.grills[1];
        tutorial.espetadaGrill = game.grills[2];
    }

    /// <summary>Order slot n: child 0 the timer and its fill, child 1 four plate slots, child 2 five skewer slots.</summary>
    static GameObject OrderSlot(int n, GameObject canvas, OrderManager manager)
    {
        string name = "Order " + n;
        GameObject go = Kit.Image(name, canvas, -300 + 300 * n, 150);
        // The 0-based slot number becomes the tag, and the tags "0" to "2" must exist in the
        // project's tag list or Unity throws on assignment.
        go.tag = n.ToString();
        Order order = go.AddComponent<Order>();
        order.orderManager = manager;
        // customerNumber is 1-based while the name and tag are 0-based, so Order 0 serves customer
        // 1.
        order.customerNumber = n + 1;
        order.orderAppearSource = Kit.Source(go);
        order.orderAppearSound = Kit.Sound("order appear");
        order.orderDisappearSound = Kit.Sound("order disappear");
        // The array lengths come straight from the counts: for example, ten male happy clips and a
        // single female angry clip.
        order.maleVoiceOversHappy = Voices("male happy", 10);
        order.maleVoiceOversAngry = Voices("male angry", 2);
        order.maleVoiceOversWait = Voices("male wait", 4);
        order.femaleVoiceOversHappy = Voices("female happy", 3);
        order.femaleVoiceOversAngry = Voices("female angry", 1);
        order.femaleVoiceOversWait = Voices("female wait", 1);
        Animator animator = go.AddComponent<Animator>();
        animator.PlayWhen("Open", true, Kit.Clip("Order Open", 0.5f, "showOrder"));
        animator.PlayWhen("Close", true, Kit.Clip("Order Close", 0.5f, "orderHasBeenTerminated"));
        GameObject timer = Kit.Image(name + " Timer", go, 0, 100, false);
        Kit.Image(name + " Fill", timer);
        GameObject plate = Kit.Image(name + " Plate", go, 0, 0, false);
        // Plate lines sit at x -60, -30, 0 and 30; the five skewer lines below add a fifth at 60.
        for (int i = 0; i < 4; i++) OrderLine(name + " Plate " + i, plate, i);
        GameObject skewer = Kit.Image(name + " Skewer", go, 0, 0, false);
        for (int i = 0; i < 5; i++) OrderLine(name + " Skewer " + i, skewer, i);
        return go;
    }

    static void OrderLine(string name, GameObject parent, int i)
    {
        // Each line is spaced 30 apart by its index i, starting at -60 within its parent.
        GameObject line = Kit.Image(name, parent, -60 + 30 * i, 0, false);
        line.AddComponent<OrderSpecifications>();
    }

    static AudioClip[] Voices(string name, int count)
    {
        // For count 2, the loop loads "name 0" and "name 1", and a count of zero returns an empty
        // array.
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = Kit.Sound(name + " " + i);
        return clips;
    }

    /// <summary>A draggable item under its station; plates carry their spot's number as tag.</summary>
    static ItemSpecifications Item(string name, GameObject station, Trash trash, string tag = "Untagged")
    {
        GameObject go = Kit.Image(name, station);
        // Set here from the caller's argument, so only plates pass their spot number.
        go.tag = tag;
        go.AddComponent<BoxCollider2D>().size = new Vector2(80, 80);
        // Every item shares the single Trash component passed in.
        go.AddComponent<ItemDrag>().trash = trash;
        // Returning the ItemSpecifications lets each caller set that item's kind and state flags.
        return go.AddComponent<ItemSpecifications>();
    }

    static void PowerUp(string name, GameObject parent, float y, PowerUpManager manager, Func<PowerUps, UnityAction> handler)
    {
        GameObject go = Kit.Image(name, parent, 0, y);
        PowerUps powerUp = go.AddComponent<PowerUps>();
        powerUp.powerUpManager = manager;
        powerUp.powerUpSound = Kit.Sound("power up");
        powerUp.powerUpSource = Kit.Source(go);
        Kit.Animate(go, Kit.Clip(name + " used", 0.5f));
        // handler runs once, here, so the button's listener is bound to this button's own PowerUps
        // instance.
        go.AddComponent<Button>().onClick.AddListener(handler(powerUp));
    }
}
