/*
 * Drives whole battle scenes through the Game, Battle and Engine helpers and checks the two
 * spawners from the outside. On the player side it checks that calling in a soldier pays points
 * and starts a cooldown shown on a slider, that the guide's pause freezes cooldowns and fire
 * countdowns, and that shop upgrades reach spawned soldiers. On the enemy side it checks that
 * waves are timed, paid from points, and limited to the classes the round allows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpawnerTests
{
    [Fact]
    public void CallingInASoldierPaysItsCostAndStartsItsCooldown()
    {
        Battle.Open(("round", 5));
        var spawner = Game.Find<scr_my_spawner>();
        Slider slider = spawner.sl_Glock;
        Assert.Equal(30, spawner.SoldierPoints);
        // After fifty frames the Glock slider is expected at 0.5, and 5 points are taken from the
        // starting 30.
        Game.Do("scr_my_spawner._Glock2", "frames 50");
        Assert.Equal(25, spawner.SoldierPoints);
        Assert.Single(Engine.Live(), g => g.name == "myGlock");
        Assert.Equal(0.5f, slider.value, 3);

        // A second call during the cooldown is refused. Points stay at 25, and fifty more frames
        // fill the slider to 1.
        Game.Do("scr_my_spawner._Glock2", "frames 50");
        Assert.Equal(25, spawner.SoldierPoints);
        Assert.Equal(1f, slider.value);
        // Both calls run in the same frame, but only one more Glock appears and no RPG does, so
        // only 5 points are paid.
        Game.Do("scr_my_spawner._Glock2", "scr_my_spawner._RPG2", "frames 1");
        Assert.Equal(20, spawner.SoldierPoints);
        Assert.Equal(2, Engine.Live().Count(g => g.name == "myGlock"));
        Assert.Null(Game.Obj("myRPG"));
    }

    [Fact]
    public void CooldownsAndFireCountdownsHoldWhileTheGuidePausesTheBattle()
    {
        Game.Start();
        Game.Do("scr_Levelswitch.PlayGame", "frames 70");
        Assert.Equal(0f, Time.timeScale);
        var spawner = Game.Find<scr_my_spawner>();
        // Places an enemy soldier from the enemy spawner's first prefab, so that both sides have a
        // fire countdown to watch during the pause.
        Object.Instantiate(Game.Find<scr_en_spawner>().AllSoldiers[0]);
        Game.Do("scr_my_spawner._Glock2", "frames 1");
        var mine = Game.Obj("myGlock").GetComponent<scr_my_path>();
        var theirs = Game.Obj("enGlock").GetComponent<scr_en_path>();
        float myCountdown = mine.fireCountdown, theirCountdown = theirs.fireCountdown;
        Game.Do("frames 60");
        Assert.Equal(0f, spawner.sl_Glock.value);
        Assert.Equal(myCountdown, mine.fireCountdown);
        Assert.Equal(theirCountdown, theirs.fireCountdown);

        // Seven guide steps end the tutorial and restore time scale 1. Thirty frames of cooldown
        // then put the Glock slider between 0.3 and 0.4.
        for (int i = 0; i < 7; i++) Game.Do("Tutorial2.tutgo", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Game.Do("frames 30");
        Assert.InRange(spawner.sl_Glock.value, 0.3f, 0.4f);
    }

    [Fact]
    public void UpgradesReachTheSoldiersThatAreCalledIn()
    {
        Battle.Open(("GlockPerchealth", 50), ("GlockPerccooldown", 100));
        var spawner = Game.Find<scr_my_spawner>();
        // With GlockPerccooldown at 100, the Glock cooldown is expected to read 2.
        Assert.Equal(2f, spawner.cd_Glock);
        Game.Do("scr_my_spawner._Glock2", "frames 1");
        Assert.Equal(150f, Game.Obj("myGlock").GetComponent<scr_my_path>().health);
    }

    [Fact]
    public void EnemyWavesComeEveryDifficultyFramesAndPayOrLeave()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        // ttimer is read at run time, so these frames stop just short of the first wave whatever
        // value the timer starts at.
        Game.Do($"frames {300 - en.ttimer}");
        Assert.Null(Game.Obj("enGlock"));
        Game.Do("frames 2");
        Assert.Single(Engine.Live(), g => g.name == "enGlock");
        Assert.Equal(15, en.SoldierPoints);
        // Within 903 frames two more Glocks arrive, and points fall from 15 to 5, which is 5 for
        // each Glock.
        Game.Do("frames 903");
        Assert.Equal(3, Engine.Live().Count(g => g.name == "enGlock"));
        Assert.Equal(5, en.SoldierPoints);
    }

    [Fact]
    public void EnemyClassesFollowTheRound()
    {
        string[] Classes(int round)
        {
            Battle.Open(("round", round));
            var en = Game.Find<scr_en_spawner>();
            // Zero difficulty and a large point pool are set so that 150 frames are enough to show
            // every class the round allows.
            en.difficulty = 0;
            en.SoldierPoints = 100000;
            Game.Do("frames 150");
            // Collects the distinct, sorted names of enemy-tagged objects, leaving out the enemy
            // base.
            return Engine.Live().Where(g => g.tag == "enemy" && g.name != "en_base").Select(g => g.name).Distinct().OrderBy(n => n).ToArray();
        }
        Assert.Equal(new[] { "enAK74u", "enGlock", "enMagnum" }, Classes(25));
        Assert.Contains("enRPG", Classes(95));
    }
}
