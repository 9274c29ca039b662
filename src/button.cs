/*
 * Drives the sprite buttons. Press swaps in the pressed sprite, and Release restores the normal
 * one, plays a click if sound is on and acts on the GameObject's name: loading a scene, opening
 * the leaderboard or achievement screen or starting authentication, toggling sound, opening a
 * link, or resetting the playfield. Start caches the normal sprite and the scripts on the "Global"
 * and "Game" objects that Release relies on.
 */
using UnityEngine;

public class button : MonoBehaviour {
    public Sprite pressed;
    
    private Sprite normal;
    private global globalScript;
    private game gameScript;
    
    // To prevent multi clicks
    private static float lastClick = 0.0f;
    
    void Start () {
        if (GetComponent(typeof(SpriteRenderer))) normal = (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
        if (GameObject.Find("Global")) globalScript = GameObject.Find("Global").GetComponent(typeof(global)) as global;
        if (GameObject.Find("Game")) gameScript = GameObject.Find("Game").GetComponent(typeof(game)) as game;
    }
    
    void Update () {}
    
    void Press () {
        if (pressed) {
            // Only a fully opaque sprite swaps, so faded buttons keep their normal look.
            if ((GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a == 1) (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = pressed;
        }
    }
    
    void Release () {
        // Prevent multi clicks
        if (Time.time-lastClick<.1f) return;
        
        if (normal) (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = normal;
        
        // Set only after the debounce check passes, so ignored releases don't extend the lockout.
        lastClick = Time.time;
        
        if (globalScript && globalScript.GetSoundOn()) globalScript.ButtonClick();
        
        string name = gameObject.name;
        
        if (name == "ButtonStart") Application.LoadLevel("game"); 
        else if (name == "ButtonAbout") Application.LoadLevel("about");
        else if (name == "ButtonHowToPlay") Application.LoadLevel("howto");
        else if (name == "ButtonHighscore") {
            if (globalScript) {                
                // With the "googleplay" type the platform screen opens directly; otherwise
                // authentication runs first, told which screen was asked for.
                if (globalScript.GetHighScoreType() == "googleplay") {
                    Social.ShowLeaderboardUI();
                } else {
                    StartCoroutine(globalScript.Authenticate("highscore"));
                }                
            }
        } else if (name == "ButtonAchievements") {            
            if (globalScript) {
                if (globalScript.GetHighScoreType() == "googleplay") {
                    Social.ShowAchievementsUI();
                } else {
                    StartCoroutine(globalScript.Authenticate("achievements"));
                }
            }
        } else if (name == "SoundToggle") { 
            if (globalScript) globalScript.ToggleMusicSound();
        }
        else if (name == "ButtonMenu" || name == "ButtonMenuFromGame") {        
            Application.LoadLevel("menu");        
        } else if (name == "ButtonAboutLink") {
            Application.OpenURL("http://www.freesfx.co.uk");
        } else if (name == "ButtonReset" || name == "Board") {
            // Tapping the board itself resets the playfield just like the reset button.
            gameScript.ResetPlayfield();
        }
    }
}
