/// <summary>
/// PlayerPrefs keys and fixed game values shared by the scripts. Cook and pick times are whole
/// seconds, because the cook loops only finish when the time reaches exactly 0.
/// </summary>
public static class Constants
{
    // settings and purchases
    public const string soundSource = "SoundSource";
    public const string musicSource = "MusicSource";
    public const string purchaseEverything = "PurchaseEverything";

    // wallets and progress: totalCoins is the steak house's, totalCoinsFF the kitchen's
    public const string totalCoins = "TotalCoins";
    public const string totalCoinsFF = "TotalCoinsFF";
    public const string highScoreFF = "HighScoreFF";
    public const string currentLevelFF = "CurrentLevelFF";
    public const string unlockedThingFF = "UnlockedThingFF";

    // deals ordered in the restaurant, read back by the kitchen
    public const string orderLength = "OrderLength";
    public const string orderNames = "OrderNames";

    // kitchen hints
    public const string tappedOnPlate = "TappedOnPlate";
    public const string tappedOnBurger = "TappedOnBurger";
    public const string tappedOnPatty = "TappedOnPatty";
    public const string tappedOnSausage = "TappedOnSausage";
    public const string tappedOnFryer = "TappedOnFryer";
    public const string pattyCookedDropOnPlate = "PattyCookedDropOnPlate";
    public const string dragAndDropPlateOnOrder = "DragAndDropPlateOnOrder";
    public const string DragFriesOnOrder = "DragFriesOnOrder";

    // steak house tutorial steps
    public const string platePlaceTotrial = "PlatePlaceTotrial";
    public const string steakTotrial = "SteakTotrial";
    public const string vegiTotrial = "VegiTotrial";
    public const string steakCookTotrial = "SteakCookTotrial";
    public const string vegiCookTotrial = "VegiCookTotrial";
    public const string steakBurnTotrial = "SteakBurnTotrial";
    public const string vegiBurnTotrial = "VegiBurnTotrial";
    public const string riceFillTotrial = "RiceFillTotrial";
    public const string tapOnEspetadaTotrial = "TapOnEspetadaTotrial";

    // game values
    public const int cookingTimeOfSteak = 5;
    public const int pickTimeOfSteak = 10;
    public const int cookingTimeOfFries = 5;
    public const int trashedCoins = 5;
}
