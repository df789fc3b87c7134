/*
 * Drives scripted game runs through the menu to the online popup and checks online play: invites,
 * the lobby without Steam, races between two players who share one temporary directory as user ids
 * 1001 and 1002, packets left on disk, and saved preferences. Each run is a fresh GameRun whose
 * preferences file Player seeds, and each script is a string of newline-separated commands such as
 * wait, press, down, up, click and show. Outputs come back in the order the players were passed.
 */
using System.IO;
using System.Linq;
using Xunit;

public class OnlineTests
{
    /// <summary>
    /// Common prefix of every online script: a 20 second wait, Space, two DownArrow presses, then
    /// Return. The waits between steps are what keep two players' scripts in step.
    /// </summary>
    private const string ToOnlinePopup = "wait 20\npress Space\nwait 8\npress DownArrow\nwait 0.5\npress DownArrow\nwait 0.5\npress Return\nwait 3\n";

    private static GameRun Player()
    {
        var run = new GameRun();
        // Seeds preferences before the run starts, one tab-separated key and value per line, so
        // each run begins from the same saved state.
        File.WriteAllText(run.PrefsFile, "language\t1\ndifficulty\t2\ngalleryCompleted\t1\n");
        return run;
    }

    [Fact]
    public void InvitedFriendAcceptsAndBothLoadTheSameStage()
    {
        string shared = Directory.CreateTempSubdirectory("steam-shared").FullName;
        // After the common prefix the first player presses one DownArrow. The second waits 5
        // seconds and then presses two, so it acts after the first's invite.
        string[] outputs = GameRun.Together(shared,
            (Player(), ToOnlinePopup + "press DownArrow\nwait 0.5\npress Return\nwait 25\n", new[] { "--steam-user", "1001" }),
            (Player(), ToOnlinePopup + "wait 5\npress DownArrow\nwait 0.5\npress DownArrow\nwait 0.5\nshow\npress Return\nwait 18\n", new[] { "--steam-user", "1002" }));
        Assert.Contains("[steam] invite ", outputs[0]);
        Assert.Contains("OnlineSpeedraceAcceptInvite [TinBird]: Accept invite", outputs[1]);
        // Takes the last space-separated scene name from the first player's list. The second's
        // list must end with that same stage.
        string stage = GameRun.Scenes(outputs[0]).Split(' ')[^1];
        Assert.StartsWith("Stage", stage);
        Assert.EndsWith(stage, GameRun.Scenes(outputs[1]));
    }

    [Fact]
    public void WithoutSteamTheLobbyCannotConnect()
    {
        // Run with --no-steam and no user id, pressing Return on the popup must show this status
        // text.
        Assert.Contains("OnlineStatus [TinBird]: Unable to connect", Player().Start(ToOnlinePopup + "press Return\nwait 3\nshow\n", "--no-steam"));
    }

    // Both at the menu's online popup: the first makes a quick game, the second joins it; both race some ten
    // seconds after the first pressed.
    private static string[] Race(GameRun first, string firstCommands, GameRun second, string secondCommands, string shared = null)
    {
        // A null shared directory gets a fresh one, so separate races never see each other's
        // files. Passing one in lets the caller inspect it afterward.
        return GameRun.Together(shared ?? Directory.CreateTempSubdirectory("steam-shared").FullName,
            (first, ToOnlinePopup + "press Return\nwait 10\n" + firstCommands, new[] { "--steam-user", "1001" }),
            (second, ToOnlinePopup + "wait 3\npress Return\nwait 7\n" + secondCommands, new[] { "--steam-user", "1002" }));
    }

    [Fact]
    public void BothFinishTheLowerTimeWinsBothCountTheRoundAndNextNeedsBoth()
    {
        GameRun first = Player(), second = Player();
        // The second holds UpArrow 2 seconds later and waits 28 seconds instead of 30, so both
        // reach show at about the same time. It clicks NextStage about 5 seconds after the first,
        // and both scene lists must then end with two stages.
        var outputs = Race(first, "down UpArrow\nwait 5\nup UpArrow\nwait 30\nshow\nclick NextStage\nwait 15\n",
            second, "wait 2\ndown UpArrow\nwait 5\nup UpArrow\nwait 28\nshow\nwait 5\nclick NextStage\nwait 12\n");
        Assert.Contains("VictoryStageName [TinBird]: You win", outputs[0]);
        Assert.Contains("VictoryStageName [TinBird]: You lose", outputs[1]);
        Assert.Matches("Menu Stage[0-9]+ Stage[0-9]+$", GameRun.Scenes(outputs[0]));
        Assert.Equal(GameRun.Scenes(outputs[0]), GameRun.Scenes(outputs[1]));
        Assert.Contains("onlineSpeedraceWin\t1", first.Prefs);
        Assert.Contains("onlineSpeedraceRound\t1", second.Prefs);
        Assert.Contains("onlineSpeedraceWin\t0", second.Prefs);
    }

    [Fact]
    public void PositionPacketsCarryTheRunnersDirection()
    {
        // The second leaves while the first runs; the first's packets stay in the second's inbox.
        string shared = Directory.CreateTempSubdirectory("steam-shared").FullName;
        Race(Player(), "down UpArrow\nwait 8\nup UpArrow\n", Player(), "wait 4\n", shared);
        // Files in the second player's p2p folder are packets left for it. A first byte of 1
        // selects position packets, and each of them must have a nonzero second byte.
        var positions = Directory.GetFiles(Path.Combine(shared, "p2p", "1002"), "*.bin").Select(File.ReadAllBytes).Where(data => data[0] == 1).ToList();
        Assert.NotEmpty(positions);
        Assert.All(positions, data => Assert.NotEqual(0, data[1]));
    }

    [Fact]
    public void AFallSendsADeadSignalAndExitSendsQuit()
    {
        // The second player idles for 48 seconds, covering the first's run, result screen and exit
        // to the menu, then shows the opponent status.
        var outputs = Race(Player(), "down UpArrow\nwait 5\nup UpArrow\nwait 30\nshow\nclick ExitToMenu\nwait 5\n", Player(), "wait 48\nshow\n");
        Assert.Contains("OnlineOpponentStatus [TinBird]: Shattered", outputs[0]);
        Assert.Contains("OnlineOpponentStatus [TinBird]: Disconnected", outputs[1]);
    }
}
