/*
 * Takes a player whose prefs hold only language 1 from Cover through Story1 and the difficulty
 * choice. It checks the scene order and the galleryCompleted and difficulty values saved. Story1
 * is left with Escape, a Skip click or by waiting it out. Difficulty is chosen by keys or clicks,
 * or passed over when one is stored.
 */
using System.Globalization;
using System.IO;
using Xunit;

public class StoryAndDifficultyTests
{
    // A player who chose English and has seen nothing yet: the start leads through Cover to Story1.
    private const string ToStory1 = "wait 20\npress Space\nwait 3\n";

    private static GameRun NewPlayer(string prefs = "")
    {
        var run = new GameRun();
        File.WriteAllText(run.PrefsFile, "language\t1\n" + prefs);
        return run;
    }

    [Fact]
    public void Story1SkippedWithEscapeThenDifficultyChosenByKeys()
    {
        var run = NewPlayer();
        // Escape during Story1 still records galleryCompleted 1, and one RightArrow followed by
        // Return saves difficulty 3.
        string output = run.Start(ToStory1 + "wait 8\npress Escape\nwait 8\npress RightArrow\nwait 1\npress Return\nwait 5\n");
        Assert.EndsWith("Cover Story1 DifficultySetting Menu", GameRun.Scenes(output));
        Assert.Contains("galleryCompleted\t1", run.Prefs);
        Assert.Contains("difficulty\t3", run.Prefs);
    }

    [Fact]
    public void Story1PlaysToItsEndAndSkipsDifficultyWhenOneIsStored()
    {
        var run = NewPlayer("difficulty\t2\n");
        Assert.EndsWith("Cover Story1 Menu", GameRun.Scenes(run.Start(ToStory1 + "wait 60\n")));
        Assert.Contains("galleryCompleted\t1", run.Prefs);

        // The same on a machine whose numbers are written with a decimal comma: the story's times still read as written.
        var before = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            Assert.EndsWith("Cover Story1 Menu", GameRun.Scenes(NewPlayer("difficulty\t2\n").Start(ToStory1 + "wait 60\n")));
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    [Fact]
    public void Story1SkippedAndDifficultyChosenByClicks()
    {
        var run = NewPlayer();
        // Clicking Skip ends Story1 and clicking EasyCircle saves difficulty 1, so no key is
        // pressed after the opening.
        string output = run.Start(ToStory1 + "wait 8\nclick Skip\nwait 8\nclick EasyCircle\nwait 5\n");
        Assert.EndsWith("Story1 DifficultySetting Menu", GameRun.Scenes(output));
        Assert.Contains("difficulty\t1", run.Prefs);
    }
}
