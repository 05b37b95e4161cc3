/*
 * Drives the scene from typed lines in place of the engine's input and screen. The constructor
 * maps each command word to the call that the matching button would make, then runs half a second
 * of frames. Command splits a line, runs its action, runs another half second through
 * Host.RunFrame and returns the printed tree. Frames paces those frames in real time at 60 a
 * second. Drag stores a mid-drag screen in held, and Command puts it ahead of the screen it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: runs the scene's frames, turns each typed line into the click that the
/// scene's button makes, and prints what the screen shows.
/// </summary>
public class Game
{
    public readonly Scene Scene = new Scene();
    readonly Dictionary<string, Action<string[]>> commands;
    /// <summary>
    /// Mid-drag screen text that Drag leaves for the current command; Command empties it before
    /// running an action and prints it ahead of the final screen.
    /// </summary>
    string held;

    public Game()
    {
        var s = Scene;
        // Each action receives the split words with the command itself at index 0, so a[1] is the
        // first argument; a missing argument throws IndexOutOfRangeException, which Command turns
        // into help. For "pick 3 C" the action finds question 3 and option index 2, and a letter
        // outside A to D gives -1, which Pick rejects. Drag moves 60 units for up and -60 for
        // down, and holds 1.2 seconds with long or 0.1 seconds without.
        commands = new Dictionary<string, Action<string[]>>
        {
            ["start"] = a => s.StartTRP.StartButton(),
            ["refresh"] = a => s.StartTRP.RefreshButton(),
            ["yes"] = a => s.BoolWindow.OnButton(s.ListProblem),
            ["close"] = a => s.TopBlackBg.CloseWin(),
            ["ok"] = a => s.StartTRP.TrueButton(),
            ["pick"] = a => Pick(Question(a), "ABCD".IndexOf(a[2], StringComparison.Ordinal)),
            ["mark"] = a => Question(a).problemButton.GetComponent<ProblemButton>().OnClick(),
            ["drag"] = a => Drag(Question(a), a[2] == "up" ? 60f : -60f, a.Length > 3 && a[3] == "long" ? 1.2f : 0.1f),
            ["settings"] = a => s.StartTRP.OpenSettingWin(s.SettingLvIndex),
            ["lv-"] = a => s.Setting.RemLvIndex(),
            ["lv+"] = a => s.Setting.AddLvIndex(),
            ["music"] = a => s.Setting.AudioButton(),
            ["credits"] = a => s.Setting.RymerButton(),
            ["text"] = a => s.Setting.GetProblemButton(),
            ["love"] = a => s.Setting.LoveButton(),
            ["email"] = a => s.Setting.EmailButton(),
            ["money"] = a => s.Setting.MoneyButton(),
            ["debug"] = a => s.Setting.DebugButton(),
            ["works"] = a => s.Setting.WorkButton(),
            ["quit"] = a => s.Setting.OtherButton(),
            ["chat"] = a => s.Chat.OpenChatWin(),
            ["chat-close"] = a => s.Chat.CloseChatWin(),
            ["admin"] = a => s.StartTRP.OpenAdministratorWin(s.AdministratorLv),
            ["admin-lv-"] = a => s.Administrator.RemLv(),
            ["admin-lv+"] = a => s.Administrator.AddLv(),
            ["admin-clean"] = a => s.Administrator.CleanConfig(),
            ["admin-answers"] = a => s.Administrator.LookAnswer(s.AnswersLabel),
            ["admin-text"] = a => s.Administrator.TextProblem(),
            ["wait"] = a => Frames(float.Parse(a[1], CultureInfo.InvariantCulture)),
            ["name"] = a => s.NameText.text = a.Length > 1 ? a[1] : string.Empty,
            ["post"] = a => s.Post.UpdateScore(),
            ["post-close"] = a => s.Post.ClosePostWin(),
            ["top"] = a => s.Post.UpdateTop(),
            ["tishi-ok"] = a => s.Tishi.StartOkButton(),
        };
        // These thirty frames before the first screen let each active script run Start and its
        // first Updates.
        Frames(0.5f);
    }

    /// <summary>
    /// Becomes true once a script has asked the host to quit; Program then stops reading lines.
    /// </summary>
    public bool Quit
    {
        get { return Host.QuitRequested; }
    }

    public static string Help
    {
        get
        {
            return "commands: start, refresh, yes, close, ok, pick N A|B|C|D, mark N, drag N up|down [long],\n"
                + "  settings, lv-, lv+, music, credits, text, love, email, money, debug, works, quit,\n"
                + "  chat, chat-close, admin, admin-lv-, admin-lv+, admin-clean, admin-answers, admin-text, wait S,\n"
                + "  name TEXT, post, post-close, top, tishi-ok\n";
        }
    }

    /// <summary>
    /// Runs one typed line, then half a second of frames, and returns the screen.
    /// </summary>
    public string Command(string line)
    {
        // The name command keeps everything after its first space as one argument, so "name big
        // cat" gives ["name", "big cat"]; every other line is split on runs of spaces.
        var words = line.Trim().Split(' ', 2);
        var args = words[0] == "name" ? words : line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line splits to no words; both it and an unknown word get the help text, and no
        // frames run.
        if (args.Length == 0 || !commands.TryGetValue(args[0], out var command))
        {
            return Help;
        }
        // Cleared first, so only a drag made by this line shows a held screen.
        held = string.Empty;
        try
        {
            command(args);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // These exceptions come from the typed arguments (a bad number, a missing word, no
            // such question or option), so the message and help go back, no frames run and no
            // screen is printed.
            return e.Message + "\n" + Help;
        }
        catch (Exception e)
        {
            // As in the engine, a click whose script fails is logged and the game goes on.
            UnityEngine.Debug.Log(e);
        }
        // Thirty more frames let the click's coroutines, Invokes and Updates play out before the
        // screen is printed.
        Frames(0.5f);
        return held + Screen();
    }

    /// <summary>
    /// Runs frames at 60 a second, in real time, as the engine would.
    /// </summary>
    public void Frames(float seconds)
    {
        var clock = Stopwatch.StartNew();
        // Runs Round(seconds * 60) frames, so 0.5 gives 30, 0.1 gives 6 and 1.2 gives 72; each
        // frame advances game time by exactly 1/60, however long it really took.
        for (int i = 1; i <= Math.Round(seconds * 60f); i++)
        {
            Host.RunFrame(Scene.Canvas, 1f / 60f);
            // Frame i should end i/60 seconds after the start, e.g. 500 ms for frame 30 (integer
            // division makes frame 1 target 16 ms); a frame that is already late sleeps not at
            // all, so later frames catch up.
            var wait = i * 1000 / 60 - (int)clock.ElapsedMilliseconds;
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
        }
    }

    /// <summary>
    /// Every active object in tree order, indented, that holds a Text, a Toggle or an Image.
    /// </summary>
    public string Screen()
    {
        var screen = new StringBuilder("----\n");
        Print(Scene.Canvas, 0, screen);
        return screen.ToString();
    }

    /// <summary>
    /// Prints depth-first, with a node's line before its children and two spaces of indent per
    /// level: its toggle box, then its image as &lt;name colour&gt;, then its text. A node with
    /// none of these prints no line, but its children are still visited.
    /// </summary>
    static void Print(GameObject node, int depth, StringBuilder screen)
    {
        var shown = new List<string>();
        var toggle = node.GetComponent<Toggle>();
        if (toggle != null)
        {
            shown.Add(toggle.isOn ? "[x]" : "[ ]");
        }
        var image = node.GetComponent<Image>();
        if (image != null)
        {
            shown.Add("<" + node.name + " " + ColorName(image.color) + ">");
        }
        var text = node.GetComponent<Text>();
        if (text != null)
        {
            // Black text, the usual case, shows bare; any other colour is named after it in
            // brackets, e.g. "Score (red)".
            shown.Add(text.text + (text.color.Equals(Color.black) ? string.Empty : " (" + ColorName(text.color) + ")"));
        }
        var indent = new string(' ', depth * 2);
        if (shown.Count > 0)
        {
            // Indenting after each newline keeps every line of a multi-line text under its node.
            screen.Append(indent).Append(string.Join(" ", shown).Replace("\n", "\n" + indent)).Append('\n');
        }
        for (int i = 0; i < node.transform.childCount; i++)
        {
            var child = node.transform.GetChild(i).gameObject;
            // An inactive child is skipped with its whole subtree, so every node reached has only
            // active ancestors and activeSelf alone is enough.
            if (child.activeSelf)
            {
                Print(child, depth + 1, screen);
            }
        }
    }

    /// <summary>
    /// Colours are matched exactly; any other, such as TopBlackBg's half-transparent black, is
    /// printed with Color.ToString().
    /// </summary>
    static string ColorName(Color color)
    {
        if (color.Equals(Color.red)) return "red";
        if (color.Equals(Color.white)) return "white";
        if (color.Equals(Color.black)) return "black";
        if (color.Equals(new Color(0.5f, 0.5f, 0.5f, 1f))) return "grey";
        if (color.Equals(new Color(0f, 1f, 0f, 1f))) return "green";
        if (color.Equals(new Color(0f, 0f, 1f, 1f))) return "blue";
        return color.ToString();
    }

    /// <summary>
    /// Question N: the one whose text starts with N, wherever it has been dragged.
    /// </summary>
    ProblemManager Question(string[] args)
    {
        // N is matched against each entry's Index, not its place in the list; a non-number throws
        // FormatException, which Command reports with the help.
        var index = int.Parse(args[1], CultureInfo.InvariantCulture);
        var problem = Scene.StartTRP.listProblem.Find(p => p.Index == index);
        if (problem == null)
        {
            throw new ArgumentException("no question " + index);
        }
        return problem.GameObject.GetComponent<ProblemManager>();
    }

    /// <summary>
    /// Turns every toggle off except the chosen one, so "pick 3 B" (option 1) leaves only B on;
    /// each toggle sits on the option node that is the parent of its label in ArrAnswerText.
    /// </summary>
    static void Pick(ProblemManager question, int option)
    {
        if (option < 0)
        {
            throw new ArgumentException("no option");
        }
        for (int i = 0; i < 4; i++)
        {
            question.ArrAnswerText[i].transform.parent.GetComponent<Toggle>().isOn = i == option;
        }
    }

    /// <summary>
    /// Presses the question's handle, holds it, shows the screen while held, and lets go 60 units
    /// up or down.
    /// </summary>
    void Drag(ProblemManager question, float distance, float hold)
    {
        // Takes the first SetDownButtonManager among the question's active nodes in tree order;
        // each question template has one, on its Handle.
        var handle = question.GetComponentsInChildren<SetDownButtonManager>()[0];
        // The press is at the origin and the release at (0, distance), so the pointer moves 60
        // units straight up or down.
        handle.OnBeginDrag(new PointerEventData { position = new Vector2(0f, 0f) });
        // Runs 0.1 or 1.2 seconds of frames between press and release.
        Frames(hold);
        // Taken before release, so this screen shows the held state and the screen Command adds
        // shows the result.
        held = "held:\n" + Screen() + "released:\n";
        handle.OnEndDrag(new PointerEventData { position = new Vector2(0f, distance) });
    }
}
