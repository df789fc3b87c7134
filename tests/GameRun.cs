using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;

// Runs the program in-process, as a person would: the start command's arguments and typed commands.
// Each start gets its own copy of the game and the stand-ins, so no state carries over but the data folder.
public sealed class GameRun
{
    public string Data { get; } = Directory.CreateTempSubdirectory("game-test").FullName;

    // A line "#NAME" puts the game's component NAME on a new object at that point, as a developer attaches a test component.
    public string Start(string commands, params string[] args)
    {
        return Start(new Typed(commands), args);
    }

    private string Start(TextReader commands, string[] args)
    {
        var all = new List<string> { "--data", Data };
        all.AddRange(args);
        var output = new StringWriter();
        var host = new Loader().LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll")).GetType("Host");
        if (commands is Typed typed)
        {
            typed.Game = host.Assembly;
        }
        host.GetMethod("Run").Invoke(null, new object[] { all.ToArray(), commands, output });
        // The engine reports a script's exception and goes on, as Unity does; no job here may raise one.
        Xunit.Assert.DoesNotContain("[exception]", output.ToString());
        return output.ToString();
    }

    // Two players on this machine at once, as two programs sharing one Steam folder: their typed commands
    // go in step, a quarter second of game time at a time, so neither runs ahead of the other.
    public static string[] Together(string shared, params (GameRun run, string commands, string[] args)[] players)
    {
        var barrier = new Barrier(players.Length);
        var outputs = new string[players.Length];
        var threads = new List<Thread>();
        for (int i = 0; i < players.Length; i++)
        {
            int player = i;
            var args = new List<string>(players[i].args) { "--steam-shared", shared };
            var commands = new InStep(players[player].commands, barrier);
            threads.Add(new Thread(() =>
            {
                outputs[player] = players[player].run.Start(commands, args.ToArray());
                commands.Leave();
            }));
            threads[i].Start();
        }
        threads.ForEach(t => t.Join());
        return outputs;
    }

    private sealed class InStep : TextReader
    {
        private readonly Queue<string> lines = new Queue<string>();
        private readonly Barrier barrier;

        public InStep(string commands, Barrier barrier)
        {
            this.barrier = barrier;
            foreach (string line in commands.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("wait "))
                {
                    for (double left = double.Parse(line.Substring(5)); left > 0; left -= 0.25)
                    {
                        lines.Enqueue("wait " + Math.Min(left, 0.25));
                    }
                }
                else
                {
                    lines.Enqueue(line);
                }
            }
        }

        private bool left;

        public override string ReadLine()
        {
            if (lines.Count == 0)
            {
                Leave();
                return null;
            }
            barrier.SignalAndWait();
            return lines.Dequeue();
        }

        public void Leave()
        {
            if (!left)
            {
                left = true;
                barrier.RemoveParticipant();
            }
        }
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
        public Assembly Game;

        public Typed(string commands) : base(commands)
        {
        }

        public override string ReadLine()
        {
            string line = base.ReadLine();
            if (line != null && line.StartsWith("#"))
            {
                Type component = Game.GetType(line.Substring(1));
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
