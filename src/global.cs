using UnityEngine;
using System.Collections;

public class global : MonoBehaviour {
    public AudioClip buttonClickSound;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public string highScoreType = "googleplay";
    
    private bool soundOn;
    
    void Awake () {
        DontDestroyOnLoad(gameObject);
        soundOn = PlayerPrefs.GetInt("soundOn", 1) == 1;
        // The music plays on this object's own AudioSource.
        audio.mute = !soundOn;
    }
    
    void Start () {
        audio.Play();
        SetSoundToggle();
        // With Google Play the buttons open the screens without signing in, so it signs in once here.
        if (highScoreType == "googleplay") Social.localUser.Authenticate(success => {});
    }
    
    public bool GetSoundOn () {
        return soundOn;
    }
    
    public string GetHighScoreType () {
        return highScoreType;
    }
    
    public void ButtonClick () {
        audio.PlayOneShot(buttonClickSound);
    }
    
    public void ToggleMusicSound () {
        soundOn = !soundOn;
        PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
        audio.mute = !soundOn;
        SetSoundToggle();
    }
    
    /// <summary>
    /// Gives the scene's SoundToggle, where it has one, the sprite of the current setting.
    /// </summary>
    public void SetSoundToggle () {
        if (GameObject.Find("SoundToggle")) (GameObject.Find("SoundToggle").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = soundOn ? soundOnSprite : soundOffSprite;
    }
    
    /// <summary>
    /// Signs in, then opens the screen asked for ("highscore" or "achievements"); a refused sign-in
    /// opens nothing and shows the scene's tooltip.
    /// </summary>
    public IEnumerator Authenticate (string next) {
        bool answered = false;
        bool signedIn = false;
        Social.localUser.Authenticate(success => { signedIn = success; answered = true; });
        while (!answered) yield return null;
        
        if (!signedIn) {
            if (GameObject.Find("Tooltip")) StartCoroutine((GameObject.Find("Tooltip").GetComponent(typeof(tooltip)) as tooltip).Show());
        } else if (next == "highscore") {
            Social.ShowLeaderboardUI();
        } else if (next == "achievements") {
            Social.ShowAchievementsUI();
        }
    }
}
