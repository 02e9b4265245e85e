// Does the player's part: turns typed commands into touches, keys, clicks and frames, and shows
// what is on the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// One simulated frame at 60 frames a second; every input command steps the game by this much
    /// afterwards, and Wait counts in units of it.
    /// </summary>
    const float frame = 1f / 60;

    /// <summary>Starts the game as the phone does: scene 0, whose Loading script loads scene 1.</summary>
    public static void Launch(int seed, string prefsFile)
    {
        // The order matters: Register clears the control tables and registers the scene builders
        // for 0 and 1, and this has to happen before LoadScene(0) asks for scene 0.
        Host.Reset(seed, prefsFile);
        Scenes.Register();
        Host.LoadScene(0);
    }

    static void Wait(float seconds)
    {
        // The step count is the rounded number of frames: "wait 0.5" gives 30 steps, Wait(frame)
        // gives one, and a wait under half a frame or a negative one gives none.
        for (int i = 0; i < Math.Round(seconds / frame); i++) Host.Step(frame);
    }

    /// <summary>Runs one typed command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped so that repeated spaces don't shift word positions; a blank
        // line yields no words, FirstOrDefault returns null, and the null case does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parsing uses the invariant culture, so "0.5" reads the same under any locale; a word
        // that is not a number throws a FormatException, which is not caught here.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case null: break;
            // When the guard fails, matching moves on to the remaining labels and lands on
            // default. "click Foo" with no such control therefore prints both "no control on
            // screen: Foo" from Control and "? click Foo".
            case "click" when Control(words, out var name):
                Scenes.buttons[name].onClick.Invoke();
                Wait(frame);
                break;
            // Control also accepts names of click buttons. The extra ContainsKey check sends
            // "press StartButton" to the default case instead of indexing holds with a missing
            // key.
            case "press" when Control(words, out var name) && Scenes.holds.ContainsKey(name):
                Scenes.holds[name].press();
                Wait(frame);
                break;
            case "release" when Control(words, out var name) && Scenes.holds.ContainsKey(name):
                Scenes.holds[name].release();
                Wait(frame);
                break;
            // Coordinates are screen pixels, and the command must have exactly four words.
            case "touch" when words.Length == 4 && words[1] == "down":
                Host.TouchDown(new Vector2(Number(2), Number(3)));
                Wait(frame);
                break;
            case "touch" when words.Length == 4 && words[1] == "move":
                Host.TouchMove(new Vector2(Number(2), Number(3)));
                Wait(frame);
                break;
            case "touch" when words.Length == 2 && words[1] == "up":
                Host.TouchUp();
                Wait(frame);
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                Host.KeyDown(KeyCode.Escape);
                Wait(frame);
                break;
            // Unlike the input commands, a wait adds no extra frame after its own steps.
            case "wait" when words.Length == 2:
                Wait(Number(1));
                break;
            case "show":
                Show(words.Length > 1 ? words[1] : null);
                break;
            // Quitting returns false at once, without stepping or reading Host.quit.
            case "quit":
                return false;
            default:
                Console.WriteLine("? " + line);
                break;
        }
        // Once Host.quit has been set during any of the steps above, the loop that reads commands
        // stops.
        return !Host.quit;
    }

    /// <summary>A control can be used while it is shown.</summary>
    static bool Control(string[] words, out string name)
    {
        // The name is set only for exactly two words. For "click A B" the lookup below still
        // matches object "A" through ElementAtOrDefault(1), but name is "", so the table check
        // fails and the message shows an empty name.
        name = words.Length == 2 ? words[1] : "";
        // Several objects may share a name. Any of them that is both named right and currently on
        // screen makes the control usable.
        var go = Host.Objects.FirstOrDefault(o => o.name == words.ElementAtOrDefault(1) && ScreenPosition(o) != null);
        if (go != null && (Scenes.buttons.ContainsKey(name) || Scenes.holds.ContainsKey(name))) return true;
        Console.WriteLine("no control on screen: " + name);
        // An out parameter must be assigned, and failure sets it to null so that a caller cannot
        // index a table with it.
        name = null;
        return false;
    }

    /// <summary>
    /// An object counts as UI when it or any ancestor has a name ending in "Canvas". A child of
    /// "Canvas" or "GameCanvas" counts, and so does "PlusCanvas" itself, while "CanvasBackground"
    /// counts only through its parent.
    /// </summary>
    static bool IsUi(GameObject go) =>
        go.name.EndsWith("Canvas") || go.transform.parent != null && IsUi(go.transform.parent.gameObject);

    /// <summary>Where the object shows on the screen, in pixels; null while it is not drawn.</summary>
    static Vector2? ScreenPosition(GameObject go)
    {
        var scale = go.transform.localScale;
        // The effective scale is the product of the local scales up the parent chain. A parent
        // shrunk to 0 on x or y therefore hides all of its descendants.
        for (var t = go.transform.parent; t != null; t = t.parent) scale = Vector3.Scale(scale, t.localScale);
        // Before a "MainCamera"-tagged camera exists, for example during scene 0, nothing reports
        // a position.
        if (!go.activeInHierarchy || scale.x == 0 || scale.y == 0 || Camera.main == null) return null;
        // UI positions are taken as pixels as they stand, while world objects are projected
        // through the main camera.
        Vector2 p = IsUi(go) ? go.transform.position : Camera.main.WorldToScreenPoint(go.transform.position);
        // Both edges are inclusive. Anything outside the screen rectangle returns null, just like
        // a hidden object.
        return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height ? p : null;
    }

    static string Look(GameObject go)
    {
        // A world TextMesh wins over a UI Text, and a SpriteRenderer wins over a UI Image, when an
        // object carries both.
        var text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<Text>()?.text;
        var sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
        var where = ScreenPosition(go);
        // Example output: Score "0" at (x, y). An active object that is outside the screen or
        // scaled to zero prints " off screen", and an inactive one prints " hidden".
        return go.name + (text != null ? " \"" + text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : "")
            + (where is Vector2 p ? $" at ({p.x:0}, {p.y:0})" : go.activeInHierarchy ? " off screen" : " hidden");
    }

    static void Show(string name)
    {
        // With no name, only on-screen objects carrying text, a sprite, an image or particles are
        // listed. With a name, every object of exactly that name is listed, shown or not, and an
        // unknown name prints nothing.
        foreach (var go in Host.Objects.Where(o => name == null ? ScreenPosition(o) != null : o.name == name))
            if (name != null || go.GetComponent<TextMesh>() != null || go.GetComponent<Text>() != null || go.GetComponent<SpriteRenderer>() != null
                || go.GetComponent<Image>() != null || go.GetComponent<ParticleSystem>() != null)
                Console.WriteLine(Look(go));
    }
}
