/*
 * Plays the kitchen levels of scene 3 through the host's click and wait commands and direct calls
 * into game components, then checks sprites, texts, PlayerPrefs, Time.timeScale and printed
 * output. Orders are injected: LoadOrder builds order JSON, parses it with LitJson and gives it to
 * loadOrderOM for one slot, and serving is a direct call to the order's received methods.
 * PlayLevel reaches a level through the pause dialog's level list, and ClearLevel adds one
 * instantly served fries order to reach the end-of-level pop-up.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 3, the kitchen's own levels: orders from order data, the level list and pop-ups, the tutorial hand.</summary>
public class KitchenOrdersTests : GameTest
{
    /// <summary>
    /// A burger lists the sprites of its top, bottom and patty layers, which the first test expects
    /// on Order0Burger0, 1 and 2 in that order; fries name one image.
    /// </summary>
    const string Burger = "{\"Type\":\"burger\",\"Top\":\"B-U\",\"Bottom\":\"B-D\",\"Patty\":\"P-0\"}";
    const string Fries = "{\"Type\":\"fries\",\"Image name\":\"Fries\"}";

    public KitchenOrdersTests() { Start(3); PlayerPrefs.SetInt("Tutorial0", 1); }

    static string Sprite(string name) { return Get<Image>(name).sprite.name; }
    static string Text(string name) { return Get<Text>(name).text; }
    static OrderFF Order(int slot) { return Get<OrderFF>("Order" + slot); }

    /// <summary>The pause dialog's Levels opens a fresh kitchen on its level list; level n chosen and played.</summary>
    void PlayLevel(int n)
    {
        // The first 0.6 s wait brings up level n's target panel and the second lets it close after
        // PlayLevel, as the second test checks; a locked level's button opens no panel, so level n
        // must be unlocked.
        Do("click Pause", "click PauseLevels", "click Level" + n, "wait 0.6", "click PlayLevel", "wait 0.6");
    }

    static void LoadOrder(int slot, int seconds, params string[] items)
    {
        // For 30 seconds and Fries the JSON is {"Timer":30,"Reward":20,"Order
        // Array":[{"Type":"fries","Image name":"Fries"}]}; the reward is always 20 and the timer
        // is in seconds.
        string json = "{\"Timer\":" + seconds + ",\"Reward\":20,\"Order Array\":[" + string.Join(",", items) + "]}";
        Get<OrderManagerFF>("Orders").loadOrderOM(JsonMapper.ToObject(json), slot);
    }

    /// <summary>Plays level n with one order of fries served at once, to the end of the level pop-up.</summary>
    string ClearLevel(int n)
    {
        // The 4.2 s wait goes past the first test's timeline, where the complete pop-up is still
        // hidden 0.6 s after serving and filled in 4.0 s after it.
        PlayLevel(n);
        LoadOrder(0, 30, Fries);
        Order(0).friesRecievedRemoveIt();
        return Do("wait 4.2");
    }

    [Fact]
    public void OrderShowsItsItemsThenCoinsScoreServedStarsAndTheCompletePopUp()
    {
        PlayLevel(1);
        LoadOrder(0, 30, Burger, Fries);
        // After 5.6 s the timer fill should be 25/30, about 0.833 to three decimals, that is five
        // of the thirty seconds used.
        Do("wait 5.6");
        Assert.Equal(new[] { "B-U", "B-D", "P-0" }, new[] { Sprite("Order0Burger0"), Sprite("Order0Burger1"), Sprite("Order0Burger2") });
        Assert.False(Active("Order0Burger3"));
        Assert.Equal("Fries", Sprite("Order0Fries0"));
        Assert.Equal(25f / 30, Get<Image>("Order0TimerFill").fillAmount, 3);
        Assert.Equal("c0", Sprite("CustomerIcon"));
        Order(0).burgerRecievedRemoveit();
        Assert.True(Active("Order0Fries"));
        Order(0).friesRecievedRemoveIt();
        string served = Do("wait 0.6");
        Assert.Contains("[audio] male happy", served);
        Assert.Equal("70", Text("CoinsText"));
        Assert.Equal("10", Text("ScoreText"));
        Assert.Equal("1", Text("CustomersServed"));
        Assert.Equal("/1", Text("CustomersTotal"));
        Assert.Equal("star", Sprite("CoinsStar3"));
        Assert.Equal(1, Get<Image>("CoinsBar").fillAmount);
        Assert.False(Active("Level Complete"));
        Do("wait 0.4");
        Assert.True(Get<Animation>("CoinsBar").isPlaying);
        Do("wait 3");
        Assert.Equal("star", Sprite("CompleteStar3"));
        Assert.Equal("70", Text("CompleteCoinsText"));
        Assert.Equal("10", Text("CompleteScoreText"));
        Assert.Equal("/1", Text("CompleteServedTotal"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
    }

    [Fact]
    public void LevelListOpensUpToProgressWithStarsAndPlayUnlocksItemsBringsCustomersAndPulsesTheAd()
    {
        PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
        PlayerPrefs.SetInt("levelFF0AchievedStars", 3);
        PlayerPrefs.SetInt("levelFF1AchievedStars", 1);
        // Cleared from a pop-up that stopped the time: Levels opens a fresh kitchen, time running.
        PlayerPrefs.SetInt("isRateUsCalled", 1);
        PlayLevel(3);
        LoadOrder(0, 30, Fries);
        LoadOrder(1, 30, Fries);
        Order(0).friesRecievedRemoveIt();
        Order(1).friesRecievedRemoveIt();
        Do("wait 4.2");
        Assert.Equal(0, Time.timeScale);
        Do("click Levels");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("Level Selection") && !Active("Level Complete Panel"));
        Assert.Equal("0", Text("CustomersServed"));
        Assert.Equal(0, Get<Image>("CoinsBar").fillAmount);
        // currentLevelFF was 2 and clearing level 3 is expected to raise it to 3, so Level4 opens
        // and Level5 stays locked; clicking Level5 then shows no target panel.
        Assert.True(Get<Button>("Level4").enabled);
        Assert.False(Get<Button>("Level5").enabled);
        // Prefs count levels from 0 and the UI names from 1: levelFF0AchievedStars belongs to
        // Level1, so its 3 stars light Level1Star3, while levelFF1's single star leaves
        // Level2Star2 off.
        Assert.True(Get<Image>("Level1Star3").enabled && Get<Image>("Level3Star3").enabled);
        Assert.False(Get<Image>("Level2Star2").enabled);
        Do("click Level5");
        Assert.False(Active("Target Panel"));
        Do("click Level4", "wait 0.6");
        Assert.False(Active("Level Selection"));
        Assert.Equal("LEVEL: 4", Text("TargetLevel"));
        Assert.Equal(PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString(), Text("TargetCoinsText"));
        Assert.Equal("2", Text("TargetCustomersText"));
        Do("click PlayLevel", "wait 0.6");
        Assert.False(Active("Target Panel"));
        Assert.True(Active("Spot2"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.unlockedThingFF + "Spot2"));
        string seconds = Text("ClockSeconds");
        Do("wait 9.5");
        Assert.NotEqual(seconds, Text("ClockSeconds"));
        Assert.True(Get<Animation>("AdButton").isPlaying);
        Do("wait 2");
        Assert.Equal(1, Get<FFGameManager>("Game Manager").customerCounter);
        Do("click Pause", "click PauseLevels", "click LevelsHome");
        Assert.Equal(0, Engine.ActiveScene);
    }

    [Fact]
    public void TutorialHandPulsesDragsBetweenTwoShowsTheDialogueBarAndTurnsOff()
    {
        Do("wait 0.2");
        Assert.True(Find("TutorialHand").transform.localScale.x > 1);
        Do("click PlateStack", "click PlateStack", "click BurgerBun", "click Patty");
        Assert.Equal(Find("PattyGrill0").transform.position, Find("TutorialHand").transform.position);
        Do("wait 10.1");
        Vector3 hand = Find("TutorialHand").transform.position;
        // 10.1 s later the hand is expected between the grill and Spot0 in height, that is on its
        // drag path toward the plate.
        Assert.True(hand.y > Find("PattyGrill0").transform.position.y && hand.y < Find("Spot0").transform.position.y);
        Get<Tutorial>("Tutorial").typeWordOnDialogueOfCharacter("Drag the patty onto the plate", 1);
        Do("wait 0.4");
        Assert.Equal("Drag the patty onto the plate", Text("DialogueText"));
        Assert.Equal(Find("DialogueBarShown").transform.position, Find("DialogueBar").transform.position);
        Assert.True(Active("TutorialBg1"));
        Do("click DialogueOk", "click Fryer", "wait 1");
        Assert.False(Active("DialogueBar") || Active("TutorialHand"));
    }

    [Fact]
    public void CoinsAreFullWithHalfTheOrderTimeLeftElseHalfStarsFollowTheServedShare()
    {
        PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
        PlayLevel(3);
        LoadOrder(0, 10, Fries);
        LoadOrder(1, 10, Fries);
        // Both 10 s orders load together; the first is served after 4.1 s and the second about 6.2
        // s after loading, past half its timer, so the total reads 60 after the first and gains
        // only 5 with the second.
        Do("wait 4.1");
        Order(0).friesRecievedRemoveIt();
        Do("wait 0.6");
        Assert.Equal(60, PlayerPrefs.GetInt(Constants.totalCoinsFF));
        // Stars follow the served share: 1 of 2 customers gives the first star only, 2 of 2 all
        // three.
        Assert.Equal("star", Sprite("CoinsStar1"));
        Assert.Equal("star empty", Sprite("CoinsStar2"));
        Do("wait 1.5");
        Order(1).friesRecievedRemoveIt();
        Do("wait 0.6");
        Assert.Equal(65, PlayerPrefs.GetInt(Constants.totalCoinsFF));
        Assert.Equal("star", Sprite("CoinsStar3"));
    }

    [Fact]
    public void LevelIsPassedOnlyOnItsFirstClearAndATimeOutNeitherPassesItNorLowersItsStars()
    {
        PlayerPrefs.SetInt(Constants.currentLevelFF, 1);
        ClearLevel(1);
        Assert.True(Active("Level Complete"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
        PlayLevel(2);
        // levelEndDueToTimeUpUM is called before the order loads; with its 3 s timer the 7 s wait
        // is expected to end in the angry sound and the fail pop-up.
        Get<UiManagerFF>("HUD").levelEndDueToTimeUpUM();
        LoadOrder(0, 3, Fries);
        string failed = Do("wait 7");
        Assert.Contains("[audio] male angry", failed);
        Assert.True(Active("Level Fail"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
        PlayLevel(1);
        Get<UiManagerFF>("HUD").levelEndDueToTimeUpUM();
        LoadOrder(0, 3, Fries);
        Do("wait 7");
        Assert.True(Active("Level Fail"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelFF0AchievedStars"));
    }

    [Fact]
    public void OrdersEndedTogetherByTheTimeOutAreTimedOut()
    {
        PlayLevel(1);
        for (int slot = 0; slot < 3; slot++) LoadOrder(slot, 30, Fries);
        Do("wait 1");
        Get<OrderManagerFF>("Orders").terminateOrdersTimeOutOM();
        string ended = Do("wait 0.6");
        Assert.Contains("[audio] male angry", ended);
        Assert.DoesNotContain("happy", ended);
        Assert.Equal("0", Text("ScoreText"));
        Assert.Equal("0", Text("CustomersServed"));
    }

    [Fact]
    public void PopUpsShowAnAdEveryFifthTimeAndTheRateDialogUntilAnswered()
    {
        PlayerPrefs.SetInt("AdCounter", 3);
        // With AdCounter at 3 the next pop-up prints the interstitial call and no rate dialog
        // appears with it; the following clear does show the dialog.
        Assert.Contains("[ads] show interstitial 2", ClearLevel(1));
        Assert.False(Active("Rate Us"));
        ClearLevel(1);
        Do("click NotNow", "wait 1");
        Assert.False(Active("Rate Us Panel"));
        PlayerPrefs.SetInt("AdCounter", 4);
        ClearLevel(1);
        Assert.Contains("[open url]", Do("click Like"));
        Assert.Equal(1, PlayerPrefs.GetInt("isRateUsCalled"));
        PlayerPrefs.SetInt("AdCounter", 4);
        ClearLevel(1);
        Assert.False(Active("Rate Us"));
        // The complete pop-up holds Time.timeScale at 0 until PopUpHome, which restores 1 while
        // loading scene 0.
        Assert.Equal(0, Time.timeScale);
        Do("click PopUpHome");
        Assert.Equal(0, Engine.ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }
}
