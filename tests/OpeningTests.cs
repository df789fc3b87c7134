/*
 * Checks the program's first seconds starting from fresh or seeded saved data. Each test writes
 * prefs or a cloud file for a new GameRun and feeds Start a script of waits and key events. It
 * then checks the scene order that GameRun.Scenes reads from the output, the saved prefs, and
 * files left behind.
 */
using System.IO;
using Xunit;

public class OpeningTests
{
    [Fact]
    public void FreshDataBootsToLanguageSettingWithGraphicsDefaultsSaved()
    {
        var run = new GameRun();
        string output = run.Start("wait 20\n");
        Assert.Equal("PublisherLogo DeveloperLogo LanguageSetting", GameRun.Scenes(output));
        // Each graphics key only has to appear with a tab after it, so the check holds whatever
        // default value was saved for it.
        foreach (string key in new[] { "isFullScreen", "currentResolutionIndex", "isBloomOn", "isCreaseShadingOn", "shadowResolution", "isAmbientOcclusionOn" })
        {
            Assert.Contains(key + "\t", run.Prefs);
        }
        // A second Start on the same run sees the prefs the first one saved, so its output reports
        // an existing save file.
        Assert.Contains("save file exist", run.Start("wait 1\n"));
    }

    [Fact]
    public void StoredLanguageBootsToCover()
    {
        var run = new GameRun();
        File.WriteAllText(run.PrefsFile, "language\t1\n");
        Assert.Equal("PublisherLogo DeveloperLogo Cover", GameRun.Scenes(run.Start("wait 20\n")));
    }

    [Fact]
    public void BothShiftKeysDuringDeveloperLogoWipeSavedData()
    {
        var run = new GameRun();
        File.WriteAllText(run.PrefsFile, "language\t1\n");
        string cloud = run.CloudFile;
        Directory.CreateDirectory(Path.GetDirectoryName(cloud));
        File.WriteAllText(cloud, "{\"language\":1}");
        // Both shift keys are held together for one second, starting five seconds in. Afterwards
        // the stored language key and the cloud file must both be gone.
        run.Start("wait 5\ndown LeftShift\ndown RightShift\nwait 1\nup LeftShift\nup RightShift\nwait 15\n");
        Assert.DoesNotContain("language", run.Prefs);
        Assert.False(File.Exists(cloud));
    }
}
