/*
 * Checks scene layout and motion: the cameras follow the javelin, clouds drift left and wrap
 * around, and the menu button and sound toggle sit at the top edge. Positions are compared to
 * three decimal places, or one for the clouds.
 */
using UnityEngine;
using Xunit;

public class SceneTests {
    [Fact]
    public void CamerasFollowTheJavelin () {
        Play.Start();
        Play.Click("ButtonStart");
        Play.RunUp(2);
        Vector3 javelin = GameObject.Find("Javelin").transform.position;
        Vector3 view = GameObject.Find("Main Camera").transform.position;
        // The main camera stays 6 units ahead of the javelin and 2 above it.
        Assert.Equal(javelin.x + 6, view.x, 3);
        Assert.Equal(javelin.y + 2, view.y, 3);
        // The cloud cameras move by half and a third of the javelin's x, so their layers drift
        // more slowly.
        Assert.Equal(javelin.x / 2 + 6, GameObject.Find("CloudCamera1").transform.position.x, 3);
        Assert.Equal(javelin.x / 3 + 6, GameObject.Find("CloudCamera2").transform.position.x, 3);
    }
    
    [Fact]
    public void CloudsDriftLeftAndComeBackAtTheRight () {
        Play.Start();
        Play.Click("ButtonStart");
        Play.Run("wait 0.1");
        // The first small cloud starts at x -5 and drifts at a quarter unit a second.
        Transform cloud = GameObject.Find("Cloud(Clone)").transform;
        Assert.Equal(LayerMask.NameToLayer("Clouds2"), cloud.gameObject.layer);
        Assert.Equal(-5, cloud.position.x, 1);
        Play.Run("wait 10");
        // Ten seconds at 0.25 units a second moves the cloud 2.5 units, from -5 to -7.5.
        Assert.Equal(-7.5f, cloud.position.x, 1);
        Play.Run("wait 11");
        // Another 11 s would take it to -10.25, so a position near 10 shows it was moved back to
        // the right.
        Assert.InRange(cloud.position.x, 9.5f, 11);
    }
    
    [Fact]
    public void MenuButtonAndSoundToggleSitAtTheTop () {
        Play.Start();
        Play.Click("ButtonAbout");
        Play.Run("wait 0.1");
        // The camera is 10 units high and 15 wide; sprites are 1 unit square, set in by 0.02.
        Vector3 menuButton = GameObject.Find("ButtonMenu").transform.position;
        Vector3 toggle = GameObject.Find("SoundToggle").transform.position;
        Assert.Equal(0, menuButton.x, 3);
        // The top edge at 5, less half a sprite and 0.02, gives 4.48.
        Assert.Equal(4.48f, menuButton.y, 3);
        // The left edge at -7.5, plus 0.5 and 0.02, gives -6.98.
        Assert.Equal(-6.98f, toggle.x, 3);
        Assert.Equal(4.48f, toggle.y, 3);
    }
}
