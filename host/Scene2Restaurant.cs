/*
 * Builds the 3D restaurant scene. A Gameplay_Script_Handler gets the player, cameras, vehicles,
 * control panels, HUD pieces and every dialog. Ten shared tables and five playable levels are laid
 * out under the Restaurant root. Each levelHandler gets its own Destinations and exit zone, plus
 * shared references to the tables, menu card, player and dishes; its array1 lists the ten tables
 * and then its Destinations. Zones are box triggers with a MeshRenderer, placed on the x-z plane
 * by At, so Game's walk command brings the player into one by moving it onto the zone.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Customers of each level (child n of Levels is level n; child 0 is never shown).</summary>
    static readonly int[] levelCustomers = { 0, 3, 4, 5, 8, 12 };

    /// <summary>
    /// Scene 2: the 3D restaurant. Ten tables (child 0 the order spot, child 1 the plate spot), each
    /// level with its levelHandler, its Destinations (kitchen zone, cooked-plate pick-up, serve point),
    /// level 2's task spots and its exit zone last; zones lie far apart so that only the walked-to one
    /// meets the player.
    /// </summary>
    static void RestaurantScene()
    {
        SoundManager();
        Kit.Go("ProductsGame").AddComponent<ProductsGame>();
        GameObject canvas = Kit.Go("Gameplay Canvas");
        GameObject world = Kit.Go("Restaurant");
        Gameplay_Script_Handler gsh = Kit.Go("Gameplay").AddComponent<Gameplay_Script_Handler>();
        Kit.Go("Reset Scene").AddComponent<RCCResetScene>();

        // The on-foot player and what it wears and carries.
        GameObject player = At(Kit.Go("3rdPersonPlayer", world, 0, 0, false), 0, -80);
        // This 1x2x1 box is what overlaps the 2x2x2 trigger boxes of the zones and task spots.
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        gsh.thirdPersonPlayer = player;
        gsh.civilClothes = Kit.Go("Civil Clothes", player);
        gsh.fireFighterClothes = Kit.Go("Firefighter Clothes", player, 0, 0, false);
        GameObject handPlate = Kit.Go("Hand Plate", player, 0, 0, false);
        gsh.pantsMaterial = new Material { name = "pants" };
        gsh.civilClothes_tex = Resources.Load<Texture>("civil clothes");
        gsh.firefighterClothes_tex = Resources.Load<Texture>("firefighter clothes");
        gsh.thirdPersonPlayerCam = Kit.Go("Player Camera", world, 0, 0, false);
        gsh.vehicleCam = Kit.Go("Vehicle Camera", world, 0, 0, false);
        gsh.playerCar = Kit.Go("Player Car", world);
        gsh.playerFireTruck = Kit.Go("Fire Truck", world, 0, 0, false);
        gsh.playerCarEnter = Kit.Go("Car Entry", world, 0, 0, false);
        // Truck Entry is the one entry placed away from the origin, at (100, 0, -40), apart from
        // the level zones at x 0 to 60 on the same z.
        gsh.playerTruckEnter = At(Kit.Go("Truck Entry", world, 0, 0, false), 100, -40);
        gsh.hoseInHand_Person = Kit.Go("Hose Chef", world, 0, 0, false);
        GameObject cookedDish = Kit.Go("Cooked Dish", world, 0, 0, false);
        GameObject servedDish = Kit.Go("Served Dish", world, 0, 0, false);
        GameObject navigations = Kit.Go("Navigations", world);
        foreach (string arrow in new[] { "Tables", "Kitchen", "Pick Up", "Counter", "Exit" })
            Kit.Go("Arrow To " + arrow, navigations, 0, 0, false);

        // Game buttons, shown after the objective's OK.
        gsh.gp_1 = Kit.Button("Pause", canvas, gsh.pause_game_play, 0, 0, false);
        gsh.gp_2 = Kit.Button("Get In", canvas, gsh.loadCarControls, 0, 0, false);
        gsh.gp_3 = Kit.Button("Get Out", canvas, gsh.loadThirdPersonControls, 0, 0, false);
        gsh.thirdPersonControl = Kit.Go("Third Person Controls", canvas, 0, 0, false);
        Kit.Image("Camera Touch", gsh.thirdPersonControl);
        GameObject joystickPanel = Kit.Go("Joystick Panel", gsh.thirdPersonControl);
        Kit.Image("Jump", joystickPanel);
        Kit.Image("Crouch", joystickPanel);
        Kit.Image("Joystick", joystickPanel).AddComponent<InvectorJoystick>();
        gsh.vehicleControls = Kit.Go("Vehicle Controls", canvas, 0, 0, false);

        GameObject messages = Kit.Go("Messages", canvas);
        string[] texts = { "Take the customers' orders", "Orders taken: go to the kitchen", "Pick up the cooked food",
            "Plates served: go to the counter", "All customers served: go to the exit" };
        // Message i holds texts[i]. All five start hidden under Messages, which the levels receive
        // as a whole.
        for (int i = 0; i < 5; i++) Kit.Text("Message " + i, messages, texts[i]).gameObject.SetActive(false);

        // The menu card: one image per deal of ProductsGame.
        GameObject menuCard = Kit.Image("Menu Card", canvas, 0, 0, false);
        foodItemSelection food = menuCard.AddComponent<foodItemSelection>();
        food.menuCanvas = menuCard;
        // Six images, Deal 0 to Deal 5, each with sprite "deal i". newColor is yellow and
        // SelectedItem green in plain RGB.
        food.arrayOfItems = new Image[6];
        for (int i = 0; i < 6; i++) food.arrayOfItems[i] = Kit.Img(Kit.Go("Deal " + i, menuCard), "deal " + i);
        food.newColor = new Color(1, 1, 0);
        food.DefaultColor = Color.white;
        food.SelectedItem = new Color(0, 1, 0);

        // The tables: each seats a customer when it is shown.
        GameObject tables = Kit.Go("Customer Positions", world);
        // Eleven slots for ten tables: index 10 stays empty here and is filled per level with that
        // level's Destinations after cloning.
        var array1 = new GameObject[11];
        for (int n = 0; n < 10; n++)
        {
            // Table n sits at x = 20n, z = 40, so Table 0 is at x 0 and Table 9 at x 180; each
            // starts hidden.
            GameObject table = At(Kit.Go("Table " + n, tables, 0, 0, false), 20 * n, 40);
            table.AddComponent<tableHandler>();
            // The order spot is at the table's origin and the plate spot 8 units nearer the
            // player's side. Both zones start inactive.
            Zone("Order Spot " + n, table, 0, 0).ShowMenu = true;
            EventHandler plateSpot = Zone("Plate Spot " + n, table, 0, -8);
            plateSpot.DropPlate = plateSpot.CrouchAction = true;
            // Each plate spot gets its own hidden Drop Plate button on the canvas, wired to that
            // spot's PickButton.
            plateSpot.pickPlateBtn = Kit.Button("Drop Plate " + n, canvas, plateSpot.PickButton, 0, 0, false);
            plateSpot.PlateOnTable = Kit.Go("Plate " + n, table, 0, 0, false);
            // Customer n is the table's last child, after its two zones and its plate. It is
            // created active, so it shows whenever the table does.
            Kit.Go("Customer " + n, table);
            array1[n] = table;
        }

        // The levels, each with its own customers, destinations and exit zone (last child).
        GameObject levels = Kit.Go("Levels", world);
        gsh.totalLevels_Parent = levels;
        // fireInLevels[0] stays null because the loop starts at level 1. objectiveText is
        // zero-based, so level n's text sits at n - 1.
        gsh.fireInLevels = new GameObject[levelCustomers.Length];
        gsh.objectiveText = new string[levelCustomers.Length - 1];
        // Level 0 is an empty hidden child, so child n of Levels is level n.
        Kit.Go("Level 0", levels, 0, 0, false);
        for (int n = 1; n < levelCustomers.Length; n++)
        {
            GameObject levelGo = Kit.Go("Level " + n, levels, 0, 0, false);
            levelHandler level = levelGo.AddComponent<levelHandler>();
            level.totalCustomers = levelCustomers[n];
            gsh.objectiveText[n - 1] = "Level " + n + ": serve " + levelCustomers[n] + " customers";
            // Each level's fire is active inside its hidden level, at x 10n, z -60.
            gsh.fireInLevels[n] = At(Kit.Go("Kitchen Fire", levelGo), 10 * n, -60);
            level.Destinations = Kit.Go("Destinations", levelGo);
            // Destinations children in order: Kitchen Zone (0), Pick Up Zone (1) and Serve Point
            // (2), at x 0, 20 and 40 with z -40, all hidden.
            Zone("Kitchen Zone", level.Destinations, 0, -40, false).ShowCookingArea = true;
            EventHandler pickUp = Zone("Pick Up Zone", level.Destinations, 20, -40, false);
            pickUp.CrouchAction = pickUp.enableLocations = true;
            pickUp.pickPlateBtn = Kit.Button("Pick Plate", canvas, pickUp.PickButton, 0, 0, false);
            // Every level's pick-up zone gets the same shared Cooked Dish object as its Action.
            pickUp.Action = cookedDish;
            EventHandler serve = Zone("Serve Point", level.Destinations, 40, -40, false);
            serve.stopCrouchAction = true;
            // The serve point is the only zone given its levelHandler.
            serve.level = level;
            serve.pickPlateBtn = Kit.Button("Serve", canvas, serve.PickButton, 0, 0, false);
            // Level 2's task spots, one per taskHandler step, each switched on by the one before.
            GameObject nextSpot = null;
            // The loop runs only for level 2. It builds spots 4 down to 1, so each spot can take
            // the one made just before it as spawnNextTrigger: spot 3 gets spot 4, spot 1 gets
            // spot 2, and spot 4 gets null. Only Task Spot 1 starts active, and spot s sits at x
            // 20s, z -100.
            for (int step = 4; n == 2 && step >= 1; step--)
            {
                GameObject spot = At(Kit.Go("Task Spot " + step, levelGo, 0, 0, step == 1), 20 * step, -100);
                spot.AddComponent<MeshRenderer>();
                BoxCollider box = spot.AddComponent<BoxCollider>();
                box.isTrigger = true;
                box.size = new Vector3(2, 2, 2);
                spot.AddComponent<LevelTaskHandler>().spawnNextTrigger = nextSpot;
                nextSpot = spot;
            }
            // The exit zone is created after the task spots, so it is the level's last child. Its
            // LevelTaskHandler is marked finalSpot, and it also becomes the level's
            // FinalDestination.
            GameObject exit = At(Kit.Go("Exit Zone", levelGo, 0, 0, false), 60, -40);
            exit.AddComponent<MeshRenderer>();
            exit.AddComponent<BoxCollider>().isTrigger = true;
            exit.AddComponent<LevelTaskHandler>().finalSpot = true;
            level.FinalDestination = exit;
            // Clone gives each level its own array, so writing index 10 leaves the shared array1
            // and the other levels untouched. The table entries are still the same objects for
            // every level.
            level.array1 = (GameObject[])array1.Clone();
            level.array1[10] = level.Destinations;
            level.CustomerPositions = tables;
            level.MenuCanvas = menuCard;
            level.food = food;
            level.player = player;
            // The only hand item is the player's hidden Hand Plate child.
            level.chefHandItem = new[] { handPlate };
            level.DishAfterCook = cookedDish;
            level.DishAfterServe = servedDish;
            level.Messages = messages;
            level.navigations = navigations;
        }

        // The pick button's trigger action on the tray shelf.
        ActionHandler shelf = At(Kit.Go("Tray Shelf", world), -40, 0).AddComponent<ActionHandler>();
        shelf.Action = Kit.Go("Tray Trigger", shelf.gameObject);
        shelf.Action.AddComponent<vTriggerAction>();
        shelf.Btn = Kit.Button("Pick Item", canvas, shelf.PickButton);

        // Level 2's fire: spray buttons, task progress, fire slider and the truck countdown.
        gsh.sprayWater = Kit.Go("Spray Water", canvas, 0, 0, false);
        Kit.Button("Spray On", gsh.sprayWater, gsh.sprayWater_ON);
        Kit.Button("Spray Off", gsh.sprayWater, gsh.sprayWater_OFF);
        // imageParent keeps the bar's Image and imageFiller its child fill. The fill starts at 0,
        // so Game's show prints fill=0 for it.
        gsh.imageParent = Kit.Image("Task Bar", canvas, 0, 0, false).GetComponent<Image>();
        gsh.imageFiller = Kit.Img(Kit.Go("Task Fill", gsh.imageParent.gameObject));
        gsh.imageFiller.fillAmount = 0;
        gsh.fireSlider = Kit.Go("Fire Slider", canvas, 0, 0, false).AddComponent<Slider>();
        gsh.timerBg = Kit.Image("Truck Timer", canvas, 0, 0, false);
        // The timer's text is a child of the hidden timer background.
        gsh.timerBg.AddComponent<TimeScript>().timerText = Kit.Text("Truck Timer Text", gsh.timerBg);

        // Dialogs: the objective texts sit at child 1's child 0.
        gsh.objective_dailoug = Dialog("Objective", canvas, gsh.Ok_dailoug_pressed);
        gsh.secObjective_dailoug = Dialog("Secondary Objective", canvas, gsh.Ok_dailoug_pressedSec);
        // A single secondary objective text.
        gsh.secObjective = new[] { "Fire in the kitchen! Put on the firefighter outfit, take the truck and spray water on it." };
        gsh.loadingScreenObject = Kit.Image("Loading Screen", canvas, 0, 0, false);
        gsh.fadeToBlack = Kit.Image("Fade To Black", canvas, 0, 0, false);
        // The fade object's Animator is given a two-second "fade out" clip keyed to fadeToBlack
        // and true.
        gsh.fadeToBlack.AddComponent<Animator>().PlayWhen("fadeToBlack", true, Kit.Clip("fade out", 2f));
        gsh.pause_dailoug = Kit.Image("Pause Dialog", canvas, 0, 0, false);
        Kit.Button("Resume", gsh.pause_dailoug, gsh.resume_game_play);
        Kit.Button("Restart", gsh.pause_dailoug, gsh.restart_game_play);
        Kit.Button("Home", gsh.pause_dailoug, gsh.home);
        gsh.level_fail = Kit.Image("Level Failed", canvas, 0, 0, false);
        // Retry and Restart both call restart_game_play.
        Kit.Button("Retry", gsh.level_fail, gsh.restart_game_play);
        Kit.Button("Failed Home", gsh.level_fail, gsh.home);
        gsh.level_complete = Kit.Image("Level Complete", canvas, 0, 0, false);
        Kit.Button("Next", gsh.level_complete, gsh.next_button_pressed);
        Kit.Button("Complete Home", gsh.level_complete, gsh.home);
        gsh.rate_us_dialoug = Kit.Image("Rate Us Dialog", canvas, 0, 0, false);
        Kit.Button("Rate Us", gsh.rate_us_dialoug, gsh.rateUSButton);
        Kit.Button("Not Now", gsh.rate_us_dialoug, gsh.not_now_rate);
    }

    /// <summary>
    /// Places an object on the ground plane relative to its parent: x and z come from the
    /// arguments, and y is always 0.
    /// </summary>
    static GameObject At(GameObject go, float x, float z)
    {
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>A trigger zone: a marker the player walks onto, with its EventHandler.</summary>
    static EventHandler Zone(string name, GameObject parent, float x, float z, bool active = false)
    {
        // Zones start inactive unless active is true, and every call in this file leaves them
        // inactive.
        GameObject zone = At(Kit.Go(name, parent, 0, 0, active), x, z);
        zone.AddComponent<MeshRenderer>();
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(2, 2, 2);
        return zone.AddComponent<EventHandler>();
    }

    /// <summary>
    /// Returns the hidden dialog with an uppercase title. The OK button is named plain "OK" only
    /// for Objective and "Secondary Objective OK" otherwise, so Game's click command can tell the
    /// two apart.
    /// </summary>
    static GameObject Dialog(string name, GameObject canvas, UnityEngine.Events.UnityAction ok)
    {
        GameObject dialog = Kit.Image(name + " Dialog", canvas, 0, 0, false);
        Kit.Text(name + " Title", dialog, name.ToUpper());
        Kit.Text(name + " Text", Kit.Image(name + " Panel", dialog));
        Kit.Button(name == "Objective" ? "OK" : name + " OK", dialog, ok);
        return dialog;
    }
}
