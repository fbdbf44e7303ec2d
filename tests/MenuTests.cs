/*
 * Starts the game at the main menu and checks the camera circling its target, the fps label, a
 * single AudioManager that starts the theme once across scene changes, the black fade before each
 * scene load, and the video ad on the soldier menu button as counted in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static string Fade() => Engine.Labels.First(l => l.StartsWith("[black"));

    [Fact]
    public void MainMenuOpensWithTheThemeAndCirclesItsCamera()
    {
        Game.Start();
        Vector3 before = Game.Obj("Main Camera").transform.position;
        Game.Do("frames 60");
        Assert.Equal(0, Engine.SceneIndex);
        Vector3 after = Game.Obj("Main Camera").transform.position;
        Assert.NotEqual(before, after);
        Vector3 target = Game.Obj("MenuTarget").transform.position;
        // Moving on a circle keeps the camera's distance to MenuTarget the same to three decimals.
        Assert.Equal(Vector3.Distance(before, target), Vector3.Distance(after, target), 3);
        Assert.Contains(Engine.Labels, l => l.EndsWith("fps)"));

        Game.Do("scr_Levelswitch.SoldierMenu", "frames 70", "scr_Levelswitch.MainMenu", "frames 70");
        Assert.Single(Engine.Live(), g => g.GetComponent<AudioManager>() != null);
        Assert.Equal(1, Engine.Played["Theme"]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MenuButtonsPlayTheirSoundFadeAndLoadTheirScene()
    {
        Game.Start(("firstTut", 1));
        Game.Do("frames 60");
        Assert.Equal("[black at alpha 0.00]", Fade());

        Game.Do("scr_Levelswitch.SoldierMenu", "frames 30");
        Assert.Equal(0, Engine.SceneIndex);
        // The fade rises 0.5 in 30 frames, and the scene loads once it reaches 1, within 61 frames
        // of the press.
        Assert.Equal("[black at alpha 0.50]", Fade());
        Game.Do("frames 31");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Equal("[black at alpha 1.00]", Fade());

        Game.Do("scr_Levelswitch.PlayGame", "frames 61");
        Assert.Equal(1, Engine.SceneIndex);
        Game.Do("scr_Levelswitch.MainMenu", "frames 61");
        Assert.Equal(0, Engine.SceneIndex);
        // One button sound is counted for each of the three presses.
        Assert.Equal(3, Engine.Played["Button"]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EveryThirdSoldierMenuShowsAVideoAdAndTheCountIsKept()
    {
        Game.Start(("Interstitialcount", 1));
        int videos = AdManager.Instance.videosShown;
        Game.Do("frames 1", "scr_Levelswitch.SoldierMenu");
        Assert.Equal(videos, AdManager.Instance.videosShown);
        // With the count at 1, the press shows no video and raises the count to 2. With the count
        // at 2, the next press shows a video and resets the count to 0.
        Assert.Equal(2, PlayerPrefs.GetInt("Interstitialcount"));

        Game.Do("frames 61", "frames 1", "scr_Levelswitch.SoldierMenu");
        Assert.Equal(videos + 1, AdManager.Instance.videosShown);
        Assert.Equal(0, PlayerPrefs.GetInt("Interstitialcount"));
    }
}
