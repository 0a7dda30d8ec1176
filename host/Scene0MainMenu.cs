/*
 * Builds the main menu scene from code. A canvas carries MainMenu and SettingsGame, which get
 * their sounds, sprites and audio sources as fields. The bottom button row, the game panel and the
 * hidden settings and store panels follow. Buttons are wired straight to methods of those
 * components, so a click reaches the component through Button.onClick. The settings and store
 * dialogs each sit inside a hidden panel, carry MISC, and have an Animation whose 0.5 s pop-down
 * clip calls doOffBlackImage at its end.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 0: the main menu with its game panel, settings dialog and store.</summary>
    static void MainMenuScene()
    {
        // Every scene builder starts by calling SoundManager, as the level list, restaurant and
        // kitchen builders do too.
        SoundManager();
        GameObject canvas = Kit.Go("Main Menu Canvas");
        Kit.Img(canvas, "main menu background");

        MainMenu menu = canvas.AddComponent<MainMenu>();
        menu.playSound = Kit.Sound("click");
        // The canvas gets two AudioSources: playSource with no clip for one-off clicks, and
        // MMSource looping the menu music.
        menu.playSource = Kit.Source(canvas);
        menu.MMSource = Kit.Source(canvas, "main menu music", true);
        SettingsGame settings = canvas.AddComponent<SettingsGame>();
        settings.mainMenu = menu;
        // Order matters: indices 0 and 1 are the sound toggle's on and off sprites, 2 and 3 the
        // music toggle's.
        settings.musicSoundImages = Kit.Sprites("sound on", "sound off", "music on", "music off");
        settings.popUp = Kit.Sound("pop up");
        settings.popDown = Kit.Sound("pop down");
        settings.buttonSound = Kit.Sound("click");
        settings.buttonSource = Kit.Source(canvas);

        // Play is kept in menu.play and gets a one-second pulse clip, which Animate makes its
        // default clip.
        menu.play = Kit.Button("Play", canvas, menu.clickOnPlay, 0, -100);
        Kit.Animate(menu.play, Kit.Clip("play button pulse", 1f));
        Kit.Button("Store", canvas, menu.clickOnStoreButton, -300, -250);
        Kit.Button("Settings", canvas, settings.clickOnSettingsButton, -150, -250);
        Kit.Button("Achievements", canvas, menu.clickOnAchievementButton, 0, -250);
        Kit.Button("Leaderboard", canvas, menu.clickOnLeaderBoard, 150, -250);
        Kit.Button("Rewarded Video", canvas, menu.clickOnRewardedVedio, 300, -250);

        // The game panel offers the two restaurants over the menu until Back closes it.
        menu.gamePlayes = Kit.Image("Game Panel", canvas);
        Kit.Button("Fast Food", menu.gamePlayes, menu.clickOnFastFood, -150, 0);
        Kit.Button("Steak House", menu.gamePlayes, menu.clickOnSteakHouse, 150, 0);
        // All three game panel buttons are children of the panel, so hiding gamePlayes hides them
        // with it.
        Kit.Button("Back", menu.gamePlayes, menu.clickOnBack, 0, -200);

        // Settings: child 2 the sound toggle, child 3 the music toggle; the panel's child 1 is About Us.
        GameObject settingsPanel = Kit.Image("Settings Panel", canvas, 0, 0, false);
        GameObject dialog = Kit.Image("Settings Dialog", settingsPanel);
        // SettingsGame gets the dialog, not its panel.
        settings.settingsDialogue = dialog;
        dialog.AddComponent<MISC>();
        // MISC sits on the same object as the Animation, where an animation event looks for its
        // method.
        Kit.Animate(dialog, Kit.Clip("Settings Pop up"), Kit.Clip("Settings Pop down", 0.5f, "doOffBlackImage"));
        // Adding anything before Sound or Music shifts the child indices noted above. So does
        // adding another child to the panel before About Us Page.
        Kit.Text("Settings Title", dialog, "SETTINGS");
        Kit.Button("Close Settings", dialog, settings.clickOnCross);
        Kit.Button("Sound", dialog, settings.toogleSound);
        Kit.Button("Music", dialog, settings.toogleMusic);
        Kit.Button("About Us", dialog, settings.clickOnAboutUs);
        Kit.Button("More Apps", dialog, settings.clickOnMoreApp);
        Kit.Button("Facebook", dialog, settings.clickOnFbButton);
        Kit.Button("Twitter", dialog, settings.clickOnTwitterButton);
        Kit.Button("Youtube", dialog, settings.clickOnYoutubeButton);
        // About Us Page is a sibling of the dialog, not a child of it, and starts hidden.
        GameObject aboutUs = Kit.Image("About Us Page", settingsPanel, 0, 0, false);
        Kit.Text("About Text", aboutUs, "A cooking game: seat the customers, take their orders, cook and serve.");
        Kit.Button("Close About Us", aboutUs, settings.clickOnCrossOfAboutUsPage);

        // Store: the unlock-all button is named "Bar" and the other "Remove ads", as Store checks.
        GameObject storePanel = Kit.Image("Store Panel", canvas, 0, 0, false);
        GameObject storeDialog = Kit.Image("Store Dialog", storePanel);
        // menu.store points at the dialog, not at Store Panel.
        menu.store = storeDialog;
        storeDialog.AddComponent<MISC>();
        Kit.Animate(storeDialog, Kit.Clip("store pop up"), Kit.Clip("store pop down", 0.5f, "doOffBlackImage"));
        Store store = storeDialog.AddComponent<Store>();
        // Each purchase has a normal sprite and a bought sprite: unlock-all at 0 and 1, remove-ads
        // at 2 and 3.
        store.purchasedSprite = Kit.Sprites("unlock all", "unlock all bought", "remove ads", "remove ads bought");
        store.buttonClick = Kit.Sound("click");
        store.pauseSource = Kit.Source(storeDialog);
        // Both purchase buttons are kept on Store as well as wired to its methods.
        store.unlockEverything = Kit.Button("Bar", storeDialog, store.clickedOnPurchaseEverything, 0, 100);
        store.removeAds = Kit.Button("Remove ads", storeDialog, store.clickedOnRemoveAds, 0, -100);
        // Closing the store is handled by MainMenu, not by Store.
        Kit.Button("Close Store", storeDialog, menu.clickOnCrossbutton, 200, 200);
    }
}
