// The start: does the engine's part that is this game's. It loads the first scene, runs the frame loop in game time
// and takes typed commands on standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Host is the command-line front end. It sets up Engine and SteamManager from the arguments, loads
/// the first scene, and then turns each line of input into frames stepped by Engine.Step() and
/// input queued through Input.
/// </summary>
public static class Host
{
    /// <summary>
    /// The exit code is whatever Run returns, which is 0 once the loop ends.
    /// </summary>
    public static int Main(string[] args)
    {
        return Run(args, Console.In, Console.Out);
    }

    /// <summary>
    /// Run takes the reader and writer as parameters, so a caller can drive it with a StringReader
    /// and capture the printed lines.
    /// </summary>
    public static int Run(string[] args, TextReader input, TextWriter output)
    {
        // Every Engine.Print line, from the game or from this host, goes to this writer.
        Engine.Output = output;
        Engine.DataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle-game");
        SteamManager.Initialized = true;
        // Flags that take a value read the next argument and skip past it with ++i. Unknown
        // arguments are ignored. Steam counts as present unless --no-steam is given.
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--data":
                    Engine.DataDir = args[++i];
                    break;
                case "--steam-user":
                    SteamManager.UserId = ulong.Parse(args[++i]);
                    break;
                case "--steam-shared":
                    SteamManager.SharedDir = args[++i];
                    break;
                case "--no-steam":
                    SteamManager.Initialized = false;
                    break;
            }
        }
        // The data directory must exist before the first scene loads.
        Directory.CreateDirectory(Engine.DataDir);
        // The builder has to be in place before LoadFirstScene, because loading a scene calls it
        // with the scene's name.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadFirstScene("PublisherLogo");

        string line;
        // QuitRequested is checked before each read, so a scene that quits ends the loop without
        // waiting for more input.
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            // The line is split into at most two parts, the command and everything after it. For
            // example, "click Play Button" gives "click" and "Play Button".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // Commands without an argument get an empty string, which Key and double.Parse reject.
            string argument = words.Length > 1 ? words[1] : "";
            try
            {
                // Only FormatException and ArgumentException, which come from parsing the
                // argument, are reported and skipped. Any other exception ends Run.
                Execute(words[0], argument, line);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Engine.Print("[host] cannot read: " + line);
            }
        }
        // Unity writes PlayerPrefs when the program ends.
        PlayerPrefs.Save();
        return 0;
    }

    private static void Execute(string command, string argument, string line)
    {
        switch (command)
        {
            case "wait":
                // The argument is in seconds, rounded to whole frames. With a frame time of 1/60
                // s, "wait 0.5" gives 30 steps. Zero or a negative value steps nothing. A quit
                // stops the steps early.
                for (int frames = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Engine.FrameTime); frames > 0 && !Engine.QuitRequested; frames--)
                {
                    Engine.Step();
                }
                break;
            // The key is held for exactly one frame. The release is only queued, so it takes
            // effect at the next step.
            case "press":
                Input.Queue(Key(argument), true);
                Engine.Step();
                Input.Queue(Key(argument), false);
                break;
            // down and up only queue the change. It is seen at the next step, for example through
            // a later wait.
            case "down":
                Input.Queue(Key(argument), true);
                break;
            case "up":
                Input.Queue(Key(argument), false);
                break;
            case "click":
                Click(argument);
                break;
            case "show":
                Show();
                break;
            case "quit":
                Engine.QuitRequested = true;
                break;
            default:
                Engine.Print("[host] unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Matching ignores case, so "space" and "Space" are both accepted. An unknown name throws
    /// ArgumentException, which Run reports.
    /// </summary>
    private static KeyCode Key(string name)
    {
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    /// <summary>
    /// Show prints the scene name, then each TextMesh that has text, with its font name in brackets
    /// and line breaks shown as " / ".
    /// </summary>
    private static void Show()
    {
        Engine.Print("[show] " + Application.loadedLevelName);
        foreach (TextMesh text in Engine.Find<TextMesh>())
        {
            if (!string.IsNullOrEmpty(text.text))
            {
                string font = text.font == null ? "" : " [" + text.font.name + "]";
                Engine.Print("  " + text.gameObject.name + font + ": " + text.text.Replace("\n", " / "));
            }
        }
    }

    // Moves the mouse onto the named object's collider, as the camera that sees it in front shows it, and clicks.
    private static void Click(string name)
    {
        foreach (BoxCollider box in Engine.Find<BoxCollider>())
        {
            // Among objects with the same name, only enabled colliders are tried.
            if (box.gameObject.name != name || !box.enabled)
            {
                continue;
            }
            Vector3 target = box.transform.TransformPoint(box.center);
            // Cameras with the highest depth are tried first, because they draw on top.
            foreach (Camera camera in Engine.Find<Camera>().OrderByDescending(c => c.depth))
            {
                Vector3 screen = camera.WorldToScreenPoint(target);
                // A camera is skipped if the point is behind it or off the screen.
                if (!camera.enabled || screen.z <= 0f || screen.x < 0f || screen.y < 0f || screen.x > Screen.width || screen.y > Screen.height)
                {
                    continue;
                }
                // The ray from that screen point must hit this very box first, so an object
                // covered by another collider is not clicked through this camera.
                if (Physics.Raycast(camera.ScreenPointToRay(screen), out RaycastHit hit, camera.farClipPlane) && hit.collider == box)
                {
                    // The mouse moves in its own frame before the button goes down and then up,
                    // which takes three steps in all.
                    Input.MoveMouse(new Vector3(screen.x, screen.y, 0f));
                    Engine.Step();
                    Input.Queue(KeyCode.Mouse0, true);
                    Engine.Step();
                    Input.Queue(KeyCode.Mouse0, false);
                    Engine.Step();
                    return;
                }
            }
        }
        // This is reached when no enabled box of that name is directly visible to any camera.
        Engine.Print("[host] nothing to click named " + name);
    }
}
