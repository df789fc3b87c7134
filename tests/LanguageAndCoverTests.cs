/*
 * Checks the first-run language screen and the cover that follows it. Each test drives a fresh
 * GameRun with typed presses, clicks and waits, then reads back three things: the scene names in
 * the output, the PlayerPrefs file in the run's data folder, and the lines that "show" prints.
 * Prefs or cloud files written before Start act as an earlier session's save.
 */
using Xunit;

public class LanguageAndCoverTests
{
    [Fact]
    public void LanguageChosenByKeysIsStoredAndCoverShowsIt()
    {
        var run = new GameRun();
        string output = run.Start("wait 20\npress DownArrow\npress RightArrow\npress Return\nwait 4\nshow\n");
        Assert.EndsWith("LanguageSetting Cover", GameRun.Scenes(output));
        Assert.Contains("language\t6", run.Prefs);
        Assert.Contains("ToContinue [TinBird]: Pulsa", output);
        // A second Start on the same data folder already has the language saved, so it skips the
        // language screen and goes from the logos straight to the cover.
        Assert.Equal("PublisherLogo DeveloperLogo Cover", GameRun.Scenes(run.Start("wait 20\n")));
    }

    [Fact]
    public void LanguageChosenByClickUsesItsScriptFont()
    {
        var run = new GameRun();
        string output = run.Start("wait 20\nclick Russian\nwait 4\nshow\n");
        Assert.Contains("language\t8", run.Prefs);
        Assert.Contains("ToContinue [PTSans]: ", output);
    }

    [Fact]
    public void CoverContinuesToStory1OnAFreshSaveElseToMenu()
    {
        var run = new GameRun();
        // With no galleryCompleted key the save counts as fresh, so leaving the cover plays the
        // opening story. Once the key is set, the cover leads to the menu instead; Space and
        // Mouse0 both leave it.
        System.IO.File.WriteAllText(run.PrefsFile, "language\t1\n");
        Assert.EndsWith("Cover Story1", GameRun.Scenes(run.Start("wait 20\npress Space\nwait 2\n")));
        System.IO.File.WriteAllText(run.PrefsFile, "language\t1\ngalleryCompleted\t1\n");
        Assert.EndsWith("Cover Menu", GameRun.Scenes(run.Start("wait 20\npress Mouse0\nwait 2\n")));
    }

    [Fact]
    public void ReturningPlayersCloudSaveIsAppliedAtTheCover()
    {
        var run = new GameRun();
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(run.CloudFile));
        // The cloud file exists before the run and no local prefs do, so the best score, the
        // achievement and the open Stage4 can only come from it.
        System.IO.File.WriteAllText(run.CloudFile, "{\"language\":1,\"difficulty\":2,\"galleryCompleted\":2,\"stageCompleted\":3,"
            + "\"stageScore2\":2500,\"stageDifficultyCompleted2\":2,\"isAchievementCompleted1\":1}");
        string output = run.Start("wait 20\npress Space\nwait 8\npress Return\nwait 4\npress RightArrow\nwait 1\npress RightArrow\nwait 1\nshow\n"
            + "press RightArrow\nwait 1\npress Return\nwait 12\n");
        Assert.Contains("[steam] SetAchievement ooh_shiny", output);
        Assert.Contains("StageInfo [TinBird]: Best score: 2500 - Normal", output);
        Assert.EndsWith("Cover Menu Stage4", GameRun.Scenes(output));
    }
}
