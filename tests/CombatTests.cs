using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    [Fact]
    public void MyShotgunFiresItsVolleyAtAnEnemyInRange()
    {
        Battle.Open();
        Game.Do("scr_my_spawner._Shotgun2");
        int most = 0;
        for (int i = 0; i < 1500 && most < 5; i++)
        {
            Game.Do("frames 1");
            most = System.Math.Max(most, Battle.Active("Bullet_s"));
        }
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
