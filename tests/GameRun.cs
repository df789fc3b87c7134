using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

// Runs the program in-process, as a person would: the start command's arguments and typed commands.
// Each start gets its own copy of the game and the stand-ins, so no state carries over but the data folder.
public sealed class GameRun
{
    public string Data { get; } = Directory.CreateTempSubdirectory("game-test").FullName;

    // A line "#NAME" puts the game's component NAME on a new object at that point, as a developer attaches a test component.
    public string Start(string commands, params string[] args)
    {
        var all = new List<string> { "--data", Data };
        all.AddRange(args);
        var output = new StringWriter();
        var host = new Loader().LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll")).GetType("Host");
        host.GetMethod("Run").Invoke(null, new object[] { all.ToArray(), new Typed(commands, host.Assembly), output });
        return output.ToString();
    }

    // The scenes an output loaded, in order.
    public static string Scenes(string output)
    {
        var scenes = new List<string>();
        foreach (string line in output.Split('\n'))
        {
            if (line.StartsWith("[scene] "))
            {
                scenes.Add(line.Substring(8).Trim());
            }
        }
        return string.Join(" ", scenes);
    }

    public string Prefs
    {
        get { return File.Exists(PrefsFile) ? File.ReadAllText(PrefsFile) : ""; }
    }

    public string PrefsFile
    {
        get { return Path.Combine(Data, "PlayerPrefs.txt"); }
    }

    // The Steam stand-in's copy of the cloud save file.
    public string CloudFile
    {
        get
        {
            var manager = new Loader().LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll")).GetType("CloudSaveManager");
            string name = (string)manager.GetField("SAVE_FILE_NAME", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
            return Path.Combine(Data, "SteamRemoteStorage", name);
        }
    }

    private sealed class Typed : StringReader
    {
        private readonly Assembly game;

        public Typed(string commands, Assembly game) : base(commands)
        {
            this.game = game;
        }

        public override string ReadLine()
        {
            string line = base.ReadLine();
            if (line != null && line.StartsWith("#"))
            {
                Type component = game.GetType(line.Substring(1));
                Type gameObject = component.BaseType.Assembly.GetType("UnityEngine.GameObject");
                gameObject.GetMethod("AddComponent", new[] { typeof(Type) }).Invoke(Activator.CreateInstance(gameObject, line.Substring(1)), new object[] { component });
                return "";
            }
            return line;
        }
    }

    private sealed class Loader : AssemblyLoadContext
    {
        public Loader() : base(isCollectible: true)
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return (name.Name == "Game" || name.Name == "Stubs") ? LoadFromAssemblyPath(path) : null;
        }
    }
}
