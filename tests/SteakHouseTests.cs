/*
 * Xunit tests that drive the steak-house scene and the tween scene through the GameTest helpers.
 * Each test scripts the scene with Do commands ("wait", "drag", "click", "key") and then checks
 * sprites, texts, active objects, saved PlayerPrefs values and the audio and analytics lines that
 * Do returns. Orders are filled from JSON built by Assign, and the coins, stars, served count and
 * clock are read back afterwards. Several tests save PlayerPrefs values or call game.Load to
 * reload a scene, so order matters inside each test.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 4, the steak house, and scene 5, the tween test.</summary>
public class SteakHouseTests : GameTest
{
    /// <summary>
    /// Each test begins in scene 4.
    /// </summary>
    public SteakHouseTests() { Start(4); }

    /// <summary>Order.assignOrder on slot n (its first frame has run) with "Image name" codes.</summary>
    static Order Assign(int slot, string type, int timer, int reward, params string[] items)
    {
        // Turns each code into one {"Image name":code} object and joins them with commas, so three
        // codes give a three-element Order Array.
        string array = string.Join(",", items.Select(i => "{\"Image name\":\"" + i + "\"}"));
        Order order = Get<Order>("Order " + slot);
        // The slot is passed as the second argument as well as being used to pick the "Order n"
        // object, so both refer to the same slot.
        order.assignOrder(JsonMapper.ToObject("{\"Order Type\":\"" + type + "\",\"Timer\":" + timer + ",\"Reward\":" + reward + ",\"Order Array\":[" + array + "]}"), slot);
        return order;
    }

    /// <summary>
    /// Yields null when the image has no sprite, so the assertions can compare against a missing
    /// sprite without throwing.
    /// </summary>
    static string Sprite(string name) { return Get<Image>(name).sprite?.name; }
    static string Text(string name) { return Get<Text>(name).text; }
    /// <summary>
    /// Compares world positions within 0.01 units, which counts as the same place.
    /// </summary>
    static bool At(string name, string place) { return (Find(name).transform.position - Find(place).transform.position).magnitude < 0.01f; }
    static bool At(string name, Vector3 place) { return (Find(name).transform.position - place).magnitude < 0.01f; }

    [Fact]
    public void OrderShowsItsItemsInFixedSlotsTimesOutWithVoicesAndPaysOnTime()
    {
        // A "3-0" order shows plate slots and a "1-0" order shows skewer slots. The codes fill
        // fixed slots, so "5-1" lands in slot 3 and slot 2 stays inactive.
        Order plate = Assign(0, "3-0", 20, 30, "0-0", "1-2", "5-1");
        Assign(1, "1-0", 4, 20, "2-0", "4-0", "5-0");
        Assert.Contains("[audio] male wait", Do("wait 0.6"));
        Assert.Equal("0-0", Sprite("Order 0 Plate 0"));
        Assert.Equal("1-2", Sprite("Order 0 Plate 1"));
        Assert.False(Active("Order 0 Plate 2"));
        Assert.Equal("5-1", Sprite("Order 0 Plate 3"));
        Assert.Equal("4-0", Sprite("Order 1 Skewer 3"));
        Assert.False(Active("Order 0 Skewer"));

        plate.removeItemFromList("1-2");
        // A served item disables only its own image, and the other slots keep their places.
        Assert.False(Get<Image>("Order 0 Plate 1").enabled);
        Assert.True(Get<Image>("Order 0 Plate 3").enabled);
        string timedOut = Do("wait 5");
        // With the 20-second timer, a 0.75 fill means about five seconds have been used.
        Assert.Equal(0.75f, Get<Image>("Order 0 Fill").fillAmount, 3);
        Assert.Contains("[audio] female wait", timedOut);
        Assert.Contains("[audio] female angry", timedOut);
        Assert.False(Active("Order 1 Skewer"));
        Assert.Equal("0", Text("Served"));

        plate.terminateOrder();
        Assert.Contains("[audio] male happy", Do("wait 0.6"));
        Assert.Equal(30, PlayerPrefs.GetInt(Constants.totalCoins));
        Assert.Equal("30", Text("Coins Text"));
        Assert.Equal("1", Text("Served"));
        Assert.Equal("star", Sprite("Star 1"));
        Assert.False(Active("Order 0 Plate"));
    }

    [Fact]
    public void RewardIsSentInFullOnTimeHalvedOnAPartlyServedTimeOutAndNoneUntouched()
    {
        // A 2-second timer lets both orders run out during the 2.6-second wait.
        Order served = Assign(0, "3-0", 2, 15, "0-0", "1-0");
        Order untouched = Assign(1, "1-0", 2, 20, "2-0");
        Do("wait 0.6");
        served.removeItemFromList("0-0");
        Do("wait 2.6");
        // One of the two items was served, so the 15 reward is halved to 7 by integer division.
        Assert.Equal(7, served.requiredInfoTosendBackForCalculation[2]);
        Assert.Equal(0, untouched.requiredInfoTosendBackForCalculation[2]);
        // Coins reads no time left on the half reward and pays half of it.
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.totalCoins));
        Assert.Equal("0", Text("Served"));

        // A skewer order in the slot that timed out, served on time, pays in full.
        Assign(1, "1-0", 10, 20, "2-0");
        Do("wait 1.6");
        untouched.terminateOrder();
        Assert.Contains("[audio] female happy", Do("wait 0.6"));
        Assert.Equal(20, untouched.requiredInfoTosendBackForCalculation[2]);
        // The 3 coins already paid plus the full 20 gives 23.
        Assert.Equal(23, PlayerPrefs.GetInt(Constants.totalCoins));
        Assert.Equal("1", Text("Served"));
    }

    [Fact]
    public void CoinsStarsServedCountAndCoinAnimationsFollowOrdersAndTheClockEndsTheLevel()
    {
        Assert.Equal("1:", Text("Minutes"));
        Assert.Equal("59", Text("Seconds"));
        Assert.Equal("/3", Text("Total Customers"));
        Order first = Assign(0, "3-0", 10, 20, "0-0");
        Order second = Assign(2, "3-0", 10, 20, "0-0");
        Do("wait 5");
        first.terminateOrder();
        Do("wait 0.6");
        Assert.Equal(20, PlayerPrefs.GetInt(Constants.totalCoins));
        // The first payout of 20 is expected to fill two thirds of the coin bar.
        Assert.Equal(0.67f, Get<Image>("Coins Bar").fillAmount, 2);
        Assert.True(Get<Animation>("Coin 0").isPlaying);
        // After a second the flying coin is gone, and the bar's own animation is running.
        Do("wait 1");
        Assert.False(Active("Coin 0"));
        Assert.True(Get<Animation>("Coin Bar").isPlaying);
        second.terminateOrder();
        Do("wait 0.6");
        // Less than half the time left: half the reward.
        Assert.Equal(30, PlayerPrefs.GetInt(Constants.totalCoins));
        Assert.Equal("2", Text("Served"));
        Assert.Equal("star", Sprite("Star 2"));
        Assert.Equal("star empty", Sprite("Star 3"));

        // The clock starts at 1:59, so 55 more seconds bring the minutes to 0, and the next 60 run
        // it out.
        Do("wait 55");
        Assert.Equal("0:", Text("Minutes"));
        string end = Do("wait 60");
        Assert.Contains("[audio] clock tick", end);
        Assert.Contains("[analytics] level fail", end);
    }

    [Fact]
    public void AllCustomersServedCompletesTheLevelWithThreeStars()
    {
        for (int slot = 0; slot < 3; slot++) Assign(slot, "3-0", 10, 10, "0-0");
        Do("wait 0.6");
        for (int slot = 0; slot < 3; slot++) Get<Order>("Order " + slot).terminateOrder();
        // Completion is not reported straight after the third order is served. It only appears
        // after the 2-second wait.
        Assert.DoesNotContain("Level completed", Do("wait 0.6"));
        Assert.Equal("star", Sprite("Star 3"));
        Assert.Contains("[analytics] Level completed with 3 stars", Do("wait 2"));
        // The finished level stops the clock: running it out ends nothing more.
        Assert.DoesNotContain("level fail", Do("wait 125"));
    }

    [Fact]
    public void TrashChargesCoinsAndFreesStationsElsewhereItemsSlideBackPowerUpsChargeOnce()
    {
        // The coin total is saved first and the scene is then reloaded, so it starts with 200
        // coins.
        PlayerPrefs.SetInt(Constants.totalCoins, 200);
        game.Load(4);
        GameManager manager = Get<GameManager>("Game Manager");
        Do("drag Steak Counter");
        // The steak slides over time and has not yet reached the grill. After 0.4 seconds it has
        // arrived and its grill is marked filled.
        Assert.False(At("Steak", "Steak Grill"));
        Do("wait 0.4");
        Assert.True(At("Steak", "Steak Grill") && manager.isGrillFilled[0]);
        Do("drag Plate Trash");
        // Trashing the plate costs 5 coins and also clears the plate station and its tray.
        Assert.Equal("195", Text("Coins Text"));
        Assert.False(manager.isPlateFilled[0]);
        Assert.False(Active("Tray 0") || Active("Plate"));
        Do("wait 0.4", "drag Espetada Trash", "drag Steak Trash", "drag Vegetable Trash", "drag Rice Trash");
        Assert.Equal(new[] { false, false }, manager.isPlateFilled);
        Assert.Equal(new[] { false, false, false }, manager.isGrillFilled);
        Assert.True(Active("Rice Bowl"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.steakBurnTotrial));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.vegiBurnTotrial));
        // Four more trashes at 5 coins each take the total from 195 to 175.
        Assert.Equal(175, PlayerPrefs.GetInt(Constants.totalCoins));

        Assert.Contains("[audio] power up", Do("click Extra Time"));
        Do("click Extra Time", "click Stop Time");
        Assert.Equal("2:", Text("Minutes"));
        // The first Extra Time click disables its button, so the second click adds no more time.
        // This is why the minutes show 2.
        Assert.False(Get<Button>("Extra Time").enabled);
        string seconds = Text("Seconds");
        Do("wait 2");
        // Stop Time freezes the seconds display across the 2-second wait.
        Assert.Equal(seconds, Text("Seconds"));
        // The three clicks leave 35 of the 175 coins.
        Assert.Equal("35", Text("Coins Text"));
        Assert.Equal("trash closed", Sprite("Trash"));
    }

    [Fact]
    public void PowerUpsWriteTheCoinsBackEvenWhenNothingWasSpent()
    {
        // No coin total saved yet: the display shows none.
        Assert.Equal("0", Text("Coins Text"));
        Do("click Auto Trash");
        // A default of -1 shows that the key has been written as 0, not merely left missing.
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoins, -1));
        Assert.Equal("0", Text("Coins Text"));
        // With no coins the power-up does nothing: its button stays enabled and auto trash stays
        // off.
        Assert.True(Get<Button>("Auto Trash").enabled);
        Assert.False(Get<GameManager>("Game Manager").isAutoTrash);
        PlayerPrefs.SetInt(Constants.totalCoins, 130);
        // With 130 coins saved, the clicks turn auto trash on and the display drops to 0.
        Do("click Auto Trash", "click Auto Trash");
        Assert.True(Get<GameManager>("Game Manager").isAutoTrash);
        Assert.Equal("0", Text("Coins Text"));
        // What is burned on the grills goes now and frees its grill; the cooked vegetable stays.
        Assert.False(Active("Steak"));
        Assert.Equal(new[] { false, true, false }, Get<GameManager>("Game Manager").isGrillFilled);
        Assert.True(Active("Vegetable"));
    }

    [Fact]
    public void TutorialHandStartsOnAFirstLaunchAndLoopsUntilItsStepIsSavedAsDone()
    {
        // A first launch: the hand goes between the plate spot and the order.
        Do("wait 0.8");
        Assert.True(At("Hand", "Plate Spot 0"));
        // Done steps chain on: plate and steak placed, the hand goes on to the vegetable grill.
        PlayerPrefs.SetInt(Constants.platePlaceTotrial, 1);
        PlayerPrefs.SetInt(Constants.steakTotrial, 1);
        Do("wait 0.8");
        Assert.True(At("Hand", "Order 0"));
        Do("wait 0.8");
        // Uses a looser 20-unit tolerance than At around the vegetable grill.
        Assert.True((Find("Hand").transform.position - Find("Vegetable Grill").transform.position).magnitude < 20);
        PlayerPrefs.SetInt(Constants.vegiTotrial, 1);
        Do("wait 1.6");
        Assert.False(Active("Hand"));
        // After every step is saved as done, a reload keeps the hand hidden.
        game.Load(4);
        Do("wait 0.8");
        Assert.False(Active("Hand"));

        Totorial tutorial = Get<Totorial>("Tutorial");
        // The trash tutorial is started by hand. It moves the hand from the steak grill to the
        // trash, and the hand goes away once a steak is trashed.
        tutorial.startTrashSteakTot();
        Do("wait 0.8");
        Assert.True(At("Hand", "Steak Grill"));
        Do("wait 0.84");
        Assert.True(At("Hand", "Trash"));
        Do("wait 1.6", "drag Steak Trash", "wait 1.6");
        Assert.False(Active("Hand"));
    }

    [Fact]
    public void HelpersShowAndHideTheTrashTextRReloadsAndTheSphereTurnsAndMoves()
    {
        Do("drag Steak Trash");
        // A trash shows the coin text first and then the trash text, each for a short time.
        Assert.True(Active("Trash Coins"));
        Do("wait 0.8");
        Assert.False(Active("Trash Coins"));
        Assert.True(Active("Trash Text"));
        Do("wait 0.2");
        Assert.False(Active("Trash Text"));
        // R reloads the scene, so the trashed steak is back.
        Do("key R");
        Assert.True(Active("Steak"));

        game.Load(5);
        Do("wait 1");
        Quaternion turned = Quaternion.AngleAxis(-90, Vector3.forward);
        // Only the z part of the rotation is compared, to three decimals, against a -90 degree
        // turn about the forward axis.
        Assert.Equal(turned.z, Find("Sphere1").transform.rotation.z, 3);
        Do("wait 1");
        Assert.True(At("Sphere1", new Vector3(2, 0, 7)));
        Do("wait 0.5");
        Assert.True(At("Sphere1", new Vector3(1, 0, 3.5f)));
        GameObject sphere = Find("Sphere1");
        Do("key R");
        // R creates a new Sphere1 object at the origin in place of the moved one.
        Assert.NotEqual(sphere, Find("Sphere1"));
        Assert.True(At("Sphere1", Vector3.zero));
    }
}
