/*
 * Tests scene 0, the main menu, which the constructor starts for every test. The checks cover what
 * opening writes to the output and how the Sound and Music toggles save to PlayerPrefs and swap
 * sprites. They also check that the store changes nothing on an unpaid answer and marks an item
 * bought after PurchaseSuccessful, and the scene changes from Play and Fast Food. ProductId reads
 * the id the store sends to billing, so the success path uses the same id the button asked for.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 0, the main menu.</summary>
public class MainMenuTests : GameTest
{
    public MainMenuTests() { Start(0); }

    /// <summary>The product id that tapping this store item sends to billing.</summary>
    string ProductId(string item)
    {
        // Tapping the item logs "[billing] <id>: not paid", and the id is the text between the
        // marker and ": not paid", so "[billing] a.b: not paid" gives "a.b". Both markers must be
        // in the output.
        string billing = Do("click " + item);
        int start = billing.IndexOf("[billing] ") + "[billing] ".Length;
        return billing.Substring(start, billing.IndexOf(": not paid") - start);
    }

    [Fact]
    public void OpeningAnimatesPlayShowsBannerTriesSignInAndPlaysMusic()
    {
        Assert.True(Get<Animation>("Play").isPlaying);
        Assert.Contains("[ads] show banner", started);
        // A failed sign-in is logged and the menu still opens.
        Assert.Contains("Sign In Failed....", started);
        Assert.Contains("[audio] main menu music", started);
    }

    [Fact]
    public void MusicStaysOffWhenTheSavedSettingIsOff()
    {
        PlayerPrefs.SetInt(Constants.musicSource, 0);
        // With musicSource 0, the reload plays no menu music and isMusicOn is false.
        Assert.DoesNotContain("main menu music", game.Load(0));
        Assert.False(Get<MainMenu>("Main Menu Canvas").isMusicOn);
    }

    [Fact]
    public void PlayAndFastFoodLoadTheLevelListSteakHouseOnlyHidesTheBanner()
    {
        // Steak House only hides the banner and stays in scene 0, while Fast Food loads scene 1.
        Assert.Contains("[ads] hide banner", Do("click Steak House"));
        Assert.Equal(0, Engine.ActiveScene);
        Do("click Fast Food");
        Assert.Equal(1, Engine.ActiveScene);
        game.Load(0);
        // Back closes Game Panel, and Play from the menu then loads scene 1.
        Do("click Back");
        Assert.False(Active("Game Panel"));
        Do("click Play");
        Assert.Equal(1, Engine.ActiveScene);
    }

    [Fact]
    public void SettingsTogglesFlipTheSavedSettingsImagesSoundAndMusic()
    {
        Do("click Settings", "wait 0.6");
        // The click sound plays as Sound is turned off; after that soundSource is 0, and the
        // sprite and flag follow.
        Assert.Contains("[audio] click", Do("click Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.soundSource));
        Assert.Equal("sound off", Get<Image>("Sound").sprite.name);
        Assert.False(Get<MainMenu>("Main Menu Canvas").isSoundOn);
        // With sound off, turning Music off plays nothing and stops MMSource.
        Assert.DoesNotContain("[audio]", Do("click Music"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.musicSource));
        Assert.Equal("music off", Get<Image>("Music").sprite.name);
        Assert.False(Get<MainMenu>("Main Menu Canvas").MMSource.isPlaying);
        // Turning Sound back on and then Music on restarts the menu music.
        Do("click Sound");
        Assert.Contains("main menu music", Do("click Music"));
        Assert.Equal("music on", Get<Image>("Music").sprite.name);
        Assert.True(Get<MainMenu>("Main Menu Canvas").isSoundOn);
    }

    [Fact]
    public void SoundToggleFollowsTheSavedValueNotTheDialogsFlag()
    {
        // A saved 0 makes the toggle open showing sound off, and one tap saves 1.
        PlayerPrefs.SetInt(Constants.soundSource, 0);
        game.Load(0);
        Do("click Settings");
        Assert.Equal("sound off", Get<Image>("Sound").sprite.name);
        Do("click Sound");
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.soundSource));
        Assert.Equal("sound on", Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void SettingsAboutUsAndLinksOpenAndClose()
    {
        Do("click Settings", "wait 0.6", "click About Us");
        Assert.True(Active("About Us Page"));
        Do("click Close About Us");
        Assert.False(Active("About Us Page"));
        Assert.Contains("[open url]", Do("click More Apps"));
        Assert.Contains("facebook", Do("click Facebook"));
        Assert.Contains("twitter", Do("click Twitter"));
        Assert.Contains("youtube", Do("click Youtube"));
        Do("click Close Settings", "wait 0.6");
        Assert.False(Active("Settings Panel"));
    }

    [Fact]
    public void StorePurchasesAnsweredUnpaidChangeNothing()
    {
        Do("click Store", "wait 0.6");
        // Both items answer not paid. purchaseEverything stays 0, no RemoveAdsSuccessFully key is
        // written, the Bar sprite is unchanged and Remove ads is still enabled.
        Assert.Contains("unlockall: not paid", Do("click Bar"));
        Assert.Contains("removeads: not paid", Do("click Remove ads"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.purchaseEverything));
        Assert.False(PlayerPrefs.HasKey("RemoveAdsSuccessFully"));
        Assert.Equal("unlock all", Get<Image>("Bar").sprite.name);
        Assert.True(Get<Button>("Remove ads").enabled);
        Do("click Close Store", "wait 0.6");
        Assert.False(Active("Store Panel"));
    }

    [Fact]
    public void BoughtItemIsDisabledSavedAndShownBoughtAtTheNextStart()
    {
        Do("click Store", "wait 0.6");
        // PurchaseSuccessful with the id that Bar sent makes that button non-interactive and swaps
        // its sprite; the remove-ads id sets hideAds.
        Get<Store>("Store Dialog").PurchaseSuccessful(ProductId("Bar"));
        Assert.False(Get<Button>("Bar").enabled);
        Assert.Equal("unlock all bought", Get<Image>("Bar").sprite.name);
        Get<Store>("Store Dialog").PurchaseSuccessful(ProductId("Remove ads"));
        Assert.True(ConsoliAds.Instance.hideAds);
        // After a reload the bought sprites come back from saved state, and Bar sends nothing to
        // billing.
        game.Load(0);
        Do("click Store", "wait 0.6");
        Assert.Equal("unlock all bought", Get<Image>("Bar").sprite.name);
        Assert.Equal("remove ads bought", Get<Image>("Remove ads").sprite.name);
        Assert.DoesNotContain("[billing]", Do("click Bar"));
    }

    [Fact]
    public void RewardedVideoAchievementsLeaderboardAndEscape()
    {
        // Back from the level list, where a Free Level ad pays no menu coins, a video pays once.
        Do("click Play", "click Play", "click Free Level");
        // totalCoins stays at 0 after the Free Level ad, and the menu's Rewarded Video then raises
        // it to 10.
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoins));
        game.Load(0);
        Do("click Rewarded Video");
        Assert.Equal(10, PlayerPrefs.GetInt(Constants.totalCoins));
        // Achievements with no account logs the sign-in miss along with the button's own line.
        string achievements = Do("click Achievements");
        Assert.Contains("[sign-in] no account", achievements);
        Assert.Contains("clicked on achievement button", achievements);
        Assert.Contains("clicked on Leaderboard button", Do("click Leaderboard"));
        Assert.Contains("[ads] show exit ad", Do("key Escape"));
    }
}
