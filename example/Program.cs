/*
 * Reads the player's commands from standard input until it ends, after Main registers the scene
 * builders and loads the first scene. Run splits each line into a command word and its arguments.
 * The commands click, press, release, enter, exit and hit then advance exactly one frame, wait
 * advances several, and show and menu run none. Objects are named by hierarchy path through Find,
 * and Path prints them back in that form. A failing command prints one message and the next line
 * runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;

// The example host does Unity's part for the game's scripts: it builds the scenes (Scenes.cs), runs the frames,
// and hands the player's typed commands (keys, clicks, contacts) to the scripts, a command a line.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // With no argument the game starts in MainMenu.
        Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#")) return;
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps everything after the command word, inner spaces included, for show and menu.
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                // The value is every word after the method name joined by single spaces, since
                // empty entries were dropped: 'click Panel Pick two  words' passes 'two words'.
                // With only three words the value is null.
                case "click": Click(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); Engine.Frame(); break;
                case "press": Engine.Press(Enum.Parse<KeyCode>(words[1], true)); Engine.Frame(); break;
                case "release": Engine.Release(Enum.Parse<KeyCode>(words[1], true)); Engine.Frame(); break;
                case "wait": for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
                case "enter": Engine.Trigger(Find(words[1]), Find(words[2]), true); Engine.Frame(); break;
                case "exit": Engine.Trigger(Find(words[1]), Find(words[2]), false); Engine.Frame(); break;
                case "hit": Engine.Collide(Find(words[1]), Find(words[2])); Engine.Frame(); break;
                case "show": if (rest == "") ShowTexts(); else Show(Find(rest)); break;
                case "menu": Menu(rest); break;
                default: throw new ArgumentException("no such command: " + words[0]);
            }
        }
        catch (Exception e)
        {
            // A missing word, a bad key or number, and an unknown object or command all end here;
            // exceptions inside a clicked script are logged by Click instead.
            Console.WriteLine("can't follow '" + line + "': " + e.Message);
        }
    }

    // An active object by name, or a path to a child such as Player/weapon.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // Only the first name is searched across the whole scene. Each later name must be a direct
        // child of the one before, and once a link is missing, found stays null.
        GameObject found = GameObject.Find(names[0]);
        foreach (string name in names.Skip(1))
        {
            found = found ? found.transform.FindChild(name)?.gameObject : null;
        }
        if (!found || !found.activeInHierarchy) throw new ArgumentException("no active object " + path);
        return found;
    }

    // A UI event: the public method of the object's script that has it, with the value when it takes one.
    private static void Click(GameObject target, string method, string value)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            // Scripts are tried in component order, and the first with a public instance method of
            // that name takes the event.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (m == null) continue;
            ParameterInfo[] ps = m.GetParameters();
            // Only the first parameter is filled. The text is converted with the invariant
            // culture, so 0.5 reads the same on any machine.
            object[] args = ps.Length == 0 ? null : new[] { Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                m.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // The game's own exception is counted in Engine.Errors and printed, and the click
                // still counts as handled.
                Engine.LogException(e.InnerException);
            }
            return;
        }
        throw new MissingMethodException(target.name + " has no script with " + method);
    }

    private static void Menu(string path)
    {
        // Looks through every type in the game's assembly, private static methods included, for
        // the first whose MenuItem path equals the rest of the line.
        MethodInfo item = typeof(PlayerStats).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m.GetCustomAttribute<MenuItem>()?.menuItem == path);
        if (item == null) throw new ArgumentException("no menu item " + path);
        item.Invoke(null, null);
        Console.WriteLine("selected " + Selection.activeObject.GetType().Name + " " + Selection.activeObject.name);
    }

    private static void ShowTexts()
    {
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null))
        {
            // Newlines print as \n so each text stays on one output line.
            Console.WriteLine(Path(o) + ": " + o.GetComponent<Text>().text.Replace("\n", "\\n"));
        }
    }

    private static void Show(GameObject o)
    {
        Console.WriteLine(Path(o) + " at " + o.transform.position + " scale " + o.transform.localScale + " turned " + o.transform.rotation.eulerAngles);
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer r) Console.WriteLine("  sprite " + r.sprite + ", colour " + r.color + (r.enabled ? "" : ", hidden"));
        if (o.GetComponent<Image>() is Image i) Console.WriteLine("  image " + i.sprite + ", colour " + i.color + ", fill " + i.fillAmount + (i.enabled ? "" : ", hidden"));
        if (o.GetComponent<Text>() is Text t) Console.WriteLine("  text " + t.text.Replace("\n", "\\n") + ", colour " + t.color);
        if (o.GetComponent<Button>() is Button b) Console.WriteLine("  button normal " + b.colors.normalColor + ", highlighted " + b.colors.highlightedColor + ", pressed " + b.colors.pressedColor);
        if (o.GetComponent<CanvasGroup>() is CanvasGroup g) Console.WriteLine("  alpha " + g.alpha + ", interactable " + g.interactable + ", blocksRaycasts " + g.blocksRaycasts);
        if (o.GetComponent<Animator>() is Animator a) Console.WriteLine("  animator " + string.Join(", ", a.values.Select(v => v.Key + " " + v.Value)));
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) Console.WriteLine("  velocity " + body.velocity);
    }

    private static string Path(GameObject o)
    {
        // A child weapon under Player prints as Player/weapon, the form Find accepts.
        return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
    }
}
