/*
 * Plays battles frame by frame and checks that soldiers of each side shoot an enemy close by, that
 * a bullet hurts whichever soldier it touches, and that an explosive round damages the enemies
 * within reach. It also checks that a death is credited to the killing weapon and pays the
 * killer's side. Face holds a meeting in place between frames, and Fire sets up a single shot by
 * hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>Runs frames, holding the first enemy soldier a few steps in front of mine (or beside it), until done says so.</summary>
    static void Face(string mine, System.Func<bool> done, int frames = 600, Vector3? offset = null)
    {
        // done is tested before each frame, so the loop stops at the first frame after it turns
        // true, or after the given number of frames at most.
        for (int i = 0; i < frames && !done(); i++)
        {
            // Both soldiers are looked up afresh each frame, since either may die. While one is
            // missing, nothing is moved but the frame still runs.
            GameObject me = Game.Obj(mine), enemy = Engine.Live().FirstOrDefault(g => g.name == "enGlock");
            if (me != null && enemy != null) enemy.transform.position = me.transform.position + (offset ?? new Vector3(-5f, 0f, 0f));
            Game.Do("frames 1");
        }
    }

    [Fact]
    public void SoldiersLockOnShootAndADeathCreditsTheShooter()
    {
        // The Glock fights with a stored 500 percent damage upgrade. 301 frames after it spawns,
        // the enemy spawner holds 15 points.
        var gc = Battle.Open(("GlockPercdamage", 500));
        var spawner = Game.Find<scr_my_spawner>();
        Game.Do("scr_my_spawner._Glock2", "frames 301");
        Assert.Equal(15, Game.Find<scr_en_spawner>().SoldierPoints);
        Face("myGlock", () => gc.myKills > 0);
        // After my Glock's first kill, the kill is counted in the round's Glock tally and my side
        // has 2 dog tags and 17 soldier points. The Glock has also lost health, so the enemy fired
        // back.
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
        // A kill dealt as Shotgun is counted under remingtonKillRound, not the Glock tally. My
        // sniper's death pays the enemy spawner 9 points on top of the 15 it holds after 301
        // frames.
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

    /// <summary>Fires a Bullet_s or Bullet_e round of the prefab from (x, 0, -2) along +z for 25 damage, aimed at target.</summary>
    static void Fire(GameObject prefab, float x, Transform target)
    {
        GameObject round = Object.Instantiate(prefab, new Vector3(x, 0f, -2f), Quaternion.identity);
        // The cast to object lets ?? pick whichever of the two bullet types the prefab carries.
        // dynamic then chooses each Seek overload at run time by the argument's type: target,
        // damage, weapon name, then direction.
        dynamic shot = (object)round.GetComponent<Bullet_s>() ?? round.GetComponent<Bullet_e>();
        shot.Seek(target);
        shot.Seek(25f);
        shot.Seek("Glock");
        shot.Seek(Vector3.forward);
    }

    [Fact]
    public void ABulletHurtsTheSoldierItTouchesNotTheOneItWasAimedAt()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        en.SoldierPoints = 100;
        var my = Game.Find<scr_my_spawner>();
        // Each side gets one soldier near and one far along z. Each round starts at z = -2 in the
        // lane of the other side's near soldier and is aimed at the far one at z = 20.
        GameObject enNear = Object.Instantiate(en.AllSoldiers[0]), enFar = Object.Instantiate(en.AllSoldiers[0]);
        GameObject myNear = Object.Instantiate(my.Glock), myFar = Object.Instantiate(my.Glock);
        Game.Do("frames 1");
        enNear.transform.position = new Vector3(0f, 0f, 0f);
        enFar.transform.position = new Vector3(0f, 0f, 20f);
        myNear.transform.position = new Vector3(10f, 0f, 0f);
        myFar.transform.position = new Vector3(10f, 0f, 20f);

        Fire(my.Glock.GetComponent<scr_my_path>().bulletPreFab, 0f, enFar.transform);
        Fire(en.AllSoldiers[0].GetComponent<scr_en_path>().bulletPreFab, 10f, myFar.transform);
        Game.Do("frames 2");
        // Each round hit the first soldier in its path, 2 units ahead, taking 25 from the enemy's
        // 150 and from my Glock's 100. The soldiers the rounds were aimed at are untouched.
        Assert.Equal(150f - 25f, enNear.GetComponent<scr_en_path>().health);
        Assert.Equal(150f, enFar.GetComponent<scr_en_path>().health);
        Assert.Equal(100f - 25f, myNear.GetComponent<scr_my_path>().health);
        Assert.Equal(100f, myFar.GetComponent<scr_my_path>().health);
    }

    [Fact]
    public void AnExplosiveRoundHurtsEveryEnemyInReachThoughItsTargetIsGone()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        en.SoldierPoints = 100;
        var enemies = Enumerable.Range(0, 4).Select(i => Object.Instantiate(en.AllSoldiers[0])).ToArray();
        Game.Do("frames 1");
        enemies[0].transform.position = new Vector3(0f, 0f, 0f);
        enemies[1].transform.position = new Vector3(0f, 0f, 1f);
        enemies[2].transform.position = new Vector3(0f, 0f, 6f);
        float health = enemies[0].GetComponent<scr_en_path>().health;

        GameObject prefab = Game.Find<scr_my_spawner>().Granat.GetComponent<scr_my_path>().bulletPreFab;
        var round = Object.Instantiate(prefab, new Vector3(0f, 0f, -2f), Quaternion.identity).GetComponent<Bullet_s>();
        round.Seek(enemies[3].transform);
        round.Seek(40f);
        round.Seek("Granadethrower");
        round.Seek(Vector3.zero);
        // The round's target is killed before the first frame, and the round's direction is zero.
        enemies[3].GetComponent<scr_en_path>().TakeDamage(1000f, "Glock");
        // No damage lands within 30 frames. By frame 32 the blast has taken 40 from the enemies at
        // z 0 and z 1 but not from the one at z 6, and the explosion sound has played once.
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
        // Face stops once five Bullet_s are live at once, and most shows the count never went past
        // five.
        Face("myShotgun", () => (most = System.Math.Max(most, Battle.Active("Bullet_s"))) >= 5, 300);
        Assert.Equal(5, most);
        Assert.Empty(Engine.Errors);

        // A fast shotgun whose volleys miss comes to the end of its pool of 30 and goes on firing.
        Battle.Open(("ShotgunPercfireRate", 1000));
        Game.Do("scr_my_spawner._Shotgun2", "frames 301");
        Game.Obj("enGlock").GetComponent<Collider>().radius = -1f;
        most = 0;
        // This done check can never be true, so Face runs all 200 frames and most ends as the peak
        // count of live Bullet_s. Here it must be 30, with the enemy 5 units along z and its
        // collider radius negative.
        Face("myShotgun", () => (most = System.Math.Max(most, Battle.Active("Bullet_s"))) < 0, 200, new Vector3(0f, 0f, 5f));
        Assert.Equal(30, most);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASoldierWhoseTargetDiedHoldsFireUntilItLooksAgain()
    {
        Battle.Open();
        var en = Game.Find<scr_en_spawner>();
        en.SoldierPoints = 100;
        GameObject enemy = Object.Instantiate(en.AllSoldiers[0]);
        Game.Do("frames 1");
        // The enemy is placed 25 units away on x, and two frames after the shotgun spawns, its
        // first volley of five is in flight.
        enemy.transform.position = new Vector3(25f, 0f, 0f);
        Game.Do("scr_my_spawner._Shotgun2", "frames 2");
        var shotgun = Game.Obj("myShotgun").GetComponent<scr_my_path>();
        Assert.Equal(5, Battle.Active("Bullet_s"));
        enemy.GetComponent<scr_en_path>().TakeDamage(1000f, "Glock");
        // After the target's death, 110 frames leave the countdown below zero, which the test
        // takes as no new volley having been fired.
        Game.Do("frames 110");
        Assert.True(shotgun.fireCountdown < 0f);

        Game.Do("scr_my_spawner._Glock2", "frames 1");
        GameObject mine = Game.Obj("myGlock");
        mine.transform.position = new Vector3(-25f, 0f, 0f);
        // This is the mirror case: an enemy shotgun, the fifth entry of AllSoldiers, faces my
        // Glock 25 units away on the other side.
        var enShotgun = Object.Instantiate(en.AllSoldiers[4]).GetComponent<scr_en_path>();
        Game.Do("frames 2");
        Assert.Equal(5, Battle.Active("Bullet_e"));
        mine.GetComponent<scr_my_path>().TakeDamage(1000f, "Glock");
        Game.Do("frames 110");
        Assert.True(enShotgun.fireCountdown < 0f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AStoredSpeedUpgradeMakesASoldierWalkFarther()
    {
        float Walked(int percent)
        {
            Battle.Open(("GlockPercspeed", percent));
            Game.Do("scr_my_spawner._Glock2", "frames 240");
            // Distance walked from x = 30 after 240 frames.
            return 30f - Game.Obj("myGlock").transform.position.x;
        }
        float plain = Walked(0), upgraded = Walked(50);
        // A 50 percent speed upgrade should give up to 1.5 times the distance. For example, 20
        // units plain must become 29 to 30 units upgraded.
        Assert.InRange(upgraded / plain, 1.45f, 1.5f);
    }
}
