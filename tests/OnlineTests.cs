using System.IO;
using Xunit;

public class OnlineTests
{
    private const string ToOnlinePopup = "wait 20\npress Space\nwait 8\npress DownArrow\nwait 0.5\npress DownArrow\nwait 0.5\npress Return\nwait 3\n";

    private static GameRun Player()
    {
        var run = new GameRun();
        File.WriteAllText(run.PrefsFile, "language\t1\ndifficulty\t2\ngalleryCompleted\t1\n");
        return run;
    }

    [Fact]
    public void QuickGameCreatesALobbyTheSecondPlayerJoinsAndBothLoadTheHostsStage()
    {
        string shared = Directory.CreateTempSubdirectory("steam-shared").FullName;
        string[] outputs = GameRun.Together(shared,
            (Player(), ToOnlinePopup + "press Return\nwait 2\nshow\nwait 20\n", new[] { "--steam-user", "1001" }),
            (Player(), ToOnlinePopup + "wait 3\npress Return\nwait 2\nshow\nwait 17\n", new[] { "--steam-user", "1002" }));
        string stage = GameRun.Scenes(outputs[0]).Split(' ')[^1];
        Assert.StartsWith("Stage", stage);
        Assert.EndsWith(stage, GameRun.Scenes(outputs[1]));
    }

    [Fact]
    public void InvitedFriendAcceptsAndBothLoadTheSameStage()
    {
        string shared = Directory.CreateTempSubdirectory("steam-shared").FullName;
        string[] outputs = GameRun.Together(shared,
            (Player(), ToOnlinePopup + "press DownArrow\nwait 0.5\npress Return\nwait 25\n", new[] { "--steam-user", "1001" }),
            (Player(), ToOnlinePopup + "wait 5\npress DownArrow\nwait 0.5\npress DownArrow\nwait 0.5\nshow\npress Return\nwait 18\n", new[] { "--steam-user", "1002" }));
        Assert.Contains("[steam] invite ", outputs[0]);
        Assert.Contains("OnlineSpeedraceAcceptInvite [TinBird]: Accept invite", outputs[1]);
        string stage = GameRun.Scenes(outputs[0]).Split(' ')[^1];
        Assert.StartsWith("Stage", stage);
        Assert.EndsWith(stage, GameRun.Scenes(outputs[1]));
    }

    [Fact]
    public void WithoutSteamTheLobbyCannotConnect()
    {
        Assert.Contains("OnlineStatus [TinBird]: Unable to connect", Player().Start(ToOnlinePopup + "press Return\nwait 3\nshow\n", "--no-steam"));
    }
}
