/*
 * The main menu: panels (J1), hero choice (J2), story (J3), level select (J4), starting a level
 * (J5) and the toy collection (J6).
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the main menu through the host and checks which panels are shown, which sprites and texts
/// they carry, how many sounds have been printed and what has been written to the PlayerPrefs file.
/// Each test starts with Launch, which writes the given prefs lines, resets the static menu fields
/// and seeds Random with 7, so a random choice made at launch is the same on every run. Sound
/// counts come from all output captured since launch, so each count includes every earlier click in
/// the same test.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void J1_StartPanelAtLaunchAndEachButtonShowsItsPanel()
    {
        Launch();
        Assert.True(Shown("Canvas/StartPanel"));
        Assert.False(Shown("Canvas/LevelsPanel") || Shown("Canvas/CharactersPanel") || Shown("Canvas/SurprisesPanel"));
        Assert.Equal(0, Count("sound: button"));

        Do("click PanelsScript.CharactersMenu");
        Assert.True(Shown("Canvas/CharactersPanel"));
        Assert.False(Shown("Canvas/StartPanel"));
        Assert.Equal(1, Count("sound: button"));
        Do("click PanelsScript.LevelsMenu");
        Assert.True(Shown("Canvas/LevelsPanel"));
        Assert.False(Shown("Canvas/CharactersPanel"));
        Do("click PanelsScript.SurpriseMenu");
        Assert.True(Shown("Canvas/SurprisesPanel"));
        Do("click PanelsScript.OkButtonInSurprisesBar");
        Assert.True(Shown("Canvas/StartPanel"));
        Do("click PanelsScript.HistoryMenu");
        Assert.True(Shown("Canvas/HistoryPanel"));
        Assert.False(Shown("Canvas/StartPanel"));
        // Five clicks so far (characters, levels, surprises, OK, history), and each played the
        // button sound once.
        Assert.Equal(5, Count("sound: button"));

        // Going from level 1 back to scene 0 opens the levels panel instead of the start panel.
        Do("load 1", "load 0");
        Assert.True(Shown("Canvas/LevelsPanel"));
        Assert.False(Shown("Canvas/StartPanel"));
    }

    [Fact]
    public void J2_RandomHeroAtLaunchAndEachTabShowsItsHero()
    {
        Launch();
        // The hero is picked at random during launch and read back from PlayerPrefs; the seed set
        // in Launch keeps it fixed.
        int hero = PlayerPrefs.GetInt("Hero");
        Assert.InRange(hero, 1, 3);
        Do("click PanelsScript.CharactersMenu");
        Assert.Contains("sprite=tabActive", Line("Canvas/CharactersPanel/Tab" + hero));
        Assert.Contains("sprite=portrait" + hero, Line("Canvas/CharactersPanel/Avatar"));
        Assert.Equal(0, Count("sound: select"));
        // Opening the panel plays no select sound, and so far the hero has been saved exactly
        // once.
        Assert.Equal(1, Count("Save Hero"));

        Do("click CharactersManager.Hero02");
        Assert.Contains("text=\"Name: LOURA", Line("Canvas/CharactersPanel/Bio"));
        // The appended space lets "sprite=tab " match even when the sprite is last on the line,
        // while still not matching "tabActive".
        Assert.Contains("sprite=tab ", Line("Canvas/CharactersPanel/Tab1") + " ");
        Assert.Contains("sprite=tabActive", Line("Canvas/CharactersPanel/Tab2"));
        Assert.Contains("sprite=portrait2", Line("Canvas/CharactersPanel/Avatar"));
        // Saved reads the prefs file from disk, so the choice is written at the moment of the
        // click.
        Assert.Contains("Hero=2", Saved);
        Assert.Equal(1, Count("sound: select"));

        Do("click CharactersManager.Hero03");
        Assert.Contains("text=\"Name: LIRR", Line("Canvas/CharactersPanel/Bio"));
        Assert.Contains("Hero=3", Saved);
    }

    [Fact]
    public void J3_TwoStoriesShowOneSlideAtATime()
    {
        Launch();
        Do("click PanelsScript.HistoryMenu", "click HistoryScript.SlideA3");
        Assert.True(Shown("Canvas/HistoryPanel/Story1/SlideA3"));
        Assert.False(Shown("Canvas/HistoryPanel/Story1/SlideA1"));
        Assert.False(Shown("Canvas/HistoryPanel/Story2"));

        Do("click HistoryScript.History2", "click HistoryScript.SlideB7");
        Assert.False(Shown("Canvas/HistoryPanel/Story1"));
        Assert.True(Shown("Canvas/HistoryPanel/Story2/SlideB7"));
        Assert.False(Shown("Canvas/HistoryPanel/Story2/SlideB1"));
        // Three select sounds, one for each HistoryScript click; the history panel button counts
        // as a button sound instead.
        Assert.Equal(3, Count("sound: select"));
    }

    [Fact]
    public void J4_UnlockedLevelsShowTheirNumberAndStarsTheRestAreLocked()
    {
        // Level 3 holds a star count of 7, which still shows the zero-star sprite. Unlocked
        // buttons are looked up by number ("1", "2") and locked ones as "Level4" or "Level20".
        Launch("UnlockedLevel=3", "LevelStars01=3", "LevelStars02=1", "LevelStars03=7");
        Do("click PanelsScript.LevelsMenu");
        string buttons = "Canvas/LevelsPanel/LevelButtons/";
        Assert.Contains("sprite=unlockedIcon interactable=True", Line(buttons + "1"));
        Assert.Contains("text=\"2\"", Line(buttons + "2/Number"));
        Assert.Contains("sprite=threeStar", Line(buttons + "1/Stars"));
        Assert.Contains("sprite=oneStar", Line(buttons + "2/Stars"));
        Assert.Contains("sprite=zeroStar", Line(buttons + "3/Stars"));
        Assert.Contains("sprite=lockedIcon interactable=False", Line(buttons + "Level4"));
        Assert.Contains("interactable=False", Line(buttons + "Level20"));
        Assert.Equal(3, LevelManager.countUnlockedLevel);
    }

    [Fact]
    public void J4_WithoutASavedCountOnlyTheFirstLevelIsOpen()
    {
        Launch();
        // The static is set to 5 so that the assertion after reloading shows it is reset to 1 when
        // no UnlockedLevel key is saved.
        LevelManager.countUnlockedLevel = 5;
        Do("load 0", "click PanelsScript.LevelsMenu");
        Assert.Equal(1, LevelManager.countUnlockedLevel);
        Assert.Contains("interactable=False", Line("Canvas/LevelsPanel/LevelButtons/Level2"));
    }

    [Fact]
    public void J5_LoadLevelPlaysTheButtonShowsTheBlackCanvasAndLoadsTheLevel()
    {
        Launch();
        Do("click PanelsScript.LevelsMenu");
        Host.Call("ButtonManager.LoadLevel", 1);
        Assert.True(Shown("Canvas/BlackCanvas"));
        // Two button sounds: the LevelsMenu click and the LoadLevel call.
        Assert.Equal(2, Count("sound: button"));
        Do("wait 0.02");
        Assert.True(Shown("Egg"));
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void J6_LastToyIsCountedOnceSavedAndOwnedToysTinted()
    {
        // Toys 3 and 5 are owned once each, and toy 3 is also the toy last collected.
        Launch("Toy03=1", "Toy05=1", "LastToy=3");
        Do("click PanelsScript.SurpriseMenu");
        string toys = "Canvas/SurprisesPanel/Toys/";
        // Toy 3 shows 2, its saved count plus the last toy. Toy 5, owned once, shows empty text,
        // and toy 1, not owned, is tinted dark grey.
        Assert.Contains("text=\"2\"", Line(toys + "Toy3/Count"));
        Assert.DoesNotContain("color=", Line(toys + "Toy3"));
        Assert.DoesNotContain("color=", Line(toys + "Toy5"));
        Assert.Contains("text=\"\"", Line(toys + "Toy5/Count"));
        Assert.Contains("color=(0.2, 0.2, 0.2, 1)", Line(toys + "Toy1"));
        // The new count is saved and LastToy is cleared to 0, so reloading the menu does not add
        // toy 3 a second time.
        Assert.Contains("Toy03=2", Saved);
        Assert.Contains("LastToy=0", Saved);

        Do("load 0");
        Assert.Contains("Toy03=2", Saved);
    }
}
