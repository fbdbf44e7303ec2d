/*
 * Steps the two tutorial guides through their tutgo calls and checks the text shown, where the
 * arrow sits, the pausing, and the saved firstTut flag. The soldier-screen guide is expected to be
 * absent once firstTut is 1, and the battlefield guide is expected to set that flag when it
 * finishes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    static void Click(string type, int times)
    {
        // Two frames follow each step, so the text and arrow are read only after the guide has
        // updated them.
        for (int i = 0; i < times; i++) Game.Do(type + ".tutgo", "frames 2");
    }

    static string Said() => Game.Obj("tut").GetComponent<Text>().text;

    [Fact]
    public void SoldierScreenGuideStepsThroughItsTextsAndArrowThenHides()
    {
        Game.Start();
        Game.Do("scr_Levelswitch.SoldierMenu", "frames 62");
        // The guide's text stays empty until the first step is taken.
        Assert.Equal("", Said());
        Click("Tutorial", 1);
        Assert.StartsWith("Hello, welcome", Said());
        Click("Tutorial", 3);
        Assert.StartsWith("Up here you can see your current soldier", Said());
        Assert.Equal(new Vector3(740f, 840f, 0f), Game.Obj("Arrow1").transform.position);
        Click("Tutorial", 4);
        Assert.StartsWith("If you are ready to start the war", Said());
        Assert.Equal(new Vector3(1680f, 825f, 0f), Game.Obj("Arrow1").transform.position);
        Assert.Equal(135f, Game.Obj("Arrow1").transform.rotation.eulerAngles.z, 2);
        Click("Tutorial", 1);
        Assert.Null(Game.Obj("Tutorial"));
        Assert.Null(Game.Obj("tut"));
    }

    [Fact]
    public void SoldierScreenGuideIsSkippedOnceSeen()
    {
        Game.Start(("firstTut", 1));
        Game.Do("scr_Levelswitch.SoldierMenu", "frames 62");
        Assert.Null(Game.Obj("Tutorial"));
        // Player.Run reports the call as unknown, which shows that no Tutorial object is left to
        // receive it.
        Assert.Equal("unknown: Tutorial.tutgo\n", Player.Run("Tutorial.tutgo"));
    }

    [Fact]
    public void BattlefieldGuidePausesStepsThroughResumesRemembersItselfAndLeavesTheButtonsWorking()
    {
        Game.Start();
        Game.Do("scr_Levelswitch.PlayGame", "frames 62");
        Assert.Equal(0f, Time.timeScale);
        Click("Tutorial2", 1);
        // The first step is expected to remove the Fade object.
        Assert.Null(Game.Obj("Fade"));
        Assert.StartsWith("This is the Battlefield", Said());
        Click("Tutorial2", 5);
        Assert.StartsWith("This is everthing you need to know", Said());
        Assert.Equal(0f, Time.timeScale);
        Click("Tutorial2", 1);
        Assert.Equal(1f, Time.timeScale);
        // The final step resumes time and stores firstTut as 1, the same flag the skip test starts
        // with.
        Assert.Equal(1, PlayerPrefs.GetInt("firstTut"));
        Assert.Null(Game.Obj("Tutorial2"));
        Game.Do("scr_Levelswitch.MainMenu", "frames 70");
        Assert.Equal(0, Engine.SceneIndex);
        // Leaving for the main menu must reach scene 0 without any logged errors.
        Assert.Empty(Engine.Errors);
    }
}
