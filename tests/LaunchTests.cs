/*
 * Checks that first-run setup happens once, by launching twice against the same prefs file.
 */
using System.IO;
using Xunit;
using static Game;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchOpensMenuAndTutorialOnceThenSecondLaunchSkipsIt()
    {
        string prefs = Path.GetTempFileName();
        // Deleting the temp file leaves a fresh path, so the first launch starts with no prefs and
        // the second reads what the first wrote.
        File.Delete(prefs);
        Launch(prefsFile: prefs);
        Assert.True(On("GUI Settings/Main Menu"));
        Assert.True(On("Main Menu/Tutorial"));
        Assert.Equal((1, 1, 0), (Pref("LvlUnlocked"), Pref("Tutorial"), Pref("Restart")));

        Launch(prefsFile: prefs);
        Assert.True(On("GUI Settings/Main Menu"));
        Assert.False(On("Main Menu/Tutorial"));
        Assert.Equal(1, Pref("LvlUnlocked"));
        NoExceptions();
        File.Delete(prefs);
    }
}
