/*
 * Runs the scoreboard shown at the end of a throw. Awake records the board's resting position and
 * applies the global sound setting, and Update keeps the mute state in step with that setting
 * every frame. Start looks up the three text meshes and the script on the "Game" object, so it
 * must have run before ShowFail or ShowSuccess write to them. ShowSuccess compares the run with
 * best values kept in PlayerPrefs, prints the differences, stores any new bests, reports
 * achievement ids and picks an applause clip by distance. HideBoard stops sound and animation and
 * puts the board back where Awake found it.
 */
using UnityEngine;

public class board : MonoBehaviour {
    public Animator boardAnimator;
    public Animation boardAnimation;
    public AudioClip applauseSmallSound;
    public AudioClip applauseMiddleSound;
    public AudioClip applauseBigSound;
    public AudioClip failSound;
    
    /// <summary>
    /// Captured in Awake, before any animation has moved the board, so HideBoard can snap it back.
    /// </summary>
    private Vector3 startPosition;
    
    private TextMesh boardTextLeft;
    private TextMesh boardTextRight;
    private TextMesh boardTextCenter;
    
    private main mainScript;
    private global globalScript;
    
    void Awake () {
        if (GameObject.Find("Global")) {
            globalScript = GameObject.Find("Global").GetComponent(typeof(global)) as global;
            // Awake only mutes; unmuting is left to Update, which handles both directions.
            if (!globalScript.GetSoundOn() && !audio.mute) audio.mute = true;
        }
        
        startPosition = transform.position;
    }
    
    void Start () {
        mainScript = GameObject.Find("Game").GetComponent(typeof(main)) as main;
        
        boardTextLeft = transform.Find("TextLeft").GetComponent(typeof(TextMesh)) as TextMesh;
        boardTextRight = transform.Find("TextRight").GetComponent(typeof(TextMesh)) as TextMesh;
        boardTextCenter = transform.Find("TextCenter").GetComponent(typeof(TextMesh)) as TextMesh;
    }
    
    void Update () {
        // globalScript stays null when no "Global" object existed at Awake, and then the mute
        // state is never touched.
        if (globalScript) {
            if (!globalScript.GetSoundOn() && !audio.mute) audio.mute = true;
            if (globalScript.GetSoundOn() && audio.mute) audio.mute = false;
        }
    }
    
    public void ShowBoard () {
        boardAnimation.Play();
    }
    
    public void HideBoard () {
        audio.Stop();
        boardAnimation.Stop();
        // Stopping the animation leaves the board at its last animated pose, so the position is
        // restored explicitly.
        transform.position = startPosition;
    }
    
    public void ShowFail (float maxSpeed) {
        boardTextRight.text = "";
        boardTextLeft.text = "";
        // RoundFloat truncates to two decimals, so 7.489 is shown as 7.48.
        boardTextCenter.text = "<color=#801b1b>FAIL :-(</color>\n\n" + "Max speed: " + RoundFloat(maxSpeed) + " m/s\n";
        
        audio.clip = failSound;
        audio.Play();
    }
    
    public void ShowSuccess (float currentDistance, float maxHeight, float maxSpeed) {
        boardTextCenter.text = "";
        
        string boardLeft = "";
        string boardRight = "";
        
        // Distance is never below zero
        if (currentDistance < 0) currentDistance = 0;
        
        boardLeft = "Distance: " + currentDistance.ToString("F") + " m\n\n" +
                    "Max height: " + maxHeight.ToString("F") + " m\n\n" +
                    "Max speed: " + maxSpeed.ToString("F") + " m/s\n";
        
        // Let's calculate distance
        float result = currentDistance - PlayerPrefs.GetFloat("bestDistance");
        // PlayerPrefs.GetFloat returns 0 for a missing key, so on the first run the difference
        // equals the value itself. Only a positive difference gets a "+"; zero prints unsigned.
        string value = result.ToString("F");
        if (result > 0) value = "+" + value;
        
        // Only a strictly greater value counts as a new best; a tie falls to "Your best" with a
        // red zero difference.
        if (currentDistance > PlayerPrefs.GetFloat("bestDistance")) boardRight += "New best! (<color=#1b801b>" + value + " m</color>)\n"; 
        else boardRight += "Your best: " + PlayerPrefs.GetFloat("bestDistance").ToString("F") + " m (<color=#801b1b>" + value + " m</color>)\n"; 
        
        // Let's calculate height
        result = maxHeight - PlayerPrefs.GetFloat("bestHeight");
        value = result.ToString("F");
        if (result > 0) value = "+" + value;
        
        if (maxHeight > PlayerPrefs.GetFloat("bestHeight")) boardRight += "\nNew best! (<color=#1b801b>" + value + " m</color>)\n";
        else boardRight += "\nYour best: " + PlayerPrefs.GetFloat("bestHeight").ToString("F") + " m (<color=#801b1b>" + value + " m</color>)\n";
        
        // Let's calculate velocity
        result = maxSpeed - PlayerPrefs.GetFloat("bestSpeed");
        value = result.ToString("F");
        if (result > 0) value = "+" + value;
        
        if (maxSpeed > PlayerPrefs.GetFloat("bestSpeed")) boardRight += "\nNew best! (<color=#1b801b>" + value + " m/s</color>)\n";
        else boardRight += "\nYour best: " + PlayerPrefs.GetFloat("bestSpeed").ToString("F") + " m/s (<color=#801b1b>" + value + " m/s</color>)\n";
        
        // Board texts
        boardTextLeft.text = boardLeft;
        // The texts are built before the bests are stored below, so the differences are against
        // the previous best and not the value just saved.
        boardTextRight.text = boardRight;
        
        // Store best values
        if (PlayerPrefs.GetFloat("bestDistance") < currentDistance) PlayerPrefs.SetFloat("bestDistance", currentDistance);
        if (PlayerPrefs.GetFloat("bestHeight") < maxHeight) PlayerPrefs.SetFloat("bestHeight", maxHeight);
        if (PlayerPrefs.GetFloat("bestSpeed") < maxSpeed) PlayerPrefs.SetFloat("bestSpeed", maxSpeed);
        
        // Check for achievements ...
        if (maxHeight>=30) mainScript.Achievement("height_hero");
        // These thresholds are checked on every successful run, so an id is reported again each
        // time it is reached.
        if (currentDistance>=100) mainScript.Achievement("distance_hero");
        if (maxSpeed>=9) mainScript.Achievement("speed_hero");
        
        // Play audio
        if (currentDistance > 80) audio.clip = applauseBigSound;
        else if (currentDistance > 60) audio.clip = applauseMiddleSound;
        else if (currentDistance > 40) audio.clip = applauseSmallSound;
        else audio.clip = failSound;
        
        // The thresholds above are strict: exactly 80 m gets the middle clip, 45 m the small one,
        // and 40 m or less the fail sound even on a success.
        audio.Play();
    }
    
    float RoundFloat (float value) {
        // Floor rounds down, so negatives move away from zero: -1.234 becomes -1.24.
        return Mathf.Floor(value*100) / 100;
    }
}
