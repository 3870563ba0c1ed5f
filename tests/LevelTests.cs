/*
 * A level, part 1: the hero (J7), walking and jumping (J8), shooting (J9), damage and death (J10),
 * pickups (J11), the egg (J17) and pause (J18).
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void J7_SavedHeroIsShownWithItsButtonsAndItsDeathLeadsToTheMenu()
    {
        // With 2 passed to Level, Hero2 and its own buttons are the only hero and button set
        // shown.
        Level(2);
                Assert.True(Shown("Hero2") && Shown("MobileButtons/Hero2Buttons"));
        Assert.False(Shown("Hero1") || Shown("Hero3") || Shown("MobileButtons/Hero1Buttons") || Shown("MobileButtons/Hero3Buttons"));

        // Walking left ends with Hero2 hidden. The waits after it add up: the music is off 0.04 s
        // later, the egg is shown by about 3.34 s and the levels panel by about 3.64 s.
        WalkUntil(-1, () => !Shown("Hero2"));
        Assert.Contains("event: Die", Output);
        Do("wait 0.04");
        Assert.False(Shown("Music"));
        Assert.Equal(1, Count("sound: lose"));
        Do("wait 3.3");
        Assert.True(Shown("Egg"));
        Do("wait 0.3");
        Assert.True(Shown("Canvas/LevelsPanel"));
    }

    [Fact]
    public void J7_WithoutASavedHeroTheFirstOneIsShown()
    {
        Launch();
        // Key X clears the saved values first, so level 1 loads with no hero saved and shows
        // Hero1.
        Do("key X", "load 1");
        Assert.True(Shown("Hero1") && Shown("MobileButtons/Hero1Buttons"));
        Assert.False(Shown("Hero2") || Shown("Hero3"));
    }

    [Fact]
    public void J8_AxisAndMobileButtonsMoveAndFlipTheHeroAndJumpPushesItUp()
    {
        Level(1);
        // Hero1 starts at x 0, as the pause test checks. Half a second at axis 1 gives 1.5, so the
        // hero moves 3 units a second, and 0.2 s back at -1 leaves 1.5 - 0.6 = 0.9, to two
        // decimals.
        Do("hold Horizontal 1 0.5");
        Assert.Equal(1.5f, X("Hero1"), 2);
        Assert.Contains("State=1", Line("Hero1"));
        Do("hold Horizontal -1 0.2");
        Assert.Equal(0.9f, X("Hero1"), 2);
        Assert.Contains("flipX", Line("Hero1/Sprite"));

        Do("click Character.MobileButtonRun 1", "wait 0.5");
        Assert.DoesNotContain("flipX", Line("Hero1/Sprite"));
        // Button value 0 stops the run, so the x read next must be the same after another half
        // second.
        Do("click Character.MobileButtonRun 0");
        float stopped = X("Hero1");
        Do("wait 0.5");
        Assert.Equal(stopped, X("Hero1"));
        Assert.Contains("State=0", Line("Hero1"));

        // The Rigidbody2D stub only adds forces to velocity and never applies gravity. One jump
        // therefore reads (0, 15), and the second, added on, reads (0, 30).
        Do("key Jump", "wait 0.02");
        Assert.Contains("velocity=(0, 15)", Line("Hero1"));
        Assert.Equal(1, Count("sound: jump"));
        // A jump clicked here makes no sound within 0.1 s. The second jump sound comes only after
        // the further half second.
        Do("click Character.Jump", "wait 0.1");
        Assert.Equal(1, Count("sound: jump"));
        Do("wait 0.5");
        Assert.Equal(2, Count("sound: jump"));
        Assert.Contains("velocity=(0, 30)", Line("Hero1"));
    }

    [Theory]
    [InlineData(1, "bullet1")]
    [InlineData(3, "bullet3")]
    public void J9_ShootFiresTheHerosBulletThatFliesAndDiesAfterTwoSeconds(int hero, string sprite)
    {
        Level(hero);
        // Two clicks in a row fire one bullet, so only one bullet sound is heard. The bullet's
        // sprite depends on the hero.
        Do("click Character.Shoot", "click Character.Shoot");
        Assert.Equal(1, Count("sound: bullet"));
        Assert.Contains("sprite=" + sprite, Line("Bullet(Clone)/Sprite"));
        Assert.Equal(0.5f, Y("Bullet(Clone)"), 2);
        Do("wait 1");
        // After one second the bullet is between x 9 and 11, about 10 units a second. After 2.04 s
        // in all it is gone.
        Assert.InRange(X("Bullet(Clone)"), 9, 11);
        Do("wait 1.04");
        Assert.DoesNotContain(Host.Show(), line => line.Contains("sprite=" + sprite));
    }

    [Fact]
    public void J9_BulletDiesOnABlock()
    {
        Level(1);
        // Stepping left for 0.1 s turns the hero before the shot. The bullet still exists at 0.5 s
        // but not at 0.7 s, well short of its two seconds.
        Do("hold Horizontal -1 0.1", "click Character.Shoot", "wait 0.5");
        Assert.True(Shown("Bullet(Clone)"));
        Do("wait 0.2");
        Assert.False(Shown("Bullet(Clone)"));
    }

    [Fact]
    public void J10_ObstacleTakesALifeFlashesRedAndLeavesTheHeroUnhurtABit()
    {
        Level(1);
                // Walking right until the damage sound costs one of five hearts. The hero flashes
                // red and gets an upward velocity of 8.
                WalkUntil(1, () => Output.Contains("sound: damage"));
        Assert.Equal(4, Hearts);
        Assert.Contains("color=(1, 0, 0, 1)", Line("Hero1/Sprite"));
        Assert.Contains("velocity=(0, 8)", Line("Hero1"));
        // A hit straight after is ignored. Once 0.3 s have passed the red is gone and the next hit
        // counts.
        Do("click Character.ReciveDamage");
        Assert.Equal(4, Hearts);
        Do("wait 0.3");
        Assert.DoesNotContain("color=", Line("Hero1/Sprite"));
        Do("click Character.ReciveDamage");
        Assert.Equal(3, Hearts);
    }

    [Fact]
    public void J10_WithoutLivesTheHeroExplodesAndIsGone()
    {
        Level(1);
                // Each hit is followed by 0.4 s, longer than the unhurt spell, so each one costs a
                // heart and four hits leave 1. The fifth hit empties them and removes the hero.
                for (int i = 0; i < 4; i++) Do("click Character.ReciveDamage", "wait 0.4");
        Assert.Equal(1, Hearts);
        Assert.DoesNotContain("event: Die", Output);
        Do("click Character.ReciveDamage");
        Assert.Equal(0, Hearts);
        Assert.False(Shown("Hero1"));
        Assert.Equal(1, Count("event: Die"));
        Assert.True(Shown("Explosion(Clone)"));
        // The explosion sound comes within 0.04 s, and the explosion object is gone by 0.24 s.
        Do("wait 0.04");
        Assert.Contains("sound: explosion", Output);
        Do("wait 0.2");
        Assert.False(Shown("Explosion(Clone)"));
    }

    [Fact]
    public void J11_PickupsAddCoinsLivesAndStarsOnceEach()
    {
        Level(1);
        // One hit first drops lives to 4, so the heart pickup on the walk can raise them back to
        // 5.
        Do("click Character.ReciveDamage", "wait 0.4");
        Assert.Equal(4, Hearts);
        Assert.Contains("color=", Line("Diamond"));
        Do("hold Horizontal 1 2");
        // The two-second walk right brings two coin sounds, one heart and one star, takes the
        // score text to 6 and shows only the first star.
        Assert.Contains("text=\"6\"", Line("Score"));
        Assert.Equal(5, Hearts);
        Assert.True(Shown("RegaliasBar/Star1"));
        Assert.False(Shown("RegaliasBar/Star2"));
        Assert.False(Shown("Coin") || Shown("Diamond") || Shown("Heart") || Shown("Star"));
        Assert.Equal(2, Count("sound: coin"));
        Assert.Equal(1, Count("sound: heart"));
        Assert.Equal(1, Count("sound: star"));
    }

    [Fact]
    public void J11_HeartDoesNotRaiseLivesAboveFive()
    {
        // With Coins=10 saved, the same walk brings the score to 16. The heart still plays its
        // sound, but lives stay at 5, so one hit gives 4.
        Level(1, "Coins=10");
        Do("hold Horizontal 1 2");
        Assert.Equal(1, Count("sound: heart"));
        Assert.Contains("text=\"16\"", Line("Score"));
        Do("click Character.ReciveDamage");
        Assert.Equal(4, Hearts);
    }

    [Fact]
    public void J17_TapsOpenTheEggSaveTheLevelAndCollectTheToy()
    {
        Level(1);
        Do("hold Horizontal 1 2");
        // Tapping at (62, 2) after the walk steps the egg through its seven sprites, one per tap.
        string[] sprites = { "egg01", "egg02", "egg03", "egg04", "egg05", "egg06", "egg07" };
        foreach (string sprite in sprites)
        {
            Do("tap 62 2");
            Assert.Contains("sprite=" + sprite, Line("Egg"));
        }
        Assert.False(Shown("Music"));
        Assert.Equal(new[] { 1, 3, 3 }, new[] { Count("sound: fanfare"), Count("sound: foil"), Count("sound: eating") });

        // The eighth tap shows the surprise and saves coins and stars, but not yet the unlocked
        // level. The ninth tap collects the toy and saves UnlockedLevel=2 and LastToy.
        Do("tap 62 2", "wait 0.02");
        Assert.Contains("sound: surprise", Output);
        Assert.Contains("trigger=scale", Line("Surprise"));
        Assert.Contains("Coins=6", Saved);
        Assert.Contains("LevelStars01=1", Saved);
        Assert.DoesNotContain("UnlockedLevel", Saved);

        Do("tap 62 2");
        Assert.Contains("sound: collect", Output);
        Assert.Contains("event: Open eggs", Output);
        Assert.Contains("UnlockedLevel=2", Saved);
        // The toy number is read from the sprite name. PadLeft makes the saved key two digits even
        // when the sprite gives one, so 3 becomes Toy03.
        string toy = Regex.Match(Line("Surprise"), @"sprite=toy(\d+)").Groups[1].Value;
        Assert.Contains("LastToy=" + toy, Saved);
        Do("wait 1");
        Assert.True(Shown("Canvas/SurprisesPanel"));
        Assert.DoesNotContain("color=", Line("Canvas/SurprisesPanel/Toys/Toy" + toy));
        Assert.Contains("Toy" + toy.PadLeft(2, '0') + "=1", Saved);
        Do("click PanelsScript.OkButtonInSurprisesBar");
        Assert.Contains("text=\"2\"", Line("Canvas/LevelsPanel/LevelButtons/2/Number"));
    }

    [Fact]
    public void J17_AnOlderLevelDoesNotUnlockAnother()
    {
        // Nine taps match the seven egg sprites plus the surprise and collect taps. With
        // UnlockedLevel=3 already saved, the saved value and the static count both stay at 3.
        Level(1, "UnlockedLevel=3");
        for (int tap = 0; tap < 9; tap++) Do("tap 62 2");
        Assert.Contains("event: Open eggs", Output);
        Assert.Contains("UnlockedLevel=3", Saved);
        Assert.Equal(3, LevelManager.countUnlockedLevel);
    }

    [Theory]
    [InlineData(2, 0)]
    [InlineData(3, 2)]
    public void J17_WithFewStarsOnlyTheFirstSixToysCome(int level2Stars, int level3Stars)
    {
        // In either case level 1 has three stars and levels 2 and 3 hold two between them. Thirty
        // loads of level 1 must give toys from 1 to 6 only, with more than one distinct toy.
        Launch("LevelStars01=3", "LevelStars02=" + level2Stars, "LevelStars03=" + level3Stars);
        var toys = Enumerable.Range(0, 30).Select(_ =>
        {
            Do("load 1");
            return int.Parse(Regex.Match(Line("Surprise"), @"sprite=toy(\d+)").Groups[1].Value);
        }).ToList();
        Assert.All(toys, toy => Assert.InRange(toy, 1, 6));
        Assert.True(toys.Distinct().Count() > 1);
    }

    [Fact]
    public void J18_IntroFadesAndPauseStopsTimeAndMusic()
    {
        Level(1);
        // By 2.1 s the info text is hidden and the black bar is no longer fully opaque. By 3.1 s
        // the whole topic bar is hidden.
        Do("wait 2.1");
        Assert.False(Shown("Pause/TopicBar/Info"));
        Assert.DoesNotContain("color=(0, 0, 0, 1)", Line("Pause/TopicBar/Black"));
        Do("wait 1");
        Assert.False(Shown("Pause/TopicBar"));

        // While paused, holding right for half a second leaves the hero at 0. After unpausing, the
        // same hold gives 1.5, the run speed of 3 units a second.
        Do("click PauseScript.PauseButton", "hold Horizontal 1 0.5");
        Assert.True(Shown("Pause/PauseBar"));
        Assert.False(Shown("Music"));
        Assert.Equal(0, X("Hero1"));
        Do("click PauseScript.PauseButton", "hold Horizontal 1 0.5");
        Assert.False(Shown("Pause/PauseBar"));
        Assert.True(Shown("Music"));
        Assert.Equal(1.5f, X("Hero1"), 1);

        Do("click PauseScript.RestartButton");
        Assert.Equal(0, X("Hero1"));
        Assert.True(Shown("Pause/TopicBar/Info"));
        Do("click PauseScript.MenuButton");
        Assert.True(Shown("Canvas"));
        Assert.Equal(5, Count("sound: button"));
    }
}
