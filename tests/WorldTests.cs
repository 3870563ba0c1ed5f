/*
 * A level, part 2: power-ups (J12), monsters (J13), scenery (J14), water (J15) and the camera
 * (J16).
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays level 1 (and levels 2 to 4 for tints) through the host, walking the hero with WalkUntil or
/// hold commands and waiting in game seconds. Positions, sprites, colours, velocities and states
/// are then read from the lines Host.Show prints. Level(1) launches, picks hero 1 in the menu and
/// loads scene 1. The expected coordinates and timings therefore hold for that level as it loads,
/// with Random seeded at launch.
/// </summary>
public class WorldTests : Play
{
    /// <summary>
    /// Counts the active bullet clones in the current Show output.
    /// </summary>
    int Bullets => Host.Show().Count(line => line.StartsWith("Bullet(Clone) ("));

    [Fact]
    public void J12_SuperGunMakesEachShotThreeBullets()
    {
        Level(1);
        Do("click Character.Shoot");
        Assert.Equal(1, Bullets);
        WalkUntil(1, () => Output.Contains("sound: supergun"));
        Assert.False(Shown("SuperGun"));
        // Two seconds later the first bullet is no longer shown, so the three counted come from
        // the one new shot.
        Do("wait 2", "click Character.Shoot");
        Assert.Equal(3, Bullets);
        Do("wait 0.04");
        float[] heights = Host.Show().Where(line => line.StartsWith("Bullet(Clone) (")).Select(line => Coordinate(line, 2)).ToArray();
        // Exactly one bullet is above 0.5 and one below, so the third flies at exactly 0.5.
        Assert.True(heights.Count(y => y > 0.5f) == 1 && heights.Count(y => y < 0.5f) == 1);
    }

    [Fact]
    public void J12_SuperArmMakesTheHeroCyanFastAndUnhurtUntilItWearsOff()
    {
        Level(1);
        // The arm pickup also prints the supergun sound, so the walk also waits for the SuperArm
        // object to be gone.
        WalkUntil(1, () => Output.Contains("sound: supergun") && !Shown("SuperArm"));
        Assert.Contains("color=(0, 1, 1, 1)", Line("Hero1/Sprite"));
        Assert.Contains(Host.Show(), line => line.StartsWith("Arm(Clone) ("));
        int hearts = Hearts;
        Do("click Character.ReciveDamage");
        Assert.Equal(hearts, Hearts);
        float x = X("Hero1");
        Do("hold Horizontal 1 0.5");
        // Half a second of walking covers 3 units with the arm and 2 units after it wears off, a
        // speed of 6 against 4 units per second.
        Assert.Equal(x + 3, X("Hero1"), 1);

        // The cyan tint is still there 28 seconds after pickup and gone half a second later.
        Do("wait 27.5");
        Assert.Contains("color=(0, 1, 1, 1)", Line("Hero1/Sprite"));
        Do("wait 0.5");
        Assert.DoesNotContain("color=", Line("Hero1/Sprite"));
        x = X("Hero1");
        Do("hold Horizontal 1 0.5");
        Assert.Equal(x + 2, X("Hero1"), 1);
        Do("wait 2", "click Character.ReciveDamage");
        Assert.Equal(hearts - 1, Hearts);
    }

    [Fact]
    public void J13_TouchingAMonsterHurtsTheHeroAndAnExplosionEnemyToo()
    {
        Level(1);
        // Touching the first monster removes it and leaves an explosion, with three hearts showing
        // afterwards.
        WalkUntil(1, () => !Shown("Monster"));
        Assert.Equal(3, Hearts);
        Assert.True(Shown("Explosion(Clone)"));
        Do("wait 0.4");
        // The next contact takes one heart, and the flying monster is still present.
        WalkUntil(1, () => Hearts == 2);
        Assert.True(Shown("FlyingMonster"));
    }

    [Fact]
    public void J13_WithSuperArmOnlyTheMonsterIsHurt()
    {
        Level(1);
        WalkUntil(1, () => !Shown("SuperArm"));
        int hearts = Hearts;
        // With the arm active, walking into the shootable monster removes it at no cost in hearts.
        WalkUntil(1, () => !Shown("ShootableMonster"));
        Assert.Equal(hearts, Hearts);
    }

    [Fact]
    public void J13_HerosBulletKillsAMonsterWithAnExplosion()
    {
        Level(1);
        // From x 22 onward, a shot reaches the monster within one second.
        WalkUntil(1, () => X("Hero1") >= 22);
        Do("click Character.Shoot", "wait 1");
        Assert.False(Shown("Monster"));
        Assert.Contains("sound: explosion", Output);
    }

    [Fact]
    public void J13_MonstersMoveTurnAndShoot()
    {
        Level(1);
        Do("wait 0.5");
        // After half a second the walking monster is at x 48 and the flying one at x 38. They flip
        // after 1.5 and 2 seconds in total.
        Assert.Equal(48, X("MoveableMonster"), 1);
        Assert.Equal(38, X("FlyingMonster"), 1);
        Do("wait 1");
        Assert.Contains("flipX", Line("FlyingMonster"));
        Do("wait 0.5");
        Assert.Contains("flipX", Line("MoveableMonster"));
        Assert.True(X("MoveableMonster") < 49.7f);

        Do("wait 0.1");
        // Enemy bullets use their own sprite with an orange tint.
        Assert.Contains("sprite=bulletEnemy color=(1, 0.5, 0, 1)", Line("Bullet(Clone)/Sprite"));
        Do("wait 2");
        // After two more seconds only one enemy bullet is left, at about x 55.
        Assert.Single(Host.Show(), line => line.StartsWith("Bullet(Clone) ("));
        Assert.Equal(55, X("Bullet(Clone)"), 0);
    }

    [Fact]
    public void J13_ObstacleHurtsAWalkingMonster()
    {
        Level(1);
        // The walking monster survives 3.4 seconds and is gone with an explosion by 3.8 seconds,
        // once it has reached the obstacle.
        Do("wait 3.4");
        Assert.True(Shown("MoveableMonster"));
        Do("wait 0.4");
        Assert.False(Shown("MoveableMonster"));
        Assert.Contains("sound: explosion", Output);
    }

    [Fact]
    public void J14_DestructibleBlockExplodesAndDropsByItsRandomIndex()
    {
        Level(1);
        var drops = new System.Collections.Generic.HashSet<string>();
        // Random is reseeded before each reload so that the block picks its private randomIndex
        // from that seed. The index is read through reflection: 0 or 1 drops a coin, 2 a diamond,
        // and anything else drops nothing. These three seeds together cover all three outcomes.
        foreach (int seed in new[] { 0, 1, 9 })
        {
            Random.InitState(seed);
            Do("load 1");
            int index = (int)typeof(DestructibleBlock).GetField("randomIndex", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Object.FindObjectOfType<DestructibleBlock>());
            WalkUntil(1, () => X("Hero1") >= 12);
            Do("click Character.Shoot", "wait 1");
            Assert.False(Shown("DestructibleBlock"));
            Assert.Equal(index <= 1, Shown("Coin(Clone)"));
            Assert.Equal(index == 2, Shown("Diamond(Clone)"));
            drops.Add(index <= 1 ? "coin" : index == 2 ? "diamond" : "nothing");
        }
        Assert.Equal(3, drops.Count);
    }

    [Fact]
    public void J14_BlocksAreTintedInLevelsTwoAndThree()
    {
        Launch();
        Do("load 2");
        // Level 2 ground and level 3 walls carry tints, while level 4 ground carries none.
        Assert.Contains("color=(1, 0.5, 1, 1)", Line("Ground"));
        Do("load 3");
        Assert.Contains("color=(0.4, 0.35, 1, 1)", Line("Wall"));
        Do("load 4");
        Assert.DoesNotContain("color=", Line("Ground"));
    }

    [Fact]
    public void J14_MovingPlatformShuttlesAndCarriesTheHero()
    {
        Level(1);
        Do("wait 4.1");
        // At 4.1 seconds the platform is at x 29.4.
        Assert.Equal(29.4f, X("MovingPlatform"), 1);
        // While standing on the platform the hero is listed as its child. It moves by the same
        // amount as the platform (to two decimals) until it walks off and is a root object again.
        WalkUntil(1, () => Shown("MovingPlatform/Hero1"));
        float hero = X("MovingPlatform/Hero1"), platform = X("MovingPlatform");
        Do("wait 0.5");
        Assert.Equal(X("MovingPlatform") - platform, X("MovingPlatform/Hero1") - hero, 2);
        Assert.NotEqual(hero, X("MovingPlatform/Hero1"));
        WalkUntil(1, () => Shown("Hero1"));
    }

    [Fact]
    public void J14_TipUnblockTriggerAndTrampolineReactToTheHero()
    {
        Level(1);
        WalkUntil(1, () => Shown("Tip/TipText"));
        Assert.Contains("sound: select", Output);
        WalkUntil(1, () => !Shown("Tip/TipText"));
        WalkUntil(-1, () => Shown("Tip/TipText"));
        // Two taps at (62, 2) leave the tip shown; a third tap, after one frame, hides it.
        Do("tap 62 2", "tap 62 2");
        Assert.True(Shown("Tip/TipText"));
        Do("tap 62 2", "wait 0.02");
        Assert.False(Shown("Tip/TipText"));

        WalkUntil(1, () => !Shown("UnblockTrigger"));
        // The unblock trigger disappears before the hero reaches x 11.
        Assert.True(X("Hero1") < 11);
        WalkUntil(1, () => Output.Contains("sound: trampoline"));
        // The trampoline sets the hero's velocity to exactly (0, 15).
        Assert.Contains("velocity=(0, 15)", Line("Hero1"));
    }

    [Fact]
    public void J15_WaterMakesTheHeroSwimWithBubblesAndJumpInWater()
    {
        Level(1);
        // The bulb sound marks the hero entering the water, which gives drag 5, gravity 0.5 and
        // State 4.
        WalkUntil(1, () => Output.Contains("sound: bulb"));
        Do("hold Horizontal 1 0.5");
        Assert.Contains("drag=5 gravity=0.5", Line("Hero1"));
        Assert.Contains("State=4", Line("Hero1"));
        WaitUntil(() => Shown("Bubble(Clone)"));
        // A bubble appears at y 1 and rises to y 2 within a second. The one at y 1.2 a further 1.2
        // seconds later is a new bubble, since only one is shown.
        Assert.Equal(1, Y("Bubble(Clone)"), 1);
        Do("wait 1");
        Assert.Equal(2, Y("Bubble(Clone)"), 1);
        Do("wait 1.2");
        Assert.Equal(1.2f, Y("Bubble(Clone)"), 1);
        Assert.Single(Host.Show(), line => line.StartsWith("Bubble(Clone) ("));
        // A jump in water plays only waterJump and sets State 2, which returns to 0 within a
        // second.
        Do("click Character.Jump", "wait 0.1");
        Assert.Contains("sound: waterJump", Output);
        Assert.DoesNotContain("sound: jump", Output);
        Assert.Contains("State=2", Line("Hero1"));
        Do("wait 1");
        Assert.Contains("State=0", Line("Hero1"));
        Do("click Character.Jump", "wait 0.1");
        Assert.Contains("State=2", Line("Hero1"));

        WalkUntil(1, () => X("Hero1") > 19.5f);
        // Past x 19.5 the hero is out of the water, with drag 0 and gravity 3 again, and the bulb
        // sound was printed only once.
        Assert.Contains("drag=0 gravity=3", Line("Hero1"));
        Assert.Equal(1, Count("sound: bulb"));
    }

    [Fact]
    public void J16_CameraFollowsTheHeroInsideTheBounds()
    {
        Level(1);
        Assert.Equal("Main Camera (0, 0)", Line("Main Camera"));
        Do("hold Horizontal 1 1");
        // After one second of walking the camera follows to (6.89, 1). Two more seconds stop it at
        // x 9, its bound.
        Assert.Equal("Main Camera (6.89, 1)", Line("Main Camera"));
        Do("hold Horizontal 1 2");
        Assert.Equal("Main Camera (9, 1)", Line("Main Camera"));
    }
}
