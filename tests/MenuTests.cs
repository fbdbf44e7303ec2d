using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithTheThemeAndCirclesItsCamera()
    {
        Game.Start();
        Vector3 before = Game.Obj("Main Camera").transform.position;
        Game.Do("frames 60");
        Assert.Equal(0, Engine.SceneIndex);
        Assert.Equal(1, Engine.Played["Theme"]);
        Assert.NotEqual(before, Game.Obj("Main Camera").transform.position);
        Assert.Contains(Engine.Labels, l => l.EndsWith("fps)"));
        Assert.Empty(Engine.Errors);
    }
}
