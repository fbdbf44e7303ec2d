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
        Game.Do("scr_my_spawner._Glock2", "frames 50");
        Assert.Equal(25, spawner.SoldierPoints);
        Assert.Single(Engine.Live(), g => g.name == "myGlock");
        Assert.Equal(0.5f, slider.value, 3);

        Game.Do("scr_my_spawner._Glock2", "frames 50");
        Assert.Equal(25, spawner.SoldierPoints);
        Assert.Equal(1f, slider.value);
        Game.Do("scr_my_spawner._Glock2", "scr_my_spawner._RPG2", "frames 1");
        Assert.Equal(20, spawner.SoldierPoints);
        Assert.Equal(2, Engine.Live().Count(g => g.name == "myGlock"));
        Assert.Null(Game.Obj("myRPG"));
    }

    [Fact]
    public void UpgradesReachTheSoldiersThatAreCalledIn()
    {
        Battle.Open(("GlockPerchealth", 50), ("GlockPerccooldown", 100));
        var spawner = Game.Find<scr_my_spawner>();
        Assert.Equal(2f, spawner.cd_Glock);
        Game.Do("scr_my_spawner._Glock2", "frames 1");
        Assert.Equal(150f, Game.Obj("myGlock").GetComponent<scr_my_path>().health);
    }

    [Fact]
    public void EnemyWavesComeEveryDifficultyFramesAndPayOrLeave()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        Game.Do($"frames {300 - en.ttimer}");
        Assert.Null(Game.Obj("enGlock"));
        Game.Do("frames 2");
        Assert.Single(Engine.Live(), g => g.name == "enGlock");
        Assert.Equal(15, en.SoldierPoints);
        Game.Do("frames 903");
        Assert.Equal(3, Engine.Live().Count(g => g.name == "enGlock"));
        Assert.Equal(5, en.SoldierPoints);
    }

    [Fact]
    public void EnemyClassesFollowTheRound()
    {
        Battle.Open(("round", 25));
        var en = Game.Find<scr_en_spawner>();
        en.difficulty = 0;
        en.SoldierPoints = 100000;
        Game.Do("frames 150");
        var names = Engine.Live().Where(g => g.tag == "enemy" && g.name != "en_base").Select(g => g.name).Distinct().ToArray();
        Assert.Equal(new[] { "enAK74u", "enGlock", "enMagnum" }, names.OrderBy(n => n));
    }
}
