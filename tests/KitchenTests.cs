/*
 * Drives scene 3, the kitchen, through GameTest: each test loads the scene, feeds taps, drags and
 * waits through Do, then checks object state, PlayerPrefs and the text that Do or Load returns.
 * Kitchen() is the usual entry point. It starts the scene, marks the first launch as done, queues
 * the given deals on ProductsGame.instance and reloads so the captions are built from them. The
 * waits match the game's timers: 5.1 s to cook a patty or fries, about 15 s for a patty to burn,
 * and 0.3 to 0.6 s for slides, sweeps and scene changes. Coins are read back from PlayerPrefs
 * after each charge.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 3, the kitchen, started directly with the deals the restaurant would order.</summary>
public class KitchenTests : GameTest
{
    /// <summary>The kitchen after its first launch, with these deals ordered and their captions open.</summary>
    void Kitchen(params int[] deals)
    {
        // Start(3) runs first so the PlayerPrefs write and the queued deals land on a running
        // game; the later Load(3) rebuilds the scene with them.
        Start(3);
        // With Tutorial0 set, the scene opens past its first-launch view, in which the opening
        // test shows BurgerBun refusing taps while the hand points at PlateStack.
        PlayerPrefs.SetInt("Tutorial0", 1);
        foreach (int deal in deals) ProductsGame.instance.addDealInFinalOrder(deal);
        game.Load(3);
        // Each deal adds 0.7 s to a base 0.4 s so every caption has time to open; for Kitchen(1,
        // 2) the wait is 0.4 + 1.4 = 1.8 s.
        Do("wait " + (0.4 + 0.7 * deals.Length));
    }

    /// <summary>
    /// Matches the exact name, so clones must be asked for with Unity's "(Clone)" suffix.
    /// </summary>
    static int Count(string name) { return Engine.AllObjects().Count(g => g.name == name); }
    static string Sprite(string name) { return Get<Image>(name).sprite.name; }
    /// <summary>
    /// productId is the plate's current recipe name, such as "Just Bun" or "Cheese Burger", or the
    /// joined part names when no name fits, as the last test shows.
    /// </summary>
    static string Product(string plate) { return Get<ItemSpecificationsFF>(plate).productId; }
    static int Coins { get { return PlayerPrefs.GetInt(Constants.totalCoinsFF); } }
    /// <summary>
    /// The game manager sets this code when a drop ends. The drop test pairs 0 with a patty placed
    /// on a plate, 1 with a ketchup drop, 2 with a served plate, 3 with a trashed plate and 4 with
    /// a vegetable sent back.
    /// </summary>
    static int Trigger { get { return Get<FFGameManager>("Game Manager").setTriggerOfGameManager; } }

    /// <summary>Plate on spot 0 with a bun and a cooked patty waiting on the grill.</summary>
    string CookBurger() { return Do("click PlateStack", "click BurgerBun", "click Patty", "wait 5.1"); }

    [Fact]
    public void OpeningShowsTheDealsStartsTheClockGivesCoinsPlaysMusicAndPointsTheHand()
    {
        // This test starts without Kitchen(), so it sees the first-launch view with the tutorial
        // hand.
        Start(3);
        ProductsGame.instance.addDealInFinalOrder(3);
        Do("wait 1");
        Assert.Contains("[audio] kitchen music (loop)", started);
        Assert.Equal("Cheese Burger", Get<OrderSpecifications>("Caption0Line0").orderItemName);
        Assert.Equal(new[] { "B-U", "B-D", "P-0", "V-4" }, Enumerable.Range(0, 4).Select(i => Sprite("Caption0Line0Item" + i)));
        Assert.False(Active("Caption0Line0Item4"));
        Assert.Equal("Fries", Sprite("Caption0Line1Item0"));
        Assert.Equal("Cold Drink", Sprite("Caption0Line2Item0"));
        Assert.False(Active("Caption1"));
        Assert.Equal("2:", Get<Text>("ClockMinutes").text);
        Assert.Equal("58", Get<Text>("ClockSeconds").text);
        // With no saved total, the kitchen grants 50 coins; the next test shows that a saved total
        // is kept instead.
        Assert.Equal("50", Get<Text>("CoinsText").text);
        Assert.Equal(Find("PlateStack").transform.position, Find("TutorialHand").transform.position);
        Assert.Contains("BurgerBun does not take taps", Do("click BurgerBun"));
    }

    [Fact]
    public void SavedUnlocksAndUnlockAllApplyCoinsAreGivenOnceMusicFollowsTheSetting()
    {
        Start(3);
        // Unlocks are saved per object under unlockedThingFF plus the object's name, so only Spot2
        // opens here.
        PlayerPrefs.SetInt(Constants.unlockedThingFF + "Spot2", 1);
        PlayerPrefs.SetInt(Constants.totalCoinsFF, 20);
        PlayerPrefs.SetInt(Constants.musicSource, 0);
        // Load returns the output of the reload, and that output has no music line when
        // musicSource is 0.
        Assert.DoesNotContain("kitchen music", game.Load(3));
        Assert.True(Active("Spot2"));
        Assert.False(Active("Spot3"));
        Assert.Equal("20", Get<Text>("CoinsText").text);
        // purchaseEverything opens every unlockable after a reload; Spot5 and Glass2 are checked
        // as samples.
        PlayerPrefs.SetInt(Constants.purchaseEverything, 1);
        game.Load(3);
        Assert.True(Active("Spot5") && Active("Glass2"));
    }

    [Fact]
    public void PlateGoesToTheFirstFreeSpotSmallerFromSpotTwoAndAFullCounterDiscardsIt()
    {
        Kitchen();
        // Plates fill the spots in order: the first lands on Spot0 as a burger plate, the second
        // on Spot1 as a hot dog plate.
        Do("click PlateStack", "click PlateStack");
        Assert.True(Get<PlateFF>("Spot0/Spot0").isBurgerPlate);
        Assert.True(Get<PlateFF>("Spot1/Spot1").isHotDogPlate);
        // With only two spots open, the third plate has nowhere to go and no clone is left behind.
        Do("click PlateStack");
        Assert.Equal(0, Count("PlateStack(Clone)"));
        PlayerPrefs.SetInt(Constants.purchaseEverything, 1);
        game.Load(3);
        Do("click PlateStack", "click PlateStack", "click PlateStack");
        // After unlock all, Spot0 keeps a width of 100 while Spot2 gets 133.
        Assert.Equal(100, Find("Spot0/Spot0").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(133, Find("Spot2/Spot2").GetComponent<RectTransform>().sizeDelta.x);
    }

    [Fact]
    public void BunGoesOnAnEmptyPlateOfItsKindOrIsDiscarded()
    {
        Kitchen();
        // A hot dog bun dropped on a burger plate is discarded, not kept.
        Do("click PlateStack", "click HotDogBun");
        Assert.Equal(0, Count("HotDogBun(Clone)"));
        // The 0.3 s wait lets the bun finish moving onto the plate before its path under
        // Plates/Spot0 is checked.
        Do("click BurgerBun", "wait 0.3");
        Assert.Equal("Just Bun", Product("Plates/Spot0"));
        Assert.NotNull(Find("Plates/Spot0/BurgerBun(Clone)"));
        // A second burger bun finds no empty burger plate and is discarded, so only one remains.
        Do("click BurgerBun");
        Assert.Equal(1, Count("BurgerBun(Clone)"));
    }

    [Fact]
    public void GrillCooksThenBurnsAndAutoTrashSweepsBurnedMeat()
    {
        Kitchen();
        // 200 coins are enough for AutoTrash, which costs 130 here, so the total ends at 200 - 130
        // = 70.
        PlayerPrefs.SetInt(Constants.totalCoinsFF, 200);
        // There are two patty grills, so they take the first two patties and the third click makes
        // nothing.
        Do("click Patty", "click Patty", "click Patty", "click Sausage");
        Assert.Equal(2, Count("Patty(Clone)"));
        Assert.True(Get<GrillFF>("PattyGrill1").isFilled);
        Assert.True(Get<GrillFF>("SausageGrill0").isFilled);
        Do("wait 5.1");
        // Once cooked after 5.1 s, the patty sits under DragLayer and can be dragged.
        Assert.True(Get<ItemSpecificationsFF>("Patty(Clone)").isCooked);
        Assert.NotNull(Get<ItemDragFF>("DragLayer/Patty(Clone)"));
        // Ten more seconds, 15.1 s in all, burn the patty and swap its sprite.
        Do("wait 10");
        Assert.True(Get<ItemSpecificationsFF>("Patty(Clone)").isBurned);
        Assert.Equal("patty burned", Sprite("Patty(Clone)"));
        // Within 0.6 s AutoTrash clears the patties and the sausage, empties the grills and shuts
        // the bin again.
        Do("click AutoTrash", "wait 0.6");
        Assert.Equal(0, Count("Patty(Clone)") + Count("Sausage(Clone)"));
        Assert.False(Get<GrillFF>("PattyGrill0").isFilled);
        Assert.Equal("trash closed", Sprite("Trash"));
        Assert.Equal(70, Coins);
        // A patty put on the grill that a swept one has just left stays when the sweep ends.
        Do("click Patty", "wait 15.2", "click Patty", "wait 0.6");
        Assert.False(Get<ItemSpecificationsFF>("Patty(Clone)").isBurned);
    }

    [Fact]
    public void CookedMeatAndVegetablesStackOnTheirPlateRefusedOnesSlideBack()
    {
        Kitchen();
        CookBurger();
        // Dragging the cooked patty onto the plate turns Just Bun into Burger and frees its grill.
        Do("drag DragLayer/Patty(Clone) Spot0");
        Assert.Equal("Burger", Product("Plates/Spot0"));
        Assert.False(Get<GrillFF>("PattyGrill0").isFilled);
        // Dragging a vegetable leaves its source in place; Vegetable4 on a burger makes a Cheese
        // Burger.
        Do("drag Vegetable4 Spot0");
        Assert.Equal("Cheese Burger", Product("Plates/Spot0"));
        // A second Vegetable4 is refused. After its 0.4 s slide back, only the source and the
        // plated copy remain, so the count is 2.
        Do("drag Vegetable4 Spot0", "wait 0.4");
        Assert.Equal(2, Count("Vegetable4"));
        Assert.Equal("Cheese Burger", Product("Plates/Spot0"));
        // The next patty on that grill burns on its own timer, not on the picked one's.
        Do("click Patty", "wait 10");
        Assert.False(Get<ItemSpecificationsFF>("Plates/Spot0/Patty(Clone)").isBurned);
        Assert.False(Get<ItemSpecificationsFF>("DragLayer/Patty(Clone)").isBurned);
    }

    [Fact]
    public void FryerCooksThenFillsTheFreeSlots()
    {
        Kitchen();
        Do("click Fryer");
        // While the fryer cooks, FryerCooking shows and FryerHint hides.
        Assert.True(Get<Image>("FryerCooking").enabled);
        Assert.False(Active("FryerHint"));
        Do("wait 5.1");
        // After 5.1 s both tray slots are filled and carry ItemDragFF, and the fryer is idle
        // again.
        Assert.True(Active("Fries0") && Active("Fries1") && Active("FriesHint"));
        Assert.NotNull(Get<ItemDragFF>("Fries1"));
        Assert.False(Get<FriesFF>("Fryer").isCooking);
        // With both slots full, tapping the fryer does not start it again, so no fryer sound
        // plays.
        Assert.DoesNotContain("[audio] fryer", Do("click Fryer"));
        // A missed drop slides the dragged copy back and removes it; the slot keeps its portion.
        Do("drag Fries0 PlateStack", "wait 0.4", "drag Fries0 PlateStack", "wait 0.4");
        Assert.Equal(1, Count("Fries0"));
        Assert.True(Active("FriesTray/Fries0"));
    }

    [Fact]
    public void GlassServedToACaptionIsRefilledElseSlidesBack()
    {
        Kitchen(2);
        // Deal 2's drink is on Line1 of caption 0. The glass clears that line and comes back with
        // its cold drink sprite, and Line0 is untouched.
        Do("drag Glass0 Caption0");
        Assert.False(Active("Caption0Line1"));
        Assert.True(Active("Caption0Line0"));
        Assert.Equal("cold drink", Sprite("Glass0"));
        // No open line wants a second drink, so Glass1 slides back, leaving one object and Line0
        // still open.
        Do("drag Glass1 Caption0", "wait 0.4");
        Assert.Equal(1, Count("Glass1"));
        Assert.True(Active("Caption0Line0"));
    }

    [Fact]
    public void ServingClearsLinesFreesTheSpotAndLoadsTheRestaurantWhenAllCaptionsClose()
    {
        Kitchen(1);
        CookBurger();
        // Deal 1 closes after a burger and fries. The burger plate clears Line0, sets trigger 2
        // and frees Spot0.
        Do("drag DragLayer/Patty(Clone) Spot0", "drag Plates/Spot0 Caption0");
        Assert.Equal(2, Trigger);
        Assert.False(Active("Caption0Line0"));
        Assert.False(Get<PlatePlacementFF>("Spot0").isPlatePlaced);
        // Serving fries from slot 0 empties that slot, and the trigger stays 2.
        Do("click Fryer", "wait 5.1", "drag Fries0 Caption0");
        Assert.Equal(2, Trigger);
        Assert.False(Active("Fries0"));
        // Once the last line is served the caption closes, and 0.6 s later scene 2, the
        // restaurant, is loaded.
        Do("wait 0.6");
        Assert.Equal(2, Engine.ActiveScene);
    }

    [Fact]
    public void TrashChargesCoinsAndFreesTheGrillOrSpotElsewhereItemsSlideBack()
    {
        Kitchen();
        // The patty is burned after 15.2 s. Trashing it takes trashedCoins from the starting 50,
        // frees the grill and sets trigger 3.
        Do("click Patty", "wait 15.2", "drag DragLayer/Patty(Clone) Trash");
        Assert.Equal(50 - Constants.trashedCoins, Coins);
        Assert.False(Get<GrillFF>("PattyGrill0").isFilled);
        Assert.Equal(3, Trigger);
        // Trashing a plate with a bun charges trashedCoins again, leaving 50 - 2 * trashedCoins,
        // and frees Spot0.
        Do("click PlateStack", "click BurgerBun", "wait 0.3", "drag Plates/Spot0 Trash");
        Assert.Equal(50 - 2 * Constants.trashedCoins, Coins);
        Assert.False(Get<PlatePlacementFF>("Spot0").isPlatePlaced);
        // A plate carried over the bin and away again leaves it shut for the next drop.
        Do("click PlateStack", "click BurgerBun", "wait 0.3");
        // The plate is moved by setting its position, not by dragging, so it hovers over the bin
        // for a frame without any drop.
        Vector3 spot = Find("Plates/Spot0").transform.position;
        Find("Plates/Spot0").transform.position = Find("Trash").transform.position;
        Do("wait 0.1");
        Find("Plates/Spot0").transform.position = spot;
        // Spot1 has no plate, so the patty is sent back with trigger 4 to PattyGrill0's position,
        // and no coins are charged.
        Do("click Patty", "wait 5.1", "drag DragLayer/Patty(Clone) Spot1", "wait 0.4");
        Assert.Equal(4, Trigger);
        Assert.Equal(Find("PattyGrill0").transform.position, Find("DragLayer/Patty(Clone)").transform.position);
        Assert.Equal(50 - 2 * Constants.trashedCoins, Coins);
    }

    [Fact]
    public void PowerUpsChargeOnceEachAndNeedEnoughCoins()
    {
        Kitchen();
        PlayerPrefs.SetInt(Constants.totalCoinsFF, 300);
        // The second AutoTrash click charges nothing, leaving 300 - 130 = 170.
        Do("click AutoTrash", "click AutoTrash");
        Assert.Equal(170, Coins);
        Assert.True(Get<GrillManagerFF>("Grills").isAutoTrash);
        // ExtraMinute raises the minutes to 3:. Together with StopTime it costs 140 more, leaving
        // 30.
        Do("click ExtraMinute");
        Assert.Equal("3:", Get<Text>("ClockMinutes").text);
        // After StopTime, the seconds text stays the same through a further 2 s wait.
        Do("click StopTime", "wait 2");
        Assert.Equal(30, Coins);
        string seconds = Get<Text>("ClockSeconds").text;
        Do("wait 2");
        Assert.Equal(seconds, Get<Text>("ClockSeconds").text);
        // A fresh kitchen with 30 coins can't pay for StopTime, so the total stays at 30 and the
        // button is still enabled.
        game.Load(3);
        Do("click StopTime");
        Assert.Equal(30, Coins);
        Assert.True(Get<Button>("StopTime").enabled);
    }

    [Fact]
    public void ClockCountsDownAndTimeOverLoadsTheRestaurant()
    {
        Kitchen();
        // The 0.4 s from Kitchen() plus 2 s more bring the clock to 2:57.
        Do("wait 2");
        Assert.Equal("2:", Get<Text>("ClockMinutes").text);
        Assert.Equal("57", Get<Text>("ClockSeconds").text);
        // One more minute drops the minutes to 1:. Another 120 s run the time out, which loads
        // scene 2 with Level Failed shown.
        Do("wait 60");
        Assert.Equal("1:", Get<Text>("ClockMinutes").text);
        Do("wait 120");
        Assert.Equal(2, Engine.ActiveScene);
        Assert.True(Active("Level Failed"));
    }

    [Fact]
    public void PauseShowsAnAdAndFreezesResumeHomeAndRestartGoOnTheAdButtonShowsAnAd()
    {
        Kitchen();
        // Pause shows interstitial 3 after 0.6 s, sets timeScale to 0 and narrows the camera's
        // cullingMask to 32. Resume restores 1 and -1, meaning all layers.
        Assert.Contains("[ads] show interstitial 3", Do("click Pause", "wait 0.6"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(32, Find("Main Camera").GetComponent<Camera>().cullingMask);
        Do("click Resume", "wait 0.6");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(-1, Find("Main Camera").GetComponent<Camera>().cullingMask);
        Assert.False(Active("Pause Panel"));
        // The ad button shows interstitial 5 on its own, without pausing.
        Assert.Contains("[ads] show interstitial 5", Do("click AdButton"));
        // Restart from the pause panel loads scene 1, as Home does.
        Do("click Pause", "wait 0.6", "click PauseRestart");
        Assert.Equal(1, Engine.ActiveScene);
        // Kitchen() restarts scene 3 for the Home case, and Home also sets timeScale back to 1.
        Kitchen();
        Do("click Pause", "wait 0.6", "click PauseHome");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DropEndsAsPlacedHandedServedTrashedOrReturned()
    {
        // Deal 0 is queued so that Caption0 exists to receive the served plate.
        Kitchen(0);
        // This sets up two plates (burger on Spot0, hot dog on Spot1), a bun on each and a patty
        // cooked after 5.1 s.
        Do("click PlateStack", "click PlateStack", "click BurgerBun", "click HotDogBun", "click Patty", "wait 5.1");
        Do("drag DragLayer/Patty(Clone) Spot0");
        Assert.Equal(0, Trigger);
        Do("drag Ketchup Spot1");
        Assert.Equal(1, Trigger);
        Do("drag Vegetable2 Spot1");
        Assert.Equal(4, Trigger);
        Do("drag Plates/Spot0 Caption0");
        Assert.Equal(2, Trigger);
        Do("drag Plates/Spot1 Trash");
        Assert.Equal(3, Trigger);
    }

    [Fact]
    public void BurgerTakesOnePattyAndEachVegetableOnceHotDogKetchupAfterSausageIdFollowsTheOrder()
    {
        Kitchen();
        Do("click PlateStack", "click PlateStack", "click BurgerBun", "click HotDogBun", "wait 0.3");
        // With only a bun, both plates refuse. Vegetable2 leaves burgerInformations at its two bun
        // entries, and ketchup leaves the hot dog as Just Bun.
        Do("drag Vegetable2 Spot0", "drag Ketchup Spot1", "wait 0.4");
        Assert.Equal(2, Get<PlateFF>("Plates/Spot0").burgerInformations.Count);
        Assert.Equal("Just Bun", Product("Plates/Spot1"));
        Do("click Patty", "click Patty", "click Sausage", "wait 5.1");
        // A burger takes one patty, so the second is refused and after 0.4 s sits back at
        // PattyGrill1.
        Do("drag DragLayer/Patty(Clone) Spot0", "drag DragLayer/Patty(Clone) Spot0", "wait 0.4");
        Assert.Equal(Find("PattyGrill1").transform.position, Find("DragLayer/Patty(Clone)").transform.position);
        // Vegetable3 and Vegetable2 are added. No named recipe fits, so productId joins the part
        // names with '+' in the order they went on.
        Do("drag Vegetable3 Spot0", "drag Vegetable2 Spot0");
        Assert.Equal("B-U+B-D+P-0+V-3+V-2", Product("Plates/Spot0"));
        // Once the sausage is on, the ketchup is taken and the product becomes Ketchup Hot Dog.
        Do("drag DragLayer/Sausage(Clone) Spot1", "drag Ketchup Spot1");
        Assert.Equal("Ketchup Hot Dog", Product("Plates/Spot1"));
        // After 0.9 s only one Ketchup object remains.
        Do("wait 0.9");
        Assert.Equal(1, Count("Ketchup"));
    }
}
