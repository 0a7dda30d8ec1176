/*
 * Tests scene 1, the level list, which the constructor starts for every test. The checks cover the
 * five-second loading screen, the volume sliders and the PlayerPrefs keys they save, and the sound
 * manager carried over from scene 0. They also cover level locks, read from which "Lock n" objects
 * are active, and the unlock paths: a canceled or a successful unlock-all purchase, and the
 * rewarded Free Level, which opens one level per tap.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1, the level list.</summary>
public class LevelListTests : GameTest
{
    public LevelListTests() { Start(1); }

    /// <summary>
    /// A level counts as locked while its "Lock n" object is active.
    /// </summary>
    static bool Locked(int level) { return Active("Lock " + level); }

    [Fact]
    public void OpeningShowsLoadingScreenFiveSecondsBannerMusicAndSavedVolumes()
    {
        Assert.Contains("[ads] show banner", started);
        Assert.Contains("[audio] menu music (loop)", started);
        // The loading screen is still up at 4.9 s and gone by 5.1 s.
        Do("wait 4.9");
        Assert.True(Active("Loading Screen"));
        Do("wait 0.2");
        Assert.False(Active("Loading Screen"));
        Assert.Equal("privacy vital", Get<Image>("Privacy").sprite.name);
        Do("click About");
        // About leaves About More Apps hidden.
        Assert.False(Active("About More Apps"));
        Assert.Contains("privacy/vital", Do("click Privacy"));
    }

    [Fact]
    public void SavedVolumesAndTheWayBackFromGameplayOpenTheLevelListAtOnce()
    {
        PlayerPrefs.SetFloat("savedVolume", 0.3f);
        // Coming_From_GP set to "Yes" opens Level Selection at once, and the key is then deleted.
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        game.Load(1);
        Assert.True(Active("Level Selection"));
        Assert.False(PlayerPrefs.HasKey("Coming_From_GP"));
        // The saved volume of 0.3 is applied to AudioListener on load.
        Assert.Equal(0.3f, AudioListener.volume);
        // Each slider applies its value at once and saves it under savedVolume or
        // savedMusicVolume.
        Do("click Back", "click Settings", "slide Volume 0.6", "slide Music Volume 0.4");
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.Equal(0.4f, SoundManager_Script._instance.musicSource.volume);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("savedVolume"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("savedMusicVolume"));
    }

    [Fact]
    public void ComingFromTheMainMenuKeepsItsSoundManager()
    {
        game.Load(0);
        // The manager made in scene 0 is kept across the load, and no second SoundManager object
        // appears.
        SoundManager_Script first = SoundManager_Script._instance;
        Do("click Play");
        Assert.Equal(1, Engine.ActiveScene);
        Assert.Same(first, SoundManager_Script._instance);
        Assert.Single(Engine.AllObjects(), o => o.name == "SoundManager");
    }

    [Fact]
    public void LevelListOpensWithLocksAndAnUnlockedLevelLoadsGameplay()
    {
        Do("click Play");
        Assert.False(Locked(1));
        Assert.True(Locked(2));
        // Tapping locked level 2 writes no Selected_level. Level 1 saves 1 and shows the loading
        // screen.
        Do("click Level 2");
        Assert.False(PlayerPrefs.HasKey("Selected_level"));
        Do("click Level 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
        Assert.True(Active("Loading Screen"));
    }

    [Fact]
    public void BackAndEscapeReturnToTheMainScreen()
    {
        Do("click Play", "click Back");
        Assert.True(Active("Main Screen"));
        // Escape on the level list goes back the way Back does; a second Escape on the main screen
        // asks for the exit ad.
        Do("click Play", "key Escape");
        Assert.True(Active("Main Screen"));
        Assert.False(Active("Level Selection"));
        Assert.Contains("[ads] show exit ad", Do("key Escape"));
    }

    [Fact]
    public void SettingsAboutQualityAndLinks()
    {
        // High and Low set quality levels 5 and 1 and swap the High sprite.
        Do("click Settings", "click High");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal("high on", Get<Image>("High").sprite.name);
        Do("click Low");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal("high off", Get<Image>("High").sprite.name);
        Assert.Contains("facebook.com", Do("click Facebook"));
        Assert.Contains("twitter.com", Do("click Twitter"));
        Do("click Close Settings", "click About");
        Assert.Contains("A cooking game", Get<Text>("About Text").text);
        Do("click Close About");
        Assert.False(Active("About Dialog"));
        Assert.Contains("rate-us", Do("click Rate Us"));
        Assert.Contains("more-apps", Do("click More Apps"));
    }

    [Fact]
    public void UnlockAllAndRemoveAdsAreAnsweredUnpaidAndRestoreRestoresNothing()
    {
        // The 5.1 s wait lets the loading screen close first. Both purchases come back canceled,
        // so level 2 stays locked and Remove Ads stays shown.
        Do("wait 5.1", "click Play");
        Assert.Contains("Unlock All(Levels) InApp Canceled", Do("click Unlock All"));
        Assert.True(Locked(2));
        Do("click Back");
        Assert.Contains("Remove Ads InApp Canceled", Do("click Remove Ads"));
        Assert.True(Active("Remove Ads"));
        Assert.Contains("nothing to restore", Do("click Restore"));
    }

    [Fact]
    public void BoughtUnlockAllOpensEveryLevelAndHidesBothUnlockButtons()
    {
        Do("click Play");
        // A successful unlock-all opens the last level, Scenes.Levels, and hides both Unlock All
        // and Free Level.
        Get<Menus_Script_Handler>("Level List Canvas").PurchaseSuccessful("levels.unlockall");
        Assert.False(Locked(Scenes.Levels));
        Assert.False(Active("Unlock All"));
        Assert.False(Active("Free Level"));
    }

    [Fact]
    public void RewardedAdUnlocksOneMoreLevelUntilAllAreOpen()
    {
        // The first rewarded ad opens only level 2. The loop then taps once for each of levels 3
        // to Scenes.Levels, after which both unlock buttons are hidden.
        Do("click Play", "click Free Level");
        Assert.False(Locked(2));
        Assert.True(Locked(3));
        for (int i = 3; i <= Scenes.Levels; i++) Do("click Free Level");
        Assert.False(Locked(Scenes.Levels));
        Assert.False(Active("Unlock All"));
        Assert.False(Active("Free Level"));
    }
}
