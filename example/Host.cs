/*
 * Runs the game's scripts from a console. Start registers Build as the scene builder, creates the
 * persistent Global object and asks for the menu, which the first frame builds. Main then reads
 * one command per line, and Run turns it into one or more frames followed by a status line. Each
 * time a LoadLevel takes effect, Build recreates the scene from scratch under the names that the
 * scripts and Status look up, and BuildGame adds the game scene's athlete, javelin, board, buttons
 * and clouds.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scripts: builds Global and the four scenes in code, with the objects
/// and inspector values that the scripts look up (blank sprites, named clips), runs the frames and
/// turns typed commands into input.
/// </summary>
public static class Host {
    public static void Main (string[] args) {
        // With no argument the high-score type is googleplay, which makes global sign in during
        // its Start.
        Start(args.Length > 0 ? args[0] : "googleplay");
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
    }
    
    /// <summary>Builds Global, made once and kept across scenes, then the menu.</summary>
    public static void Start (string highScoreType) {
        // Set before LoadLevel because the frame that applies a pending level calls it to build
        // the scene.
        Engine.sceneBuilder = Build;
        // A second Start removes the earlier Global first, so later lookups by that name find the
        // new one.
        if (GameObject.Find("Global")) UnityEngine.Object.Destroy(GameObject.Find("Global"));
        GameObject globalObject = new GameObject("Global");
        // The music clip sits on Global's own AudioSource, which global mutes by the saved setting
        // and plays in its Start.
        globalObject.AddComponent<AudioSource>().clip = Clip("music");
        global settings = globalObject.AddComponent<global>();
        settings.buttonClickSound = Clip("click");
        settings.soundOnSprite = Blank("sound on");
        settings.soundOffSprite = Blank("sound off");
        settings.highScoreType = highScoreType;
        // LoadLevel only records the name. This frame runs Global's Awake and Start, then destroys
        // every root object that is not kept and builds the menu, whose scripts first run on the
        // next frame.
        Application.LoadLevel("menu");
        Engine.Frame();
    }
    
    /// <summary>
    /// A key name holds that key down for one frame; "click NAME" presses and releases the pointer over
    /// that object; "wait SECONDS" runs frames. Returns the status line.
    /// </summary>
    public static string Run (string line) {
        // Splitting on single spaces makes "click  ButtonStart" (two spaces) give an empty second
        // word, which no object matches, so it ends as an unknown command.
        string[] words = line.Trim().Split(' ');
        KeyCode key;
        // A missing object name falls through to the key branch, where "click" does not parse, so
        // it also ends as an unknown command.
        if (words[0] == "click" && words.Length > 1 && GameObject.Find(words[1])) {
            // The pointer goes through the same camera that main maps back from. With that camera
            // at the origin, size 5 and aspect 1.5, an object at (5, -3) lands at screen (600,
            // 96).
            Camera pointerCamera = GameObject.Find("Game").GetComponent<main>().uiCamera;
            Input.mousePosition = pointerCamera.WorldToScreenPoint(GameObject.Find(words[1]).transform.position);
            // Two frames are needed: main sends Press on the down frame and Release on the up
            // frame. Each flag is cleared afterwards so it lasts a single frame.
            Input.mouseDown = true;
            Engine.Frame();
            Input.mouseDown = false;
            Input.mouseUp = true;
            Engine.Frame();
            Input.mouseUp = false;
        } else if (words[0] == "wait" && words.Length > 1) {
            // The bound is parsed again on every pass and t grows by 0.02 s per frame, so "wait
            // 0.1" runs about five frames and zero or a negative value runs none. Text that is not
            // a number throws a FormatException, which nothing here catches.
            for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Time.deltaTime) Engine.Frame();
        } else if (Enum.TryParse(words[0], out key)) {
            Input.keyDown = key;
            Engine.Frame();
            Input.keyDown = KeyCode.None;
        } else {
            return "unknown command: " + line;
        }
        return Status();
    }
    
    /// <summary>
    /// The scene; in the game the athlete's status and speed, the arrow's x, the javelin's position and
    /// the board's texts while it is shown.
    /// </summary>
    static string Status () {
        // Outside the game scene the status is only the scene's name.
        string status = Application.loadedLevelName;
        if (status != "game") return status;
        
        player athlete = GameObject.Find("Player").GetComponent<player>();
        Vector3 javelinPosition = GameObject.Find("Javelin").transform.position;
        // These figures use the current culture, so the decimal mark can differ from the invariant
        // one used to read wait.
        status += " | " + athlete.GetStatus() + " " + athlete.rigidbody2D.velocity.x.ToString("F2") + " m/s"
            + " | arrow " + GameObject.Find("Arrow").transform.localPosition.x.ToString("F2")
            + " | javelin " + javelinPosition.x.ToString("F1") + " " + javelinPosition.y.ToString("F1");
        GameObject board = GameObject.Find("Board");
        // The board's Animation counts as playing from Play until Stop, and only during that time
        // are its texts added.
        if (!board.GetComponent<Animation>().isPlaying) return status;
        foreach (string name in new[] { "TextLeft", "TextCenter", "TextRight" }) {
            // Blank lines collapse first, then newlines become spaces: "Distance\n\n87 m" becomes
            // "Distance 87 m".
            string text = board.transform.Find(name).gameObject.GetComponent<TextMesh>().text.Replace("\n\n", "\n").Replace("\n", " ").Trim();
            if (text != "") status += " | " + text;
        }
        return status;
    }
    
    /// <summary>
    /// Every scene starts with a Main Camera and a Game object holding main, whose uiCamera is the
    /// camera that clicks are mapped through.
    /// </summary>
    static void Build (string scene) {
        GameObject cameraObject = Make("Main Camera", 0, 0);
        Camera view = cameraObject.AddComponent<Camera>();
        GameObject gameObject = Make("Game", 0, 0);
        gameObject.AddComponent<main>().uiCamera = view;
        
        if (scene == "menu") {
            Button("ButtonStart", 0, 2);
            Button("ButtonHighscore", 0, 0.5f);
            Button("ButtonAchievements", 0, -1);
            Button("ButtonAbout", -3, -3);
            Button("ButtonHowToPlay", 3, -3);
            // The tooltip starts fully transparent, with alpha 0.
            Make("Tooltip", 0, -4.2f).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Tooltip").AddComponent<tooltip>();
        } else if (scene == "game") {
            BuildGame(cameraObject, gameObject);
            // Returning here skips SoundToggle, so the game scene has none for global's
            // SetSoundToggle to find.
            return;
        } else {
            // Any scene name other than menu and game builds this meta scene; only about also gets
            // the link button.
            Button("ButtonMenu", 3, -3);
            gameObject.AddComponent<meta>();
            if (scene == "about") Button("ButtonAboutLink", 0, -1);
        }
        // SoundToggle holds both a button and a soundtoggle, and the soundtoggle maps clicks
        // through the same camera as main.
        Button("SoundToggle", 5, -3).AddComponent<soundtoggle>().uiCamera = view;
    }
    
    static void BuildGame (GameObject cameraObject, GameObject gameObject) {
        gameObject.AddComponent<game>();
        cameraObject.AddComponent<camera>();
        Make("CloudCamera1", 0, 0).AddComponent<Camera>();
        Make("CloudCamera2", 0, 0).AddComponent<Camera>();
        // The buttons are seen through a camera of their own that stays where it is.
        GameObject pointerCamera = Make("UICamera", 0, 0);
        // This replaces the Main Camera that Build gave main.
        gameObject.GetComponent<main>().uiCamera = pointerCamera.AddComponent<Camera>();
        
        GameObject playerObject = Make("Player", -10, 1);
        Make("Dead", 0, 0, playerObject.transform);
        playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<AudioSource>();
        player athlete = playerObject.AddComponent<player>();
        athlete.animator = playerObject.AddComponent<Animator>();
        athlete.runningForce = 10;
        athlete.resistanceForce = 1;
        athlete.breakingForce = 10;
        athlete.throwSound = Clip("throw");
        athlete.failSound = Clip("fail");
        athlete.runningLeftSound = Clip("step left");
        athlete.runningRightSound = Clip("step right");
        // There are eleven rating sprites, indexed 0 to 10.
        athlete.ratingSprite = new Sprite[11];
        for (int i = 0; i < 11; i++) athlete.ratingSprite[i] = Blank("rating " + i);
        Make("Arrow", 0, -3.5f);
        Make("Marker", 0, -3.5f);
        Make("Rating", 0, -2.5f).AddComponent<SpriteRenderer>();
        Make("OSD", 0, 0).AddComponent<osd>();
        
        // The javelin sits 0.4 right of and 1 above the athlete at (-10, 1), and javelin keeps
        // that offset as the hand position.
        GameObject javelinObject = Make("Javelin", -9.6f, 2);
        javelinObject.AddComponent<Rigidbody2D>();
        javelinObject.AddComponent<javelin>();
        
        GameObject boardObject = Make("Board", 0, 1.5f);
        // At scale 6 by 3 the unit collider takes clicks from x -3 to 3 and y 0 to 3.
        boardObject.transform.localScale = new Vector3(6, 3, 1);
        boardObject.AddComponent<AudioSource>();
        boardObject.AddComponent<BoxCollider2D>();
        boardObject.AddComponent<button>();
        board scoreBoard = boardObject.AddComponent<board>();
        scoreBoard.boardAnimation = boardObject.AddComponent<Animation>();
        scoreBoard.applauseSmallSound = Clip("applause small");
        scoreBoard.applauseMiddleSound = Clip("applause middle");
        scoreBoard.applauseBigSound = Clip("applause big");
        scoreBoard.failSound = Clip("boo");
        // As children at local (0, 0) the texts sit on the board. Status finds them by name, so
        // their creation order does not matter.
        foreach (string text in new[] { "TextLeft", "TextRight", "TextCenter" }) Make(text, 0, 0, boardObject.transform).AddComponent<TextMesh>();
        
        Button("ButtonRun", 5, -3.5f);
        Button("ButtonThrow", -5, -3.5f);
        Button("ButtonReset", 6.5f, 4.3f);
        Button("ButtonMenuFromGame", -6.5f, 4.3f);
        
        GameObject cloudTile = Make("Cloud", 0, 0);
        cloudTile.AddComponent<SpriteRenderer>();
        clouds sky = Make("Clouds", 0, 0).AddComponent<clouds>();
        sky.tileCloudPrefab = cloudTile.transform;
        sky.cloudSprites = new[] { Blank("cloud 1"), Blank("cloud 2") };
    }
    
    /// <summary>
    /// The parent is set before localPosition, so x and y count from the parent; without a parent
    /// they are world coordinates.
    /// </summary>
    static GameObject Make (string name, float x, float y, Transform parent = null) {
        GameObject made = new GameObject(name);
        if (parent) made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }
    
    /// <summary>
    /// The default 1 by 1 collider takes clicks within half a unit of the centre. The sprites are
    /// named NAME and "NAME pressed".
    /// </summary>
    static GameObject Button (string name, float x, float y) {
        GameObject made = Make(name, x, y);
        made.AddComponent<SpriteRenderer>().sprite = Blank(name);
        made.AddComponent<BoxCollider2D>();
        made.AddComponent<button>().pressed = Blank(name + " pressed");
        return made;
    }
    
    /// <summary>
    /// These sprites and the clips below carry nothing but a name.
    /// </summary>
    static Sprite Blank (string name) {
        return new Sprite { name = name };
    }
    
    static AudioClip Clip (string name) {
        return new AudioClip { name = name };
    }
}
