using UnityEngine;

/// <summary>
/// The scenes by build index, as src/ loads them. Each builder makes at run time what the scene file
/// would hold, wired as the inspector would wire it.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, MainMenuScene);
        Engine.RegisterScene(1, LevelListScene);
        Engine.RegisterScene(2, RestaurantScene);
        Engine.RegisterScene(3, KitchenScene);
        Engine.RegisterScene(4, SteakHouseScene);
        Engine.RegisterScene(5, TweensScene);
    }

    /// <summary>The sound manager that the menus and the restaurant share; only the first one stays.</summary>
    static SoundManager_Script SoundManager()
    {
        GameObject go = Kit.Go("SoundManager");
        go.AddComponent<AudioListener>();
        SoundManager_Script sound = go.AddComponent<SoundManager_Script>();
        sound.musicSource = Kit.Source(go);
        sound.soundSource = Kit.Source(go);
        sound.resultSource = Kit.Source(go);
        sound.mmSound = Kit.Sound("menu music");
        sound.gpSound = Kit.Sound("gameplay music");
        sound.levelFail = Kit.Sound("level fail");
        sound.levelComplete = Kit.Sound("level complete");
        sound.buttonClick = Kit.Sound("button click");
        sound.plateDropping = Kit.Sound("plate dropping");
        sound.customer = Kit.Sound("customer");
        sound.fastService = Kit.Sound("fast service");
        sound.itemSelection = Kit.Sound("item selection");
        sound.itemSelectedPicked = Kit.Sound("item picked");
        return sound;
    }
}
