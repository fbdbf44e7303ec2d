using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>Runs frames, holding the first enemy soldier a few steps in front of mine, until done says so.</summary>
    static void Face(string mine, System.Func<bool> done, int frames = 600)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            GameObject me = Game.Obj(mine), enemy = Engine.Live().FirstOrDefault(g => g.name == "enGlock");
            if (me != null && enemy != null) enemy.transform.position = me.transform.position + new Vector3(-5f, 0f, 0f);
            Game.Do("frames 1");
        }
    }

    [Fact]
    public void SoldiersLockOnShootAndADeathCreditsTheShooter()
    {
        var gc = Battle.Open(("GlockPercdamage", 500));
        var spawner = Game.Find<scr_my_spawner>();
        Game.Do("scr_my_spawner._Glock2", "frames 301");
        Assert.Equal(15, Game.Find<scr_en_spawner>().SoldierPoints);
        Face("myGlock", () => gc.myKills > 0);
        Assert.Equal(1, gc.myKills);
        Assert.Equal(1, gc.glockKillRound);
        Assert.Equal(2, gc.Money);
        Assert.Equal(17, spawner.SoldierPoints);
        Assert.True(Engine.Played["Shot"] > 3);
        Assert.True(Game.Obj("myGlock").GetComponent<scr_my_path>().health < 100f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ADeathCountsTowardTheWeaponThatKilledAndPaysTheOtherSide()
    {
        var gc = Battle.Open();
        Game.Do("scr_my_spawner._Sniper2", "frames 301");
        var enSpawner = Game.Find<scr_en_spawner>();
        Game.Obj("enGlock").GetComponent<scr_en_path>().TakeDamage(1000f, "Shotgun");
        Game.Obj("mySniper").GetComponent<scr_my_path>().TakeDamage(1000f, "Glock");
        Game.Do("frames 1");
        Assert.Equal(1, gc.remingtonKillRound);
        Assert.Equal(0, gc.glockKillRound);
        Assert.Equal(1, gc.enKills);
        Assert.Equal(15 + 9, enSpawner.SoldierPoints);
        Assert.Null(Game.Obj("mySniper"));
        Assert.Equal(0, Battle.Active("Bullet_s"));
    }

    [Fact]
    public void AnExplosiveRoundHurtsEveryEnemyInReach()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        en.SoldierPoints = 100;
        var enemies = Enumerable.Range(0, 3).Select(i => Object.Instantiate(en.AllSoldiers[0])).ToArray();
        Game.Do("frames 1");
        enemies[0].transform.position = new Vector3(0f, 0f, 0f);
        enemies[1].transform.position = new Vector3(0f, 0f, 1f);
        enemies[2].transform.position = new Vector3(0f, 0f, 6f);
        float health = enemies[0].GetComponent<scr_en_path>().health;

        GameObject prefab = Game.Find<scr_my_spawner>().Granat.GetComponent<scr_my_path>().bulletPreFab;
        var round = Object.Instantiate(prefab, new Vector3(0f, 0f, -2f), Quaternion.identity).GetComponent<Bullet_s>();
        round.Seek(enemies[0].transform);
        round.Seek(40f);
        round.Seek("Granadethrower");
        round.Seek(Vector3.zero);
        Game.Do("frames 30");
        Assert.Equal(health, enemies[0].GetComponent<scr_en_path>().health);
        Game.Do("frames 2");
        Assert.Equal(health - 40f, enemies[0].GetComponent<scr_en_path>().health);
        Assert.Equal(health - 40f, enemies[1].GetComponent<scr_en_path>().health);
        Assert.Equal(health, enemies[2].GetComponent<scr_en_path>().health);
        Assert.Equal(1, Engine.Played["Explosion"]);
    }

    [Fact]
    public void MyShotgunFiresItsVolleyAtAnEnemyInRange()
    {
        Battle.Open();
        Game.Do("scr_my_spawner._Shotgun2", "frames 301");
        int most = 0;
        Face("myShotgun", () => (most = System.Math.Max(most, Battle.Active("Bullet_s"))) >= 5, 300);
        Assert.Equal(5, most);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AStoredSpeedUpgradeMakesASoldierWalkFarther()
    {
        float Walked(int percent)
        {
            Battle.Open(("GlockPercspeed", percent));
            Game.Do("scr_my_spawner._Glock2", "frames 240");
            return 30f - Game.Obj("myGlock").transform.position.x;
        }
        float plain = Walked(0), upgraded = Walked(50);
        Assert.InRange(upgraded / plain, 1.45f, 1.5f);
    }
}
