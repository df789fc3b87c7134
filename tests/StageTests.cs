/*
 * Plays stages from the program's start by joining script fragments into one string for
 * GameRun.Start. Player seeds prefs so the opening goes straight to the menu. Right counts
 * stage-select steps. Each test then checks the output, the text between show markers, the scene
 * order and the saved prefs. A GameRun is used for one script; a test that needs a second
 * playthrough builds a fresh Player.
 */
using System.IO;
using Xunit;

// Playing a stage, from the program's start. The generic stage (host/StageScene.cs): the hero walks to (4,1,3);
// the corridor runs north to the seedling; a row west and east of the start; help cells at (4,0,3) (tutorial) and (4,0,5).
public class StageTests
{
    // Opening, Cover, Menu title, Single Player: stage select on the first stage.
    private const string ToStageSelect = "wait 20\npress Space\nwait 8\npress Return\nwait 4\n";

    // Stage1 starts, the hero walks to its start, the tutorial's help is closed.
    private const string PlayStage1 = ToStageSelect + "press Return\nwait 8\npress Return\nwait 2\n";

    // Walks north from the start onto the help cell of stages after the first; closes a three-page help.
    private const string ToHelpCell = "press Return\nwait 6\ndown UpArrow\nwait 1\nup UpArrow\nwait 2\n";
    private const string CloseHelp3 = "press RightArrow\nwait 1\npress RightArrow\nwait 1\npress Return\nwait 2\n";

    // North along the corridor to the seedling, and the victory sequence to its screen.
    private const string ToSeedling = "down UpArrow\nwait 4\nup UpArrow\nwait 34\nshow\n";

    /// <summary>
    /// The base prefs set language 1, difficulty 2 and galleryCompleted 1, which lets the opening
    /// follow the ToStageSelect route. Extra lines are appended after them, so a test's difficulty
    /// 3 line comes after the default difficulty 2 line.
    /// </summary>
    private static GameRun Player(string prefs = "")
    {
        var run = new GameRun();
        File.WriteAllText(run.PrefsFile, "language\t1\ndifficulty\t2\ngalleryCompleted\t1\n" + prefs);
        return run;
    }

    /// <summary>
    /// Moves the stage-select cursor right one step per press, half a second apart. Right(3) from
    /// the first stage reaches Stage4, and Right(19) reaches Stage20.
    /// </summary>
    private static string Right(int times)
    {
        return string.Concat(System.Linq.Enumerable.Repeat("press RightArrow\nwait 0.5\n", times));
    }

    [Fact]
    public void DirectionKeysTurnRunClimbAndDropToTheSeedling()
    {
        var run = Player();
        // The route bends west for 1.5 seconds, goes north for 3, then comes back east before
        // ToSeedling, so the achievement and the 3000 score come from one run.
        string output = run.Start(PlayStage1 + "down LeftArrow\nwait 1.5\nup LeftArrow\ndown UpArrow\nwait 3\nup UpArrow\n"
            + "down RightArrow\nwait 1.5\nup RightArrow\n" + ToSeedling + "press Return\nwait 3\n");
        Assert.Contains("SetAchievement ooh_shiny", output); // the sunsphere on the west lane
        Assert.Contains("Score [Monoalphabet]: 3000", output);
        Assert.Contains("stageCompleted\t1\n", run.Prefs);
        Assert.Contains("stageScore0\t3000", run.Prefs);
        // The Return pressed on the victory screen goes on to the next stage, so the scene list
        // ends with Stage2.
        Assert.EndsWith("Stage1 Stage2", GameRun.Scenes(output));
    }

    [Fact]
    public void ABindingSavedInOptionsMovesTheHeroAfterAStart()
    {
        // The stored binding maps up to Q, so ToSeedling with UpArrow replaced by Q must still
        // reach the seedling and score 3000.
        var run = Player("upSinglePlay\tQ\n");
        Assert.Contains("Score [Monoalphabet]: 3000", run.Start(PlayStage1 + ToSeedling.Replace("UpArrow", "Q")));
    }

    [Fact]
    public void TestbedWalksItsRouteOntoTheSunsphere()
    {
        string output = Player().Start(PlayStage1 + "#MultiplayerTestbed\nwait 5\n");
        Assert.Contains("INdex 5", output);
        Assert.Contains("SetAchievement ooh_shiny", output);
    }

    [Fact]
    public void PlantsportationMarksCancelsRefusesMetalAndMovesGarlic()
    {
        // With two stages completed, Right(1) selects Stage2, whose help cell shows the three-page
        // help that CloseHelp3 closes. The Space presses then mark and try cells, and each Escape
        // opens the pause screen read by show.
        var run = Player("stageCompleted\t2\nstageDifficultyCompleted1\t3\ndifficulty\t3\n");
        string output = run.Start(ToStageSelect + Right(1) + ToHelpCell + CloseHelp3 + "press Space\nwait 1\npress LeftAlt\npress LeftArrow\nwait 1\npress Space\nwait 1\n"
            + "press UpArrow\nwait 1\npress Space\nwait 1\npress RightArrow\nwait 1\npress Space\nwait 1\npress LeftArrow\nwait 1\npress Space\nwait 1\n"
            + "press Escape\nwait 2\nshow\npress Return\nwait 2\npress Space\nwait 1\npress UpArrow\nwait 1\npress Space\nwait 1\npress Escape\nwait 2\nshow\n");
        // Metal refused, the garlic swapped into the marked cell north; from there it goes back into the cell it left.
        string[] shows = output.Split("[show]");
        Assert.Contains("Plantsports: 1", shows[1]);
        Assert.Contains("Plantsports: 2", shows[2]);
    }

