// The start of the game: it plays Unity's part. It registers the scene builders, loads MENU, runs
// the frames and turns typed commands (standard input, one a line) into what a player does.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static int Main(string[] args)
    {
        // Seeding is optional: "--seed 7" reseeds UnityEngine.Random, so one command script
        // replays the same random sequence. A missing or non-numeric value after --seed throws
        // here, before any scene loads.
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        // Loaded before the first scene is built, so anything a scene reads from PlayerPrefs sees
        // the values earlier runs saved in the current directory.
        PlayerPrefs.UseFile(Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.json"));
        Application.quitting += () => quit = true;
        Scenes.Register();
        Engine.LoadSceneNow("MENU");
        // One frame runs before any input is read, so the menu is live when the first command
        // arrives.
        Engine.Frame();

        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Everything from the first '#' on is dropped: "tap Button2P # two players" runs as
            // "tap Button2P". A line that is blank or only a comment is skipped without an echo.
            int comment = line.IndexOf('#');
            string command = (comment >= 0 ? line.Substring(0, comment) : line).Trim();
            if (command.Length == 0) continue;
            Console.WriteLine("> " + command);
            // A failing command prints its message and the loop goes on. Because the throw comes
            // before the command's Frame call, no frame runs for it.
            try { Run(command); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        return 0;
    }

    static void Run(string command)
    {
        // The line splits into at most three pieces, so the last keeps its spaces: "type Name2P_1
        // Ann Lee" gives words[2] = "Ann Lee". A command missing its second word fails on words[1]
        // and Main reports it.
        string[] words = command.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "call":
                // The argument is the rest of the line after the target: "call X.Y 3" passes "3".
                // With no third word, null selects a parameterless method.
                Call(words[1], words.Length > 2 ? command.Substring(command.IndexOf(words[1]) + words[1].Length).Trim() : null);
                Engine.Frame();
                break;
            case "tap":
                if (!Engine.Tap(GameObject.Find(words[1]))) Console.WriteLine("nothing to touch at " + words[1]);
                Engine.Frame();
                break;
            case "type":
                GameObject field = GameObject.Find(words[1]);
                if (field == null || field.GetComponent<InputField>() == null) throw new ArgumentException("no input field " + words[1]);
                field.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                Engine.Frame();
                break;
            case "key":
                if (words[1] != "escape") throw new ArgumentException("the only key is escape");
                // No Frame call follows here, unlike call, tap and type.
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait":
                // Parsed with the invariant culture, so "0.5" reads the same under any machine
                // locale.
                Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    /// <summary>What a button, toggle or input field wired in the scene does: TYPE.METHOD on the live component.</summary>
    static void Call(string target, string argument)
    {
        // The target splits at its first dot: "MenuHandler.OnClick" gives type MenuHandler and
        // method OnClick. With no dot, IndexOf gives -1 and Substring throws.
        int dot = target.IndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        Component component = Engine.Objects.SelectMany(go => go.GetComponents<Component>())
            .FirstOrDefault(c => c.GetType().Name == typeName);
        // A class that is not a component, such as OSHookBridge, is called through its static methods.
        Type type = component != null ? component.GetType() : typeof(MenuHandler).Assembly.GetType(typeName);
        // Assembly.GetType needs a namespace-qualified name, so the fallback finds only a type
        // declared outside any namespace.
        if (type == null) throw new ArgumentException("no live " + typeName);
        // A live component admits only instance methods, and the static fallback only static ones.
        // The parameter count is 0 or 1 depending on whether an argument was given; among
        // overloads with that count, the first listed wins.
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == methodName && m.IsStatic == (component == null) && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (method == null) throw new ArgumentException("no public " + target + (argument == null ? "()" : "(argument)"));
        // The text is converted to the parameter's type: "5" for an int parameter becomes 5. A
        // value that does not convert throws and is reported.
        object[] values = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        // An exception inside the called method reaches Main wrapped in TargetInvocationException,
        // so the printed message is the wrapper's.
        method.Invoke(component, values);
    }

    /// <summary>Every active object as an indented tree, with what the screen shows of it.</summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder("scene " + Engine.sceneName + "\n");
        foreach (GameObject root in Engine.Objects.Where(go => go.transform.parent == null))
            Show(root, 0, screen);
        return screen.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder screen)
    {
        // activeSelf is checked per object, so an inactive object hides its whole subtree, even
        // active children.
        if (!go.activeSelf) return;
        screen.Append(' ', depth * 2).Append(go.name);
        foreach (Component c in go.GetComponents<Component>())
        {
            Behaviour behaviour = c as Behaviour;
            // Disabled behaviours add nothing, but a Button still reaches the chain so "(can't
            // press)" shows. Each component adds at most one note, from the first branch that
            // matches.
            if (behaviour != null && !behaviour.enabled && !(c is Button)) continue;
            if (c is Text text) screen.Append(" \"").Append(text.text).Append('"');
            else if (c is InputField field) screen.Append(" [").Append(field.text).Append(']');
            else if (c is Image image && image.sprite != null) screen.Append(" sprite=").Append(image.sprite.name);
            else if (c is SpriteRenderer sprite)
            {
                if (sprite.sprite != null) screen.Append(" sprite=").Append(sprite.sprite.name);
                if (sprite.color.ToString() != "white") screen.Append(" colour=").Append(sprite.color);
            }
            else if (c is Button button && !button.interactable) screen.Append(" (can't press)");
            else if (c is Outline) screen.Append(" (outlined)");
            else if (c is AudioSource audio && audio.mute) screen.Append(" (muted)");
            else if (c is Animation animation && animation.playCount > 0 && go.GetComponent<Player>() == null) screen.Append(" (popped in)");
            else if (c is Player chip)
                screen.Append(" square=").Append(chip.GetPositionIndex()).Append(" scale=").Append(chip.transform.localScale.x.ToString(CultureInfo.InvariantCulture))
                    .Append(chip.isRotating ? " (spinning)" : "").Append(chip.isOnFinalPos ? " (finished)" : "");
            else if (c is GameBoardManager)
                screen.Append(" turn=seat ").Append(Private(c, "currentPlayerTurnIndex")).Append(" dice=").Append(Private(c, "currentDiceFace"));
        }
        // Chips already print their scale above. Other objects show x scale to at most two
        // decimals: 1.234 gives "1.23", 0.5 gives "0.5".
        if (go.GetComponent<Player>() == null && go.transform.localScale != Vector3.one) screen.Append(" scale=").Append(go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture));
        if (go.transform.localRotation.eulerAngles.z != 0f) screen.Append(" turned=").Append(go.transform.localRotation.eulerAngles.z);
        if (go.tag != "Untagged") screen.Append(" #").Append(go.tag);
        screen.Append('\n');
        // Children follow in transform order, each level indented two more spaces.
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1, screen);
    }

    /// <summary>What Unity's inspector shows of a private field.</summary>
    static object Private(Component c, string field)
    {
        // A name that matches no field makes GetField return null and GetValue throw, which
        // reaches Main as a command error.
        return c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(c);
    }
}
