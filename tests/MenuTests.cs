/*
 * Walks the main menu's screens, each test starting from the menu's title with a chosen language
 * and difficulty and the opening story marked as seen. Results are read from the scene names
 * loaded, the lines "show" prints, the PlayerPrefs file and, for options, the cloud save file.
 * Waits after presses give each transition time to finish before the next key.
 */
using System.IO;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The keys that lead from the menu's title into Options; three tests use this as their prefix.
    /// </summary>
    private const string ToOptions = "press RightArrow\npress DownArrow\nwait 1\npress Return\nwait 4\n";

    // A player who has chosen a language and a difficulty and seen the opening story, at the menu's title.
    private static string AtMenu(GameRun run, string commands, string prefs = "")
    {
        // The extra prefs go after the defaults. PlayerPrefs keeps the last line read for a key,
        // so a later line overrides a default with the same name.
        File.WriteAllText(run.PrefsFile, "language\t1\ndifficulty\t2\ngalleryCompleted\t1\n" + prefs);
        return run.Start("wait 20\npress Space\nwait 8\n" + commands);
    }

    [Fact]
    public void TitleEntryAndBackThenEscapeAndYesQuit()
    {
        string output = AtMenu(new GameRun(), "press RightArrow\nwait 1\npress Return\nwait 4\nshow\npress Escape\nwait 4\npress Escape\nwait 2\nclick Yes\nwait 2\n");
        Assert.Contains("HelpLogo [TinBird]: Help", output);
        // The quit must be the very last output, so nothing may print after Yes is clicked.
        Assert.EndsWith("[quit]", output.Trim());
    }

    [Fact]
    public void StageSelectShowsBestScoreRefusesLockedStagesAndStartsAnOpenOne()
    {
        var run = new GameRun();
        string output = AtMenu(run, "press Return\nwait 4\nshow\npress RightArrow\nwait 1\npress RightArrow\nwait 1\npress Return\nwait 2\nshow\npress LeftArrow\nwait 1\npress Return\nwait 12\n",
            "stageCompleted\t1\nstageScore0\t1234\nstageDifficultyCompleted0\t3\n");
        Assert.Contains("StageInfo [TinBird]: Best score: 1234 - Hard", output);
        Assert.Contains("StageTitle [TinBird]: Finish the previous stage", output);
        Assert.EndsWith("Menu Stage2", GameRun.Scenes(output));
    }

    [Fact]
    public void OptionsMusicDifficultyAndARebindAreSavedOnLeaving()
    {
        var run = new GameRun();
        AtMenu(run, ToOptions + "press Return\nwait 2\npress RightArrow\nwait 1\npress Return\nwait 2\n"
            + "press DownArrow\npress DownArrow\nwait 1\npress Return\nwait 2\npress LeftArrow\nwait 1\npress Return\nwait 2\n"
            + "press DownArrow\npress DownArrow\nwait 1\npress Return\nwait 3\npress Return\nwait 1\npress Q\nwait 2\nclick ControlsApply\nwait 3\npress Escape\nwait 6\n");
        // Each changed setting must reach both the PlayerPrefs file and the cloud save file once
        // Escape leaves Options.
        Assert.Contains("isMusicOn\t0", run.Prefs);
        Assert.Contains("difficulty\t1", run.Prefs);
        Assert.Contains("upSinglePlay\tQ", run.Prefs);
        Assert.Contains("\"isMusicOn\":0", File.ReadAllText(run.CloudFile));
    }

    [Fact]
    public void OptionsGraphicsApplySavesTheChoicesAndReloadsTheMenu()
    {
        var run = new GameRun();
        string output = AtMenu(run, ToOptions + "press DownArrow\npress DownArrow\npress DownArrow\nwait 1\npress Return\nwait 3\npress LeftArrow\nwait 0.5\n"
            + "press DownArrow\nwait 0.5\npress DownArrow\nwait 0.5\npress RightArrow\nwait 0.5\npress Return\nwait 1\nclick GraphicsApply\nwait 12\n");
        Assert.EndsWith("Menu Menu", GameRun.Scenes(output));
        Assert.Contains("currentResolutionIndex\t1", run.Prefs);
        Assert.Contains("isBloomOn\t0", run.Prefs);
    }

    [Fact]
    public void OptionsLanguageChangeReloadsTheMenuInThatLanguage()
    {
        var run = new GameRun();
        // The saved language is 1 before the change; one RightArrow makes it 2, and the reloaded
        // menu shows its German text.
        string output = AtMenu(run, ToOptions + "press DownArrow\npress DownArrow\npress DownArrow\npress DownArrow\npress DownArrow\nwait 1\npress Return\nwait 3\npress RightArrow\nwait 1\npress Return\nwait 12\nshow\n");
        Assert.Contains("SinglePlayer [TinBird]: Einzelspieler", output);
        Assert.Contains("language\t2", run.Prefs);
    }

    [Fact]
    public void HelpPagesThroughTheHelpOfStagesPlayed()
    {
        // With helpCompleted 2, the help can page from the first title to the second with one
        // RightArrow.
        string output = AtMenu(new GameRun(), "press RightArrow\nwait 1\npress Return\nwait 4\nshow\npress RightArrow\nwait 1\nshow\n", "helpCompleted\t2\n");
        Assert.Contains("HelpTitle [TinBird]: Moving", output);
        Assert.Contains("HelpTitle [TinBird]: Plantsportation", output);
    }

    [Fact]
    public void GalleryPicture0PlaysStory1AndPicture10PlaysStory2()
    {
        const string toGallery = "press RightArrow\npress DownArrow\npress DownArrow\nwait 1\npress Return\nwait 4\n";
        const string prefs = "galleryCompleted\t11\n";
        Assert.EndsWith("Menu Story1", GameRun.Scenes(AtMenu(new GameRun(), toGallery + "press Return\nwait 5\n", prefs)));
        string toPicture10 = string.Concat(System.Linq.Enumerable.Repeat("press RightArrow\nwait 0.6\n", 10));
        // Story2 ends within the 40-second wait and returns to the menu, which is why the expected
        // scenes end in Menu.
        Assert.EndsWith("Menu Story2 Menu", GameRun.Scenes(AtMenu(new GameRun(), toGallery + toPicture10 + "press Return\nwait 40\n", prefs)));
    }

    [Fact]
    public void CreditsLinksOpenTheirPages()
    {
        string output = AtMenu(new GameRun(), "press RightArrow\npress DownArrow\npress DownArrow\npress DownArrow\nwait 1\npress Return\nwait 4\npress Return\nwait 2\npress DownArrow\nwait 1\npress Return\nwait 2\n");
        Assert.Contains("[url] http://store.steampowered.com/", output);
        Assert.Contains("[url] http://www.twitter.com/", output);
    }

    [Fact]
    public void GalleryShowUnlocksThePictureThenAnyKeyStartsTheStage()
    {
        var run = new GameRun();
        // With stageCompleted 2 the third stage can be chosen. Choosing it goes through
        // GalleryShow, which saves galleryCompleted 2, and any key then opens Stage3.
        string output = AtMenu(run, "press Return\nwait 4\npress RightArrow\nwait 1\npress RightArrow\nwait 1\npress Return\nwait 12\nshow\npress Space\nwait 3\n", "stageCompleted\t2\n");
        Assert.EndsWith("Menu GalleryShow Stage3", GameRun.Scenes(output));
        Assert.Contains("ToContinue [TinBird]: Press any key", output);
        Assert.Contains("galleryCompleted\t2", run.Prefs);
    }
}
