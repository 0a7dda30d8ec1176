/*
 * Tests scene 2, the restaurant, where the player walks between zones to take orders, go to the
 * kitchen and serve plates. The helpers chain this flow: TakeOrders visits each seated customer,
 * and Cook walks into the kitchen zone and reloads scene 2 as if the kitchen had finished.
 * PickPlateAndServe then picks up the plates, drops one at each table and serves. Progress is kept
 * in PlayerPrefs between loads (Mode, customer counts, the player's Z position), so the calls must
 * run in order: orders, then Cook, then serving. Gsh reads the Gameplay_Script_Handler, whose
 * level_complete_test flag ends a level at once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 2, the restaurant. Level n serves 3, 4, 5, 8, 12 customers (n = 1..5).</summary>
public class RestaurantTests : GameTest
{
    public RestaurantTests() { Start(2); }

    static Gameplay_Script_Handler Gsh { get { return Get<Gameplay_Script_Handler>("Gameplay"); } }
    /// <summary>
    /// Finds seated customers or plate spots by scanning indices 0 to 9 for an active "&lt;kind&gt;
    /// Spot n", and returns them in ascending order.
    /// </summary>
    static int[] Spots(string kind) { return Enumerable.Range(0, 10).Where(n => Active(kind + " Spot " + n)).ToArray(); }

    /// <summary>Home, then the level list starts level n.</summary>
    void Level(int n)
    {
        // home() runs first, and Selected_level is written after it so the reload of scene 2 opens
        // level n.
        Gsh.home();
        PlayerPrefs.SetInt("Selected_level", n);
        game.Load(2);
    }

    int[] TakeOrders()
    {
        int[] seated = Spots("Order");
        // Each order takes 1.5 s: 0.1 s for the menu card to open and 1.4 s for it to close, as
        // the ordering test shows.
        foreach (int n in seated) Do("walk Order Spot " + n, "wait 1.5");
        return seated;
    }

    /// <summary>The kitchen zone, then back as the kitchen returns once every caption is served.</summary>
    string Cook()
    {
        string output = Do("walk Kitchen Zone", "wait 0.1");
        // Loading scene 2 straight away skips the cooking, and the restaurant then reads the saved
        // state as if the kitchen had sent the player back.
        game.Load(2);
        return output;
    }

    int[] PickPlateAndServe()
    {
        // Pick Plate shows one plate spot per seated table, and the plates are dropped in
        // ascending order before serving.
        Do("walk Pick Up Zone", "click Pick Plate", "wait 0.3");
        int[] plates = Spots("Plate");
        foreach (int n in plates) Do("walk Plate Spot " + n, "click Drop Plate " + n);
        Do("walk Serve Point", "click Serve");
        return plates;
    }

    [Fact]
    public void LevelStartShowsTheLevelControlsLoadingObjectiveAndSeatsCustomers()
    {
        // Level 1 shows the on-foot player, camera and controls, and the joystick can move.
        Assert.True(Active("Level 1") && Active("3rdPersonPlayer") && Active("Player Camera") && Active("Third Person Controls"));
        Assert.False(Get<InvectorJoystick>("Joystick").stopMovement);
        Assert.Contains("[audio] gameplay music", started);
        Assert.True(Active("Loading Screen"));
        // Three customers are seated, each inside the table with the same number.
        Assert.Equal(3, Spots("Order").Length);
        Assert.True(Active("Table " + Spots("Order")[0] + "/Customer " + Spots("Order")[0]));
        // The loading screen closes after 1.1 s, and the objective states the level's customer
        // count. Pause appears only once OK and a 2.1 s wait have closed the objective.
        Do("wait 1.1");
        Assert.False(Active("Loading Screen"));
        Assert.Equal("Level 1: serve 3 customers", Get<Text>("Objective Text").text);
        Assert.False(Active("Pause"));
        Do("click OK", "wait 2.1");
        Assert.False(Active("Objective Dialog"));
        Assert.True(Active("Pause") && Active("Get In") && Active("Get Out"));
    }

    [Fact]
    public void WalkingToSeatedCustomersShowsTheMenuCardAndTakesTheirOrders()
    {
        int[] seated = Spots("Order");
        // The menu card opens within 0.1 s, hides the order spot and marks one item in yellow, (1,
        // 1, 0).
        Do("walk Order Spot " + seated[0], "wait 0.1");
        Assert.True(Active("Menu Card"));
        Assert.False(Active("Order Spot " + seated[0]));
        Assert.Contains(new Color(1, 1, 0), Get<foodItemSelection>("Menu Card").arrayOfItems.Select(i => i.color));
        Do("wait 1.4");
        Assert.False(Active("Menu Card"));
        // After 1.5 s in all, the card closes and deal 0 is recorded.
        Assert.Equal(new[] { 0 }, ProductsGame.instance.dealNumbers);
        foreach (int n in seated.Skip(1))
        {
            // Until the last order is taken, Message 0 stays up and the kitchen zone stays hidden.
            Assert.True(Active("Message 0") && !Active("Kitchen Zone"));
            Do("walk Order Spot " + n, "wait 1.5");
        }
        // Three orders, saved under orderLength, bring up Message 1, the arrow and the kitchen
        // zone.
        Assert.Equal(3, ProductsGame.instance.dealNumbers.Count);
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.orderLength));
        Assert.True(Active("Message 1") && Active("Arrow To Kitchen") && Active("Kitchen Zone"));
        // Over many menu cards every deal is ordered, the last one too.
        Random.InitState(1);
        var ordered = new System.Collections.Generic.HashSet<int>();
        for (int card = 0; card < 60; card++)
        {
            game.Load(2);
            Do("walk Order Spot " + Spots("Order")[0], "wait 1.5");
            ordered.Add(ProductsGame.instance.dealNumbers.Last());
        }
        Assert.Equal(6, ordered.Count);
    }

    [Fact]
    public void KitchenZoneSavesTheStateAndLoadsTheKitchen()
    {
        TakeOrders();
        // Entering the kitchen zone saves Mode 2, both customer counts as 3 and PlayerZ as -40,
        // then loads scene 3.
        Do("walk Kitchen Zone", "wait 0.1");
        Assert.Equal(3, Engine.ActiveScene);
        Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
        Assert.Equal(3, PlayerPrefs.GetInt("ServedCustomers"));
        Assert.Equal(3, PlayerPrefs.GetInt("RemainingCustomers"));
        Assert.Equal(-40f, PlayerPrefs.GetFloat("PlayerZ"));
    }

    [Fact]
    public void BackFromTheKitchenThePlatesAreServedAndTheExitCompletesTheLevel()
    {
        int[] seated = TakeOrders();
        // Back from the kitchen, the player stands at (0, 0, -40), the saved PlayerZ, and no one
        // is waiting to order. The pick-up zone and the cooked dish are shown.
        Cook();
        Assert.True(Active("Message 2") && Active("Cooked Dish") && Active("Pick Up Zone"));
        Assert.Equal(new Vector3(0, 0, -40), Find("3rdPersonPlayer").transform.position);
        Assert.Empty(Spots("Order"));
        Do("wait 1.1");
        Assert.True(!Active("Objective Dialog") && Active("Pause") && Active("Get In"));
        Do("walk Pick Up Zone", "click Pick Plate", "wait 0.3");
        // The plate spots match the seated tables, and the dish moves to the player's hand.
        Assert.Equal(seated, Spots("Plate"));
        Assert.True(Active("Hand Plate") && !Active("Cooked Dish"));
        foreach (int n in seated)
        {
            // Serve Point stays hidden until the last plate is dropped.
            Assert.False(Active("Serve Point"));
            Do("walk Plate Spot " + n, "click Drop Plate " + n);
            Assert.True(Active("Plate " + n));
        }
        Assert.True(Active("Message 3") && Active("Serve Point"));
        Do("walk Serve Point", "click Serve");
        // Serving deletes Mode and opens the exit zone. Walking into it completes level 1 and
        // raises unlockLevel to 2.
        Assert.True(Active("Served Dish") && !Active("Hand Plate") && Active("Message 4") && Active("Exit Zone"));
        Assert.False(PlayerPrefs.HasKey("Mode"));
        Assert.Contains("User Completed LevelNo : 1", Do("walk Exit Zone"));
        Assert.True(Active("Level Complete") && !Active("Rate Us Dialog") && !Active("Level 1"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        // 1.1 s later interstitial 2 shows and timeScale is near zero.
        Assert.Contains("[ads] show interstitial 2", Do("wait 1.1"));
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void PauseResumeRestartHomeAndNext()
    {
        Do("wait 1.1", "click OK", "wait 2.1");
        // Escape pauses the way the Pause button does, and the ad and freeze follow 0.6 s later.
        Do("key Escape");
        Assert.True(Active("Pause Dialog") && !Active("Pause"));
        Assert.Contains("[ads] show interstitial 3", Do("wait 0.6"));
        Assert.True(Time.timeScale < 0.001f);
        Do("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!Active("Pause Dialog") && Active("Pause") && !Active("Get Out"));
        // Resumed before the pause took hold, the game goes on.
        Assert.DoesNotContain("[ads] show interstitial 3", Do("click Pause", "click Resume", "wait 0.6"));
        Assert.Equal(1f, Time.timeScale);
        foreach (int n in Spots("Order").Take(2)) Do("walk Order Spot " + n, "wait 1.5");
        // Restarting after two orders reseats three customers and saves TotalValues as 3.
        Do("click Pause", "click Restart", "wait 0.1");
        Assert.True(Active("Loading Screen") && Active("Level 1"));
        Assert.Equal(3, Spots("Order").Length);
        Assert.Equal(3, PlayerPrefs.GetInt("TotalValues"));
        // The restarted level counts its orders afresh: one order doesn't open the kitchen.
        Do("walk Order Spot " + Spots("Order")[0], "wait 1.5");
        Assert.False(Active("Kitchen Zone"));
        // Home loads scene 1 and deletes CurrentCustomerNumber.
        Do("key Escape", "click Home", "wait 0.1");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.False(PlayerPrefs.HasKey("CurrentCustomerNumber"));
        game.Load(2);
        // With level_complete_test set, the level ends within the wait. Next then saves
        // Selected_level as 2 and shows level 2 with timeScale back at 1.
        Gsh.level_complete_test = true;
        Do("wait 1.1", "click Next", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("Level 2") && !Active("Level 1"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TimeOverInTheKitchenShowsTheFailDialogOnce()
    {
        TakeOrders();
        Do("walk Kitchen Zone");
        // A saved TimeOver of 2 makes the next load fail level 1, and the key is then deleted, so
        // a second load shows no failure.
        PlayerPrefs.SetInt("TimeOver", 2);
        string output = game.Load(2);
        Assert.Contains("User Failed LevelNo : 1", output);
        Assert.True(Active("Level Failed") && !Active("Level 1"));
        Assert.False(PlayerPrefs.HasKey("TimeOver"));
        Do("wait 1.1");
        Assert.True(Time.timeScale < 0.001f);
        Assert.DoesNotContain("User Failed", game.Load(2));
        Assert.False(Active("Level Failed"));
    }

    [Fact]
    public void TaskSpotsRunTheStepsOutfitsTruckCountdownSprayControlsAndPickAction()
    {
        // Level 2 has the task spots. Get In and Get Out switch between the vehicle controls and
        // the on-foot controls.
        Level(2);
        Do("wait 1.1", "click OK", "wait 2.1");
        Do("click Get In");
        Assert.True(Active("Vehicle Controls") && !Active("Third Person Controls"));
        Do("click Get Out");
        Assert.True(!Active("Vehicle Controls") && Active("Third Person Controls"));
        // Task Spot 1 fills its bar for about 4 s, then fades to black and opens Task Spot 2. The
        // firefighter outfit appears 2 s later, and the fade clears 2 s after that.
        Do("walk Task Spot 1", "wait 2");
        Assert.True(Active("Task Bar") && !Active("Fade To Black") && !Active("Task Spot 2"));
        Do("wait 2.1");
        Assert.True(Active("Fade To Black") && !Active("Task Bar") && !Active("Task Spot 1") && Active("Task Spot 2"));
        Do("wait 2");
        Assert.True(Active("Firefighter Clothes") && !Active("Civil Clothes"));
        Assert.Equal("firefighter clothes", Gsh.pantsMaterial.mainTexture.name);
        Do("wait 2");
        Assert.False(Active("Fade To Black"));
        Do("walk Task Spot 2", "wait 4.1");
        Assert.StartsWith("Fire in the kitchen!", Get<Text>("Secondary Objective Text").text);
        Do("click Secondary Objective OK");
        Assert.True(Active("Fire Truck") && Active("Truck Entry"));
        // The truck timer starts at 400.
        Assert.Equal(400, Get<TimeScript>("Truck Timer").TimerVal);
        // Leaving a spot before its bar is full stops the fill; coming back goes on from there.
        Do("walk Task Spot 3", "wait 1", "walk Truck Entry");
        float filled = Get<Image>("Task Fill").fillAmount;
        Do("wait 1");
        Assert.Equal(filled, Get<Image>("Task Fill").fillAmount);
        // Two seconds after the truck appears, the text reads 400 - 2 = 398.
        Assert.Equal("398", Get<Text>("Truck Timer Text").text);
        // Finishing Task Spot 3 moves the player to (100, 0, -40).
        Do("walk Task Spot 3", "wait 3.1");
        Assert.Equal(new Vector3(100, 0, -40), Find("3rdPersonPlayer").transform.position);
        // Spray On shows the hose and slider, hides Get Out, stops the joystick and turns the hose
        // away from identity.
        Do("walk Task Spot 4", "wait 4.1", "click Spray On");
        Assert.True(Active("Hose Chef") && Active("Fire Slider") && !Active("Get Out"));
        Assert.True(Get<InvectorJoystick>("Joystick").stopMovement);
        Assert.NotEqual(Quaternion.identity.w, Find("Hose Chef").transform.rotation.w);
        Do("click Spray Off");
        Assert.True(!Active("Hose Chef") && !Active("Fire Slider"));
        Assert.False(Get<InvectorJoystick>("Joystick").stopMovement);
        Gsh.civilClothesHandler();
        Assert.True(Active("Civil Clothes") && !Active("Firefighter Clothes"));
        Assert.Equal("civil clothes", Gsh.pantsMaterial.mainTexture.name);
        // Pick Item turns on the tray trigger's autoAction, which is cleared again 0.1 s later.
        Do("click Pick Item", "wait 0.1");
        Assert.True(!Active("Pick Item") && Get<vTriggerAction>("Tray Trigger").autoAction);
        Do("wait 0.1");
        Assert.False(Get<vTriggerAction>("Tray Trigger").autoAction);
        // Left alone for 400 s, the truck timer runs out and the level fails.
        Do("wait 400");
        Assert.True(Active("Level Failed"));
    }

    [Fact]
    public void BatchesSeatAtMostFiveAndTheExitShowsOnlyAfterTheLastCustomer()
    {
        // Seed 4 fixes which tables are chosen. Level 5 serves 12 customers in batches of at most
        // 5: 5, 5 and 2.
        Random.InitState(4);
        Level(5);
        int[] batches = { 5, 5, 2 };
        for (int b = 0; b < 3; b++)
        {
            int[] seated = TakeOrders();
            Assert.Equal(batches[b], seated.Length);
            // CurrentCustomerNumber counts every customer seated so far: 5, 10, 12.
            Assert.Equal(5 * b + seated.Length, PlayerPrefs.GetInt("CurrentCustomerNumber"));
            Cook();
            Assert.Equal(seated, PickPlateAndServe());
            // RemainingCustomers reads 2 after each serve, and only the last batch opens the exit.
            Assert.Equal(2, PlayerPrefs.GetInt("RemainingCustomers"));
            Assert.Equal(b == 2, Active("Exit Zone"));
        }
    }

    [Fact]
    public void UnlockOnlyForTheHighestLevelAndTheRateDialogOnlyAfterLevelThreeOnce()
    {
        // With unlockLevel already at 3, completing level 1 leaves it at 3 and shows no rate
        // dialog.
        PlayerPrefs.SetInt("unlockLevel", 3);
        Gsh.level_complete_test = true;
        Do("wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Active("Level Complete") && !Active("Rate Us Dialog"));
        Level(3);
        Gsh.level_complete_test = true;
        Do("wait 0.1");
        // Completing level 3 while it is the highest level raises unlockLevel to 4 and shows the
        // rate dialog in place of Level Complete.
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Active("Rate Us Dialog") && !Active("Level Complete"));
        Assert.Contains("[open url] market://details?id=rate-us", Do("click Rate Us"));
        // Not Now closes the dialog and shows Level Complete.
        Do("click Not Now");
        Assert.True(!Active("Rate Us Dialog") && Active("Level Complete"));
        Level(3);
        Gsh.level_complete_test = true;
        // A second win on level 3 shows no rate dialog, and unlockLevel stays at 4.
        Do("wait 0.1");
        Assert.True(Active("Level Complete") && !Active("Rate Us Dialog"));
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void NextOnTheLastLevelGoesBackToTheLevelList()
    {
        Level(5);
        Gsh.level_complete_test = true;
        // Next on level 5 loads scene 1 with Level Selection open and Selected_level left at 5.
        Do("wait 1.1", "click Next", "wait 0.1");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.True(Active("Level Selection"));
        Assert.Equal(5, PlayerPrefs.GetInt("Selected_level"));
    }
}
