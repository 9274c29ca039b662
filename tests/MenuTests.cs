/*
 * Each test drives the menu through the Play helpers, clicking buttons by name and reading what
 * the game printed. Play.Run appends the status line last, so EndsWith checks the scene the status
 * names. Each test begins with Play.Start, which sets the sign-in answer to true and starts the
 * host with a high-score type, googleplay unless given.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
    [Fact]
    public void ButtonsOpenTheirScenesOnce () {
        Play.Start();
        string about = Play.Click("ButtonAbout");
        Assert.Contains("sound click", about);
        Assert.EndsWith("about", about);
        // A second click within 0.1 s is ignored.
        Assert.Equal("about", Play.Run("click ButtonMenu").Trim());
        Assert.Contains("open http://www.freesfx.co.uk", Play.Click("ButtonAboutLink"));
        Assert.EndsWith("menu", Play.Click("ButtonMenu"));
        Assert.EndsWith("howto", Play.Click("ButtonHowToPlay"));
        Assert.EndsWith("menu", Play.Click("ButtonMenu"));
        // Here the scene name is checked at the start of the second printed line, not at the end
        // of the output.
        Assert.StartsWith("game", Play.Click("ButtonStart").Split('\n')[1]);
        Assert.EndsWith("menu", Play.Click("ButtonMenuFromGame"));
    }
    
    [Fact]
    public void PressShowsThePressedSpriteOnlyOnAnOpaqueButton () {
        Play.Start();
        Play.Run("wait 0.1");
        SpriteRenderer start = Play.Find<SpriteRenderer>("ButtonStart");
        Input.mousePosition = Camera.main.WorldToScreenPoint(start.transform.position);
        // At half alpha the press is ignored, so after this frame the sprite keeps its plain name.
        start.color = new Color(1, 1, 1, 0.5f);
        Input.mouseDown = true;
        Engine.Frame();
        Assert.Equal("ButtonStart", start.sprite.name);
        start.color = new Color(1, 1, 1, 1);
        Engine.Frame();
        // mouseDown is cleared only after the frame with full alpha, so that frame sees the press.
        Input.mouseDown = false;
        Assert.Equal("ButtonStart pressed", start.sprite.name);
        Input.mouseUp = true;
        Engine.Frame();
        Input.mouseUp = false;
        Assert.Equal("ButtonStart", start.sprite.name);
    }
    
    [Fact]
    public void SoundToggleMutesEverythingAndIsKept () {
        Play.Start();
        Play.Click("SoundToggle");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn", 1));
        Assert.Equal("sound off", Play.Find<SpriteRenderer>("SoundToggle").sprite.name);
        // Removing the status text "sound off" first means any remaining "sound" would be a sound
        // that played.
        Assert.DoesNotContain("sound", Play.Click("ButtonStart").Replace("sound off", ""));
        // The wait lets the game scene's audio sources take up the muted setting.
        Play.Run("wait 0.02");
        Assert.True(Play.Find<AudioSource>("Board").mute && Play.Find<AudioSource>("Player").mute);
        
        Play.Find<global>("Global").ToggleMusicSound();
        Play.Run("wait 0.02");
        Assert.False(Play.Find<AudioSource>("Board").mute || Play.Find<AudioSource>("Player").mute);
        // Moving to another scene checks that the restored setting is kept and the toggle shows
        // sound on.
        Play.Click("ButtonMenuFromGame");
        Play.Click("ButtonHowToPlay");
        Play.Run("wait 0.02");
        Assert.Equal("sound on", Play.Find<SpriteRenderer>("SoundToggle").sprite.name);
    }
    
    [Fact]
    public void ScreensOpenAfterSignInOrShowTheTooltip () {
        Play.Start();
        string direct = Play.Click("ButtonHighscore");
        Assert.Contains("leaderboard shown", direct);
        Assert.DoesNotContain("signed in", direct);
        
        // With the local type a click first signs in, and the screen opens only after that.
        Play.Start("local");
        Assert.Matches("signed in\\s+achievements shown", Play.Click("ButtonAchievements"));
        Social.signInAnswer = false;
        Assert.DoesNotContain("leaderboard", Play.Click("ButtonHighscore"));
        SpriteRenderer tip = Play.Find<SpriteRenderer>("Tooltip");
        Assert.Equal(1, tip.color.a);
        // It holds 1.5 s whatever is clicked meanwhile, then fades out in about 0.5 s.
        Play.Run("wait 1.2");
        // Click adds 0.12 s, so this lands 1.32 s after the tooltip appeared, still inside the 1.5
        // s hold.
        Play.Click("ButtonHighscore");
        Assert.Equal(1, tip.color.a);
        Play.Run("wait 0.3");
        // At 1.62 s the fade is about 0.12 s into its 0.5 s, so alpha is partway down.
        Assert.InRange(tip.color.a, 0.1f, 0.9f);
        Play.Run("wait 0.5");
        // At 2.12 s the fade has ended.
        Assert.Equal(0, tip.color.a);
    }
}
