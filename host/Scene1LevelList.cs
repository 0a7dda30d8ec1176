/*
 * Builds the level-list scene. One canvas holds Menus_Script_Handler, and every screen it switches
 * between is created here and stored in its fields: main screen, level selection, settings, about
 * and loading. All but the main screen start hidden. Buttons call the handler's methods, some
 * through lambdas that pass a flag or number, such as settingsDialoug(true/false),
 * changeQuality_Settings(1 to 3) and PlayLevel(n). The in-app purchase component is added to the
 * same canvas and given two SKU IDs.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Number of level buttons built below, numbered 1 to Levels.
    /// </summary>
    public const int Levels = 5;

    /// <summary>Scene 1: the level list with its menu, settings and about dialogs and the store buttons.</summary>
    static void LevelListScene()
    {
        SoundManager();
        GameObject canvas = Kit.Go("Level List Canvas");
        Menus_Script_Handler menus = canvas.AddComponent<Menus_Script_Handler>();
        menus.vitalStore = true;
        // privacyLinks and privacyImages are parallel five-entry arrays matched by index.
        menus.privacyLinks = new[] { "https://example.com/privacy/vital", "https://example.com/privacy/ids", "https://example.com/privacy/titan",
            "https://example.com/privacy/whiplash", "https://example.com/privacy/bravaren" };
        menus.privacyImages = Kit.Sprites("privacy vital", "privacy ids", "privacy titan", "privacy whiplash", "privacy bravaren");
        menus.fb_Link = "https://www.facebook.com/";
        menus.youTube_Link = "https://www.youtube.com/";
        menus.gPlus_Link = "https://plus.google.com/";
        menus.twitterLink = "https://twitter.com/";
        menus.aboutUs_text = "A cooking game: seat the customers, take their orders, cook and serve.";
        menus.pelderixInApp = canvas.AddComponent<PELDERIXInAppPurchases>();
        // SKU order is remove ads first, then unlock all.
        menus.pelderixInApp.SKUS = new[] { new PELDERIXInAppPurchases.SKU { ID = "levels.removeads" }, new PELDERIXInAppPurchases.SKU { ID = "levels.unlockall" } };

        // Chained assignment: the same object goes into the handler's field and into the local
        // used as the parent of the buttons below.
        GameObject main = menus.main_menu_screen = Kit.Image("Main Screen", canvas);
        menus.PlayButton = Kit.Button("Play", main, menus.playButton, 0, -100);
        // The lambda passes true to open the dialog; its close button later passes false to the
        // same method.
        Kit.Button("Settings", main, () => menus.settingsDialoug(true), -300, -300);
        menus.aboutUsButton = Kit.Button("About", main, () => menus.aboutUsDialoug(true), -150, -300);
        menus.privacyButton = Kit.Button("Privacy", main, menus.privacyButton_Click, 0, -300);
        Kit.Button("Rate Us", main, menus.rateUSButton, 150, -300);
        Kit.Button("More Apps", main, menus.moreAppsButton, 300, -300);
        menus.RemoveAdsButton = Kit.Button("Remove Ads", main, menus.RemoveAdsButtonPressed, -300, 300);
        menus.restore = Kit.Button("Restore", main, menus.RestoreButtonClick, 300, 300);
        // The in-app sheet is a hidden child of the main screen, so it can show only while the
        // main screen is active.
        menus.inAppSheet = Kit.Image("In App Sheet", main, 0, 0, false);

        GameObject levels = menus.level_selection = Kit.Image("Level Selection", canvas, 0, 0, false);
        menus.levelParent = Kit.Go("Levels", levels);
        // Levels are numbered from 1: button n sits at x = -400 + 160n, so level 1 is at -240 and
        // level 5 at 400.
        for (int n = 1; n <= Levels; n++)
        {
            // Copying n into a per-iteration local gives each lambda its own number. A for
            // statement shares its loop variable across iterations, so capturing n directly would
            // make every button call PlayLevel(6).
            int level = n;
            GameObject button = Kit.Button("Level " + level, menus.levelParent, () => menus.PlayLevel(level), -400 + 160 * level, 0);
            // Each level button's only child is its Lock image.
            Kit.Image("Lock " + level, button);
        }
        Kit.Button("Back", levels, menus.backButton, -400, -300);
        menus.unlockAllButton = Kit.Button("Unlock All", levels, menus.unlockAllButtonPressed, 0, -300);
        menus.rewardedAdsButton = Kit.Button("Free Level", levels, menus.showRewardedAd, 300, -300);

        GameObject settings = menus.settings_Dialoug = Kit.Image("Settings Dialog", canvas, 0, 0, false);
        // The field keeps the button's Image rather than its object, next to the _ON and _OFF
        // sprites set below. The lambdas pass 1, 2 and 3 for low, medium and high.
        menus.lowButton = Kit.Button("Low", settings, () => menus.changeQuality_Settings(1), -200, 200).GetComponent<Image>();
        menus.mediumButton = Kit.Button("Medium", settings, () => menus.changeQuality_Settings(2), 0, 200).GetComponent<Image>();
        menus.highButton = Kit.Button("High", settings, () => menus.changeQuality_Settings(3), 200, 200).GetComponent<Image>();
        menus.lowButton_ON = Kit.Sprite("low on");
        menus.lowButton_OFF = Kit.Sprite("low off");
        menus.mediumButton_ON = Kit.Sprite("medium on");
        menus.mediumButton_OFF = Kit.Sprite("medium off");
        menus.highButton_ON = Kit.Sprite("high on");
        menus.highButton_OFF = Kit.Sprite("high off");
        menus.volumeSilder_ref = Kit.Go("Volume", settings, 0, 100).AddComponent<Slider>();
        // The name "Music Volume" contains a space, which Game's slide command allows because it
        // splits at the last space.
        menus.musicSilder_ref = Kit.Go("Music Volume", settings, 0, 0).AddComponent<Slider>();
        Kit.Button("Facebook", settings, menus.visitFacebook, -300, -200);
        Kit.Button("Youtube", settings, menus.visitYoutube, -100, -200);
        Kit.Button("Twitter", settings, menus.visitTwitter, 100, -200);
        Kit.Button("Google Plus", settings, menus.visitGooglePlus, 300, -200);
        Kit.Button("Close Settings", settings, () => menus.settingsDialoug(false), 300, 300);

        GameObject about = menus.aboutUs_Dialoug = Kit.Image("About Dialog", canvas, 0, 0, false);
        menus.aboutUs_Text_UI = Kit.Text("About Text", about);
        // This array holds only these two buttons; the close button is not part of it.
        menus.aboutUsDialoug_InteractiveButtons = new[]
        {
            Kit.Button("About More Apps", about, menus.moreAppsButton, -100, -200),
            Kit.Button("About Rate Us", about, menus.rateUSButton, 100, -200),
        };
        Kit.Button("Close About", about, () => menus.aboutUsDialoug(false), 300, 300);

        // The loading screen is a hidden child of the canvas, outside every other screen, so
        // showing it does not depend on which screen is active.
        menus.loadingScreenObject = Kit.Image("Loading Screen", canvas, 0, 0, false);
    }
}
