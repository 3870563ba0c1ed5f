/*
 * The portal and the final level (J19) and the developer keys (J20).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinalTests : Play
{
    /// <summary>
    /// Builds eleven saved entries, Toy01 to Toy11. Each is 1 except the one at index missing,
    /// which is 0, so Toys(0) leaves all eleven at 1 and Toys(5) sets Toy05=0.
    /// </summary>
    static string[] Toys(int missing) => Enumerable.Range(1, 11).Select(i => "Toy" + i.ToString("00") + "=" + (i == missing ? 0 : 1)).ToArray();

    [Fact]
    public void J19_PortalOpensTheFinalLevelWithAllToysWhereThreeTapsScaleTheToy()
    {
        Level(1, Toys(0));
        // With every toy saved, walking left reaches the portal, plays the collect sound and loads
        // level 21.
        WalkUntil(-1, () => Shown("Toy"));
        Assert.Contains("sound: collect", Output);
        Assert.Equal(21, Application.loadedLevel);
        Assert.Matches(@"sprite=toy\d+", Line("Toy"));
        // Two taps leave the toy's scale trigger unset, and the third tap sets it.
        Do("tap 0 0", "tap 0 0");
        Assert.DoesNotContain("trigger=scale", Line("Toy"));
        Do("tap 0 0");
        Assert.Contains("trigger=scale", Line("Toy"));
    }

    [Fact]
    public void J19_PortalStaysShutWhenAToyIsMissing()
    {
        Level(1, Toys(5));
        // With one toy missing, walking left past x -2.5 plays no collect sound and stays on level
        // 1.
        WalkUntil(-1, () => X("Hero1") <= -2.5f);
        Assert.DoesNotContain("sound: collect", Output);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void J20_WinAndLoseKeysGoBackToTheMenu()
    {
        // The raised count lives until the menu's LevelManager starts and reads the saved one,
        // so these frames are run one at a time.
        Level(1);
        Input.Press("E");
        Engine.Frame();
        Assert.Contains("YOU WIN!!!", Output);
        Assert.Equal(2, LevelManager.countUnlockedLevel);
        Assert.Equal(0, Application.loadedLevel);
        Do("load 2");
        // Lowered to 1 by hand, the count is still 1 after a win on level 2.
        LevelManager.countUnlockedLevel = 1;
        Input.Press("E");
        Engine.Frame();
        Assert.Equal(1, LevelManager.countUnlockedLevel);
        Do("load 1", "key Q");
        Assert.Contains("YOU LOSE :(", Output);
        Assert.True(Shown("Canvas"));
    }

    [Fact]
    public void J20_SavedSampleValuesLoadWithLAndXDeletesAll()
    {
        Launch();
        Assert.Contains("MaximDrariro=25", Saved);
        Do("key L");
        LoadPrefs prefs = Object.FindObjectOfType<LoadPrefs>();
        Assert.Equal((25, 1970f, "Abrikosik"), (prefs.maximDrariro, prefs.sayansk, prefs.frukt));
        Do("key X");
        // Key X leaves the saved file empty, so the next L reads the stub's defaults for missing
        // keys: 0, 0 and an empty string.
        Assert.Equal("", Saved.Trim());
        Do("key L");
        Assert.Equal((0, 0f, ""), (prefs.maximDrariro, prefs.sayansk, prefs.frukt));
    }
}
