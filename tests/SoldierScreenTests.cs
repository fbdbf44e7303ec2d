/*
 * Opens the soldier screen from the menu and drives its buttons: next and prev page through ten
 * classes, recruit toggles a class for the battlefield HUD, and each Up button buys five percent
 * of an upgrade with dog tags. The checks read the page's Text objects and the values saved in
 * PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoldierScreenTests
{
    static scr_soldiercontroller Open(params (string key, int value)[] prefs)
    {
        Game.Start(prefs.Append(("firstTut", 1)).ToArray());
        // 62 frames let the fade finish and the soldier scene load.
        Game.Do("scr_Levelswitch.SoldierMenu", "frames 62");
        Assert.Equal(2, Engine.SceneIndex);
        return Game.Find<scr_soldiercontroller>();
    }

    static string Text(string name) => Game.Obj(name).GetComponent<Text>().text;

    [Fact]
    public void NextAndPrevShowEachClassWithinOneToTen()
    {
        Open(("round", 15), ("Money", 42), ("MagnumPercdamage", 10), ("MagnumPerccooldown", 5), ("magnumKill4Ever", 7));
        // prev on the first page, the Glock, stays there.
        Game.Do("scr_soldiercontroller.prev", "frames 1");
        Assert.Equal("Class: Glock", Text("TsClass"));
        Assert.Equal("Unlocked", Text("xLocked"));

        Game.Do("scr_soldiercontroller.next", "frames 1");
        Assert.Equal("Class: Magnum", Text("TsClass"));
        // The Magnum shows damage 20. Its stored 10 percent damage upgrade costs 10 dog tags and
        // its 5 percent cooldown upgrade costs 25, the same costs as for the Glock below.
        Assert.Equal("20", Text("Tdamage"));
        Assert.Equal("10%", Text("Mdamage"));
        Assert.Equal("Cost: 10DT", Text("Cost1"));
        Assert.Equal("Cost: 25DT", Text("Cost6"));
        Assert.Equal("Kills: 7", Text("sKills"));
        Assert.Equal("Unlocked", Text("xLocked"));
        Assert.Equal("DogTags: 42", Text("xPoints"));
        Assert.NotNull(Game.Obj("wMagnum"));
        Assert.Null(Game.Obj("wGlock"));

        // The third class is still locked at round 15, five rounds short.
        Game.Do("scr_soldiercontroller.next", "frames 1");
        Assert.Equal("5 Rounds to Unlock", Text("xLocked"));
        // Ten more next presses run past the last page, which stays at the tenth class, the Rpg.
        for (int i = 0; i < 10; i++) Game.Do("scr_soldiercontroller.next");
        Game.Do("frames 1");
        Assert.Equal("Class: Rpg", Text("TsClass"));
        Assert.Equal("75 Rounds to Unlock", Text("xLocked"));
    }

    [Fact]
    public void RecruitedClassesGetHudSlidersOnTheBattlefield250Apart()
    {
        Open(("round", 10));
        Game.Do("scr_soldiercontroller.recruit", "scr_soldiercontroller.next", "scr_soldiercontroller.recruit", "frames 1");
        Assert.Equal(1f, Game.Obj("SLactive").GetComponent<Slider>().value);

        Game.Do("scr_Levelswitch.PlayGame", "frames 62");
        Assert.Equal(1, Engine.SceneIndex);
        // HUD sliders are placed in recruit order from x = -500, 250 apart, and a class not
        // recruited gets none.
        Assert.Equal(new Vector2(-500f, -370f), ((RectTransform)Game.Obj("Glock").transform).anchoredPosition);
        Assert.Equal(new Vector2(-250f, -370f), ((RectTransform)Game.Obj("Magnum").transform).anchoredPosition);
        Assert.Null(Game.Obj("AK74u"));
    }

    [Fact]
    public void RecruitTogglesAClassRefusesALockedOneAndStopsAtFive()
    {
        var sc = Open(("round", 40));
        // Two presses on the Glock page select it and then deselect it again, in PlayerPrefs as
        // well.
        Game.Do("scr_soldiercontroller.recruit", "frames 1", "scr_soldiercontroller.recruit", "frames 1");
        Assert.False(sc.SelectedGlock);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedGlock"));

        // Recruit then next on each of pages 1 to 6 selects the five classes up to Shotgun and
        // leaves AN94 off, ending on page 7.
        for (int page = 1; page <= 6; page++)
            Game.Do("scr_soldiercontroller.recruit", "frames 1", "scr_soldiercontroller.next", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedShotgun"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedAN94"));
        Assert.Equal(5, new[] { sc.intGlock, sc.intMagnum, sc.intAk74u, sc.intG3, sc.intShotgun, sc.intAn94 }.Sum());

        // Going back two pages to Shotgun, recruit now deselects it, leaving four selected. AN94
        // is still refused though fewer than five are chosen, which marks it as locked at round
        // 40.
        Game.Do("scr_soldiercontroller.prev", "scr_soldiercontroller.prev", "scr_soldiercontroller.recruit", "frames 1",
            "scr_soldiercontroller.next", "scr_soldiercontroller.recruit", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedShotgun"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedAN94"));
    }

    [Fact]
    public void EachUpButtonPaysItsCostAndAddsFivePercent()
    {
        var sc = Open(("Money", 100), ("GlockPercdamage", 10), ("GlockPerccooldown", 5));
        string[,] buttons =
        {
            { "UpDamage", "GlockPercdamage" }, { "UpFirerate", "GlockPercfireRate" }, { "UpHealth", "GlockPerchealth" },
            { "UpRange", "GlockPercrange" }, { "UpSpeed", "GlockPercspeed" }, { "UpCooldown", "GlockPerccooldown" },
            { "UpArmor", "GlockPercarmor" },
        };
        // These are the costs expected at the stored percents: damage at 10 costs 10, cooldown at
        // 5 costs 25, and the upgrades still at 0 cost nothing.
        int[] costs = { 10, 0, 0, 0, 0, 25, 0 };
        int money = 100;
        for (int i = 0; i < 7; i++)
        {
            int before = PlayerPrefs.GetInt(buttons[i, 1]);
            Game.Do("scr_soldiercontroller." + buttons[i, 0]);
            money -= costs[i];
            Assert.Equal(before + 5, PlayerPrefs.GetInt(buttons[i, 1]));
            Assert.Equal(money, PlayerPrefs.GetInt("Money"));
        }
        // Seven button sounds for the seven Up presses, plus the one from the menu press in Open.
        Assert.Equal(7, Engine.Played["Button"] - 1);
    }

    [Fact]
    public void AnUpgradeIsRefusedUnlessDogTagsExceedItsCost()
    {
        Open(("Money", 15), ("GlockPercdamage", 15), ("GlockPerccooldown", 5));
        // Neither upgrade goes through with 15 dog tags, so nothing is spent and both percents
        // stay where they were.
        Game.Do("scr_soldiercontroller.UpDamage", "scr_soldiercontroller.UpCooldown");
        Assert.Equal(15, PlayerPrefs.GetInt("GlockPercdamage"));
        Assert.Equal(5, PlayerPrefs.GetInt("GlockPerccooldown"));
        Assert.Equal(15, PlayerPrefs.GetInt("Money"));
    }
}
