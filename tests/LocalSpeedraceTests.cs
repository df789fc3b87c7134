/*
 * Plays the two-player Local Speedrace from a save that skips the opening story. The tests hold
 * movement keys for set times, then check who the victory screen names, the saved round count and
 * the achievement reported to Steam.
 */
using System.IO;
using Xunit;

public class LocalSpeedraceTests
{
    // From the menu's title through the Local Speedrace popup's Start, until both heroes stand at their start.
    private static string Race(GameRun run, string commands)
    {
        File.WriteAllText(run.PrefsFile, "language\t1\ndifficulty\t2\ngalleryCompleted\t1\n");
        return run.Start("wait 20\npress Space\nwait 8\npress DownArrow\nwait 1\npress Return\nwait 3\npress Return\nwait 14\n" + commands);
    }

    [Fact]
    public void Player1WalksToTheSeedlingWhilePlayer2StaysAndWins()
    {
        var run = new GameRun();
        string output = Race(run, "down W\nwait 5\nup W\nwait 25\nshow\n");
        // The race scene's number is not fixed, so the pattern accepts any of LocalSpeedrace1 to
        // LocalSpeedrace20 after the menu.
        Assert.Matches("Menu LocalSpeedrace([1-9]|1[0-9]|20)$", GameRun.Scenes(output));
        Assert.Contains("VictoryStageName [TinBird]: Player 1", output);
        Assert.Contains("localSpeedraceRound\t1", run.Prefs);
        Assert.Contains("[steam] SetAchievement blue_and_red", output);
    }

    [Fact]
    public void BothMoveAtOnceThePlayerFirstThereWinsAndNextLoadsAnotherRace()
    {
        string output = Race(new GameRun(), "down W\ndown I\nwait 1.5\nup W\nwait 4\nup I\nwait 20\nshow\nclick NextStage\nwait 10\n");
        Assert.Contains("VictoryStageName [TinBird]: Player 2", output);
        // Clicking NextStage must load a second race scene after the first, whatever numbers the
        // two have.
        Assert.Matches("Menu LocalSpeedrace[0-9]+ LocalSpeedrace[0-9]+$", GameRun.Scenes(output));
    }
}
