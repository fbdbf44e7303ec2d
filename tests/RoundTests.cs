/*
 * Plays rounds on the battlefield and reads the HUD through its named Text and Slider objects:
 * round number, timer, base health bars, the win or lose banner and the saved totals. It also
 * checks that a HUD slider moves only once on a 2D trigger.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    static string Text(string name) => Game.Obj(name).GetComponent<Text>().text;
    static float Bar(string name) => Game.Obj(name).GetComponent<Slider>().value;

    [Fact]
    public void TheRoundShowsItsNumberTimerAndBaseHealthWithTheBannerHidden()
    {
        var gc = Battle.Open(("round", 3));
        float start = gc.time_t;
        Game.Do("frames 120");
        // 120 frames advance time_t by 2, so each frame counts 1/60 of a second. The timer shows
        // "0:" followed by the time to one decimal.
        Assert.Equal(2f, gc.time_t - start, 3);
        Assert.Equal("0:" + gc.time_t.ToString("f1"), Text("timerText"));
        Assert.Equal("Round 3", Text("round"));
        Assert.Equal("230", Text("Health"));
        Assert.False(AdManager.Instance.bannerShown);

        Game.Obj("en_base").GetComponent<scr_en_path>().TakeDamage(115f, "Glock");
        Game.Do("frames 2");
        // Taking 115 halves the enemy base's bar, so its full health is 230.
        Assert.Equal(0.5f, Bar("enhealthbar"), 3);
        Assert.Equal(1f, Bar("myhealthbar"));

        Game.Obj("en_base").GetComponent<scr_en_path>().TakeDamage(115f, "Glock");
        Game.Do("frames 3");
        // The second 115 brings the enemy base to zero. From then on the ad banner shows and the
        // timer text stops changing.
        Assert.True(AdManager.Instance.bannerShown);
        string stopped = Text("timerText");
        Game.Do("frames 60");
        Assert.Equal(stopped, Text("timerText"));
    }

    [Fact]
    public void AWonRoundShowsTheWinnerSavesTotalsAndRaisesTheRound()
    {
        var gc = Battle.Open(("round", 4), ("SelectedGlock", 1), ("myTotKills", 10), ("glockKill4Ever", 3));
        Game.Do("frames 1");
        Assert.NotNull(Game.Obj("Glock"));
        Game.Obj("en_base").GetComponent<scr_en_path>().TakeDamage(1000f, "Glock");
        Game.Do("frames 2");
        Assert.Equal("You Won", Text("WinLose"));
        Assert.True(gc.DeathMenu.activeSelf);
        Assert.Null(Game.Obj("Glock"));
        Assert.False(gc.mySpawn.activeSelf);
        // The round rises from 4 to 5, and both kill totals grow by one, the base being the
        // round's only kill, dealt as Glock.
        Assert.Equal(5, PlayerPrefs.GetInt("round"));
        Assert.Equal(11, PlayerPrefs.GetInt("myTotKills"));
        Assert.Equal(4, PlayerPrefs.GetInt("glockKill4Ever"));
    }

    [Fact]
    public void ALostRoundKeepsTheRound()
    {
        var gc = Battle.Open(("round", 4), ("enTotKills", 2));
        Game.Obj("my_base").GetComponent<scr_my_path>().TakeDamage(1000f, "Glock");
        Game.Do("frames 2");
        Assert.Equal("Enemy Won", Text("WinLose"));
        Assert.False(gc.enSpawn.activeSelf);
        // A loss keeps round 4 and adds the enemy's one kill to enTotKills, taking it from 2 to 3.
        Assert.Equal(4, PlayerPrefs.GetInt("round"));
        Assert.Equal(3, PlayerPrefs.GetInt("enTotKills"));
    }

    [Fact]
    public void AHudSliderMovesOnceOnItsTrigger()
    {
        Battle.Open(("SelectedGlock", 1));
        Game.Do("frames 1");
        var hud = (RectTransform)Game.Obj("Glock").transform;
        Assert.Equal(-500f, hud.anchoredPosition.x);
        // A 2D collider with a rigidbody placed on the slider sets off its trigger and moves it
        // from -500 to -250. The second time, it moves no further.
        var marker = new GameObject("marker", typeof(Collider2D), typeof(Rigidbody2D));
        marker.transform.position = hud.position;
        Game.Do("frames 1");
        Assert.Equal(-250f, hud.anchoredPosition.x);
        marker.transform.position = hud.position;
        Game.Do("frames 2");
        Assert.Equal(-250f, hud.anchoredPosition.x);
    }
}