    [Fact]
    public void UndoTakesBackThePlantsportationThatBlockedTheWay()
    {
        var run = Player("stageCompleted\t3\n");
        // blocked walks to the Stage4 help cell and runs Space, LeftArrow, Space, which blocks the
        // corridor. Pressing U before ToSeedling clears the way to Next stage.
        string blocked = ToStageSelect + Right(3) + ToHelpCell + CloseHelp3 + "press Space\nwait 1\npress LeftArrow\nwait 1\npress Space\nwait 1\n";
        Assert.Contains("Next stage", run.Start(blocked + "press U\nwait 2\n" + ToSeedling));
        // A fresh Player is needed because run has already played its script.
        Assert.Contains("Game over", Player("stageCompleted\t3\n").Start(blocked + ToSeedling));
    }

    [Fact]
    public void PauseResumesRestartsAndExits()
    {
        // Escape pauses, Return resumes, then Escape and a RestartStage click reload Stage1. After
        // the restart, Escape with two DownArrows and Return picks the third pause item, which
        // leads to Menu.
        string output = Player().Start(PlayStage1 + "press Escape\nwait 2\nshow\npress Return\nwait 2\nshow\npress Escape\nwait 2\nclick RestartStage\nwait 11\n"
            + "press Return\nwait 2\npress Escape\nwait 2\npress DownArrow\npress DownArrow\npress Return\nwait 3\n");
        string[] shows = output.Split("[show]");
        Assert.Contains("GamePaused [TinBird]: Paused", shows[1]);
        Assert.Contains("Resume", shows[1]);
        // shows[2] comes after the Return that resumed, so no pause text may remain in it.
        Assert.DoesNotContain("Paused", shows[2]);
        Assert.EndsWith("Stage1 Stage1 Menu", GameRun.Scenes(output));
    }

    [Fact]
    public void HelpPagesAndClosingRaisesHelpCompleted()
    {
        var run = Player("stageCompleted\t1\n");
        // The help opens on Plantsportation; RightArrow turns to Target and LeftArrow back, as the
        // three shows check.
        string output = run.Start(ToStageSelect + Right(1) + ToHelpCell + "show\npress RightArrow\nwait 1\nshow\npress LeftArrow\nwait 1\nshow\n"
            + "press RightArrow\nwait 1\n" + CloseHelp3 + ToSeedling + "press Return\nwait 5\n");
        string[] shows = output.Split("[show]");
        Assert.Contains("HelpTitle [TinBird]: Plantsportation", shows[1]);
        Assert.Contains("HelpTitle [TinBird]: Target", shows[2]);
        Assert.Contains("HelpTitle [TinBird]: Plantsportation", shows[3]);
        // The help count and the GalleryShow after Stage2 are only reached once the help is closed
        // and the stage won.
        Assert.Contains("helpCompleted\t4", run.Prefs);
        Assert.EndsWith("Stage2 GalleryShow", GameRun.Scenes(output));
    }

    [Fact]
    public void SunspheresCollectedPlantsStunAndDazeTheHero()
    {
        var run = Player("stageCompleted\t1\nstageDifficultyCompleted0\t3\ndifficulty\t3\n");
        // Running east for two seconds picks up a sunsphere and meets the plants; the later pause
        // screen shows both counts.
        string output = run.Start(PlayStage1 + "down RightArrow\nwait 2\nup RightArrow\nwait 6\npress Escape\nwait 2\nshow\n");
        Assert.Contains("Sunspheres: 1", output);
        // Injuries must be reported but not as zero, so at least one hit has landed.
        Assert.DoesNotContain("Injuries: 0", output);
        Assert.Contains("Injuries: ", output);
    }

    [Fact]
    public void TheWorldShattersUnderAWaitingHero()
    {
        // Thirty seconds of waiting end in game over. Return restarts, the help is closed, and
        // another thirty seconds end the second try before UpArrow and Return.
        string output = Player().Start(PlayStage1 + "wait 30\nshow\npress Return\nwait 8\npress Return\nwait 30\npress UpArrow\nwait 1\npress Return\nwait 3\n");
        Assert.Contains("GameOver [TinBird]: Game over", output);
        Assert.Contains("Restart stage", output);
        Assert.Contains("Exit to menu", output);
        // Up from Restart stays there, as a single player's death screen has no next stage.
        Assert.EndsWith("Stage1 Stage1 Stage1", GameRun.Scenes(output));
    }

    [Fact]
    public void VictoryOnTheLastStageSavesScoresChallengesAndSteamThenStory2()
    {
        // Nineteen completed stages plus Right(19) reach Stage20. After Story2, Escape leads to
        // Menu, and galleryCompleted goes from 10 to 11.
        var run = Player("stageCompleted\t19\ngalleryCompleted\t10\ndifficulty\t3\n");
        string output = run.Start(ToStageSelect + Right(19) + "press Return\nwait 6\n" + ToSeedling + "wait 10\npress Return\nwait 6\nwait 8\npress Escape\nwait 5\n");
        Assert.Contains("Score [Monoalphabet]: 8000", output);
        Assert.Contains("stageCompleted\t20\n", run.Prefs);
        Assert.Contains("stageScore19\t8000", run.Prefs);
        Assert.Contains("stageDifficultyCompleted19\t3", run.Prefs);
        Assert.Contains("challengeCompleted19\t3", run.Prefs);
        // The victory also writes the score and the achievement to text files under run.Data.
        Assert.Contains("8000", File.ReadAllText(Path.Combine(run.Data, "SteamLeaderboards.txt")));
        Assert.Contains("achievement second_world_savior", File.ReadAllText(Path.Combine(run.Data, "SteamUserStats.txt")));
        Assert.EndsWith("Stage20 Story2 Menu", GameRun.Scenes(output));
        Assert.Contains("galleryCompleted\t11", run.Prefs);
    }
}
