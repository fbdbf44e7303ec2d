/*
 * Drives the battlefield camera controller through its button commands and checks three things:
 * the camera number stays between 1 and 7, only the chosen camera is active, and the button panel
 * shows on camera 1 but not on camera 7. It also checks that panning stops at bounds near x -26
 * and x 20 and that the Glock button sets its key.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    [Fact]
    public void CameraButtonsSwitchWithinOneToSevenAndPanWithinBounds()
    {
        Battle.Open();
        var cc = Game.Find<scr_cameracontroller>();
        // A sub press on camera 1 leaves it at 1. Below, eight add presses stop at 7, and six sub
        // presses step 7 back down to 1.
        Game.Do("scr_cameracontroller.sub", "frames 1");
        Assert.Equal(1, cc.pers);
        for (int i = 0; i < 8; i++) Game.Do("scr_cameracontroller.add");
        Game.Do("frames 1");
        Assert.Equal(7, cc.pers);
        Assert.True(cc.Camera7.activeSelf);
        Assert.False(cc.Camera1.activeSelf);
        Assert.False(cc.Buttons.activeSelf);
        for (int i = 0; i < 6; i++) Game.Do("scr_cameracontroller.sub");
        Game.Do("frames 1");
        Assert.True(cc.Camera1.activeSelf);
        Assert.True(cc.Buttons.activeSelf);
        Assert.False(cc.Camera7.activeSelf);

        // The left command keeps panning over later frames: 60 frames bring camera 1 to x = -6,
        // and 600 more leave it stopped just past -26. After left2 and right, it crosses to the
        // other bound near 20.
        Game.Do("scr_cameracontroller.left", "frames 60");
        Assert.Equal(-6f, cc.Camera1.transform.position.x, 3);
        Game.Do("frames 600");
        Assert.InRange(cc.Camera1.transform.position.x, -26.1f, -26f);
        Game.Do("scr_cameracontroller.left2", "scr_cameracontroller.right", "frames 1200");
        Assert.InRange(cc.Camera1.transform.position.x, 20f, 20.1f);

        Game.Do("scr_Buttons.Glock");
        Assert.True(Game.Find<scr_Buttons>().keyForGlock);
    }
}
