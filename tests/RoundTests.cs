/*
 * Plays rounds of the javelin event: strides timed by Play.Stride against the arrow's position, a
 * throw with UpArrow, then the board's results. The round tests check that bests are kept in
 * PlayerPrefs, that achievements are reported from their thresholds, that running past the line
 * fails, and that reset restores the start.
 */
using UnityEngine;
using Xunit;

public class RoundTests {
    [Fact]
    public void StridesOnTheArrowsSidePushTheAthlete () {
        Play.Start();
        Play.Click("ButtonStart");
        player athlete = Play.Find<player>("Player");
        // The arrow is at its left end, so RightArrow counts as a stride but adds no speed.
        Play.Stride("RightArrow", -1);
        Assert.Equal("running_right", athlete.GetStatus());
        Assert.Equal(0, athlete.rigidbody2D.velocity.x);
        
        Play.Stride("RightArrow", 1);
        // A stride on the arrow's own side pushes the athlete to just under 1.
        Assert.InRange(athlete.rigidbody2D.velocity.x, 0.9f, 1);
        Assert.StartsWith("rating ", Play.Find<SpriteRenderer>("Rating").sprite.name);
        Assert.NotEqual(0, GameObject.Find("Marker").transform.localPosition.x);
        // With no stride for 1.2 s the athlete stops.
        Play.Run("wait 1.2");
        Assert.Equal("standing", athlete.GetStatus());
        
        // A touch on ButtonRun strides on whichever side the arrow is.
        Play.Stride("click ButtonRun", -1);
        Assert.Equal("running_right", athlete.GetStatus());
        Assert.True(athlete.rigidbody2D.velocity.x > 0);
    }
    
    [Fact]
    public void ThrowLandsBeyondTheLineAndKeepsTheBests () {
        // The bests are zeroed so this round must set new ones.
        PlayerPrefs.SetFloat("bestDistance", 0);
        PlayerPrefs.SetFloat("bestHeight", 0);
        PlayerPrefs.SetFloat("bestSpeed", 0);
        Play.Start();
        Play.Click("ButtonStart");
        // Fifteen well-timed strides build speed above 9 before the throw, and 10 s is enough for
        // the javelin to land.
        Play.RunUp(15);
        Play.Run("UpArrow");
        string landing = Play.Run("wait 10");
        Assert.Contains("achievement distance_hero", landing);
        Assert.Contains("New best!", landing);
        Assert.True(PlayerPrefs.GetFloat("bestDistance") > 100 && PlayerPrefs.GetFloat("bestSpeed") > 9);
        
        // Clicking Board starts a new round; three strides give a shorter throw, so the board
        // shows the stored best, formatted with "F".
        Play.Click("Board");
        Play.RunUp(3);
        Play.Run("UpArrow");
        Assert.Contains("Your best: " + PlayerPrefs.GetFloat("bestDistance").ToString("F"), Play.Run("wait 10"));
    }
    
    [Fact]
    public void AchievementsAreReportedFromTheirThresholds () {
        Play.Start();
        Play.Click("ButtonStart");
        Play.Run("wait 0.1");
        board scoreBoard = Play.Find<board>("Board");
        // The values passed are exactly the thresholds, and each achievement is reported, so the
        // thresholds are inclusive.
        string reached = Play.Output(() => scoreBoard.ShowSuccess(100, 30, 9));
        foreach (string id in new[] { "distance_hero", "height_hero", "speed_hero" }) Assert.Contains("achievement " + id, reached);
        Assert.DoesNotContain("achievement", Play.Output(() => scoreBoard.ShowSuccess(99.99f, 29.99f, 8.99f)));
    }
    
    [Fact]
    public void RunningPastTheLineWithTheJavelinFails () {
        Play.Start();
        Play.Click("ButtonStart");
        // Twelve strides with no throw carry the athlete past the line.
        Play.RunUp(12);
        string fall = Play.Run("wait 4");
        player athlete = Play.Find<player>("Player");
        Assert.Equal("fail", athlete.GetStatus());
        // The boo sound must play only once, not again on each later frame.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(fall, "sound boo"));
        Assert.Contains("FAIL", fall);
        // The max speed is cut to two decimals, not rounded: 9.876 becomes 987.6, floors to 987,
        // then 9.87.
        Assert.Contains("Max speed: " + Mathf.Floor(athlete.GetMaxSpeed() * 100) / 100 + " m/s", fall);
    }
    
    [Fact]
    public void ResetPutsEverythingBack () {
        Play.Start();
        Play.Click("ButtonStart");
        Play.RunUp(2);
        Play.Run("UpArrow");
        Play.Run("wait 0.2");
        // A reset while the javelin is in flight puts it back at -9.6, 2.0.
        Assert.EndsWith("javelin -9.6 2.0", Play.Click("ButtonReset"));
        
        Play.RunUp(2);
        Play.Run("UpArrow");
        Assert.Contains("Distance", Play.Run("wait 3"));
        // A click on Board after landing clears the speed and the arrow and places the athlete at
        // x -10.
        Assert.EndsWith("standing 0.00 m/s | arrow 0.00 | javelin -9.6 2.0", Play.Click("Board"));
        Assert.Equal(-10, GameObject.Find("Player").transform.position.x);
        Play.RunUp(1);
        // After a reset, the first RightArrow stride reports running_left.
        Assert.Equal("running_left", Play.Find<player>("Player").GetStatus());
    }
}
