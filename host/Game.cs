/*
 * Runs the game as a text console. The constructor resets the static Engine and points its output
 * at a private StringWriter. It then registers the scenes, loads one and runs a frame. Each Do
 * call parses one command line and acts on the scene's objects through Find, Pointer, Input or
 * component fields. It then runs one or more frames and returns everything printed since the last
 * read. Output is the only reader of that writer, so text printed by the constructor stays
 * buffered until Output, Load or Do returns it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: registers the scenes, loads one, and carries out a player's commands,
/// running frames between them. Program and the tests go through it alike.
/// </summary>
public class Game
{
    /// <summary>
    /// Receives the engine's printed text once the constructor assigns it to Engine.Out; Output
    /// empties it after every read.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public Game(int scene = 0)
    {
        // Engine is static, so each new Game resets it and then assigns its own writer to
        // Engine.Out; a Game created earlier stops receiving output.
        Engine.Reset(typeof(MainMenu).Assembly);
        Engine.Out = output;
        Scenes.Register();
        Engine.LoadSceneNow(scene);
        // The first frame runs here, so the scene's opening output is already buffered when
        // Program first calls Output.
        Engine.Frame();
    }

    /// <summary>Loads the scene at once, as a fresh start of it, and runs its first frame.</summary>
    public string Load(int scene)
    {
        Engine.LoadSceneNow(scene);
        Engine.Frame();
        return Output();
    }

    /// <summary>What the game printed since the last call.</summary>
    public string Output()
    {
        string text = output.ToString();
        // The builder is cleared instead of replacing the writer, so Engine.Out keeps pointing at
        // the same object.
        output.GetStringBuilder().Clear();
        return text;
    }

    public string Do(string line)
    {
        // Splits at the first space only: "slide Music Volume 0.5" gives command "slide" and rest
        // "Music Volume 0.5". A blank line gives words[0] == "" and only returns pending output.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": break;
            case "click": Tap(rest); Engine.Frame(); break;
            case "drag":
                // Names are split on every space here, so drag accepts only object names without
                // spaces: "drag Patty PattyGrill0" passes, while a three-word rest prints the
                // usage.
                string[] names = rest.Split(' ');
                if (names.Length != 2) Engine.Print("usage: drag NAME TARGET");
                else if (Find(names[0]) is GameObject item && Find(names[1]) is GameObject target && !Pointer.Drag(item, target))
                    Engine.Print(names[0] + " can't be dragged");
                // The frame runs even after a usage message or a failed lookup.
                Engine.Frame();
                break;
            case "walk": Walk(rest); break;
            case "slide":
                // The value is the last word, so the name may contain spaces: "Music Volume 0.25"
                // cuts at index 12, giving name "Music Volume" and value 0.25. InvariantCulture
                // keeps the dot as the decimal separator on any locale.
                int cut = rest.LastIndexOf(' ');
                if (cut < 0 || !float.TryParse(rest.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) Engine.Print("usage: slide NAME VALUE");
                else if (Find(rest.Substring(0, cut)) is GameObject go) Slide(go, value);
                Engine.Frame();
                break;
            case "key":
                // The name must match a KeyCode member such as "Escape" (Enum.TryParse is
                // case-sensitive here and also accepts numeric strings); three frames then run
                // after the press.
                if (Enum.TryParse(rest, out KeyCode key)) { Input.PressKey(key); for (int i = 0; i < 3; i++) Engine.Frame(); }
                else Engine.Print("unknown key " + rest);
                break;
            case "wait":
                // Only the number format is checked before the seconds are handed to Engine.Run.
                if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
                else Engine.Print("usage: wait SECONDS");
                break;
            case "show": Show(rest); break;
            case "prefs":
                // InvariantCulture makes float prefs print with a dot whatever the machine's
                // locale.
                foreach (var pref in PlayerPrefs.All) Engine.Print(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                break;
            default: Engine.Print("unknown command " + words[0] + " (click, drag, walk, slide, key, wait, show, prefs)"); break;
        }
        return Output();
    }

    static GameObject Find(string name)
    {
        // GameObject.Find returns only active objects, so hidden panels report as missing. The
        // message is printed here, so each caller only tests for null.
        GameObject go = GameObject.Find(name);
        if (go == null) Engine.Print("no active object named " + name);
        return go;
    }

    void Tap(string name)
    {
        GameObject go = Find(name);
        // A false from Pointer.Click means the object exists but nothing on it takes the tap.
        if (go != null && !Pointer.Click(go)) Engine.Print(name + " does not take taps");
    }

    /// <summary>Drags the slider's handle to the value, which the slider keeps within 0 to 1.</summary>
    static void Slide(GameObject go, float value)
    {
        // The value goes straight to slider.value, so "slide Volume 1.7" ends at 1 under the range
        // the summary describes.
        Slider slider = go.GetComponent<Slider>();
        if (slider == null) Engine.Print(go.name + " is not a slider");
        else slider.value = value;
    }

    /// <summary>Moves the 3D player onto the target, so that its trigger zones see it come and go.</summary>
    void Walk(string name)
    {
        GameObject target = Find(name);
        // Takes the first active object whose name contains "3rdPerson"; an inactive player counts
        // as absent. It is looked up before the target check but used only once both exist.
        GameObject player = Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name.Contains("3rdPerson"));
        if (target == null) return;
        if (player == null) { Engine.Print("no player in this scene"); return; }
        // Only the position changes; the frame that follows is what lets trigger zones notice the
        // player arriving or leaving.
        player.transform.position = target.transform.position;
        Engine.Frame();
    }

    void Show(string name)
    {
        // With a name, prints just that object's subtree.
        if (name != "") { GameObject go = Find(name); if (go != null) Show(go, 0); return; }
        // Without a name, prints the tree of every active root object, in the order
        // Engine.AllObjects gives them.
        foreach (GameObject root in Engine.AllObjects().Where(g => g.transform.parent == null && g.activeInHierarchy)) Show(root, 0);
    }

    /// <summary>
    /// Prints one line per active object, indented two spaces per depth, then recurses into its
    /// children; an inactive child is skipped with its whole subtree. A Text adds its text and an
    /// Image its sprite name. A partly filled Image also adds its fill, rounded to two decimals:
    /// 0.333 prints fill=0.33 and 0 prints fill=0.
    /// </summary>
    static void Show(GameObject go, int depth)
    {
        if (!go.activeInHierarchy) return;
        var line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        if (text != null) line.Append(" text=\"").Append(text.text).Append('"');
        if (image != null && image.sprite != null) line.Append(" sprite=").Append(image.sprite.name);
        if (image != null && image.fillAmount < 1) line.Append(" fill=").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        Engine.Print(line.ToString());
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
    }
}
