// The game's two scenes, built from the real classes of src/ as the Unity editor would lay them
// out: objects named after the fields that point at them, buttons wired to the click handlers.
// Sprites, clips and colours are blank placeholders with distinct names.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes 0 and 1 for Host and fills the buttons and holds tables that Player uses to find
/// controls by name.
/// </summary>
public static class Scenes
{
    /// <summary>Controls a player can click, by name.</summary>
    public static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();

    /// <summary>Controls a player can hold down, by name: what pressing and releasing do.</summary>
    public static readonly Dictionary<string, (Action press, Action release)> holds = new Dictionary<string, (Action, Action)>();

    /// <summary>
    /// Set while scene 1 is built. Each button's first listener reads this field at click time, so
    /// it only has to be set before any click, not before the buttons are created.
    /// </summary>
    static AudioSource buttonSound;

    public static void Register()
    {
        // Clearing the tables keeps controls from an earlier build out of a new launch. Button
        // itself overwrites entries with the same name, but entries missing from the new build
        // would otherwise stay behind.
        buttons.Clear();
        holds.Clear();
        Host.RegisterScene(0, Loading);
        Host.RegisterScene(1, Game);
    }

    /// <summary>
    /// The position is set before parenting. In Unity, setting transform.parent keeps the world
    /// position, so x, y and z are world coordinates, not offsets from the parent; that is why
    /// children below repeat their parent's coordinates.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The setter runs on the new component before it is returned, so fields are filled before any
    /// later wiring reads them. The new() constraint requires a parameterless constructor.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    /// <summary>
    /// Placeholder sprites carry only a name, and Player's show prints that name in brackets.
    /// </summary>
    static Sprite Sprite(string name) => new Sprite { name = name };
    /// <summary>
    /// Sprites("pausePanel", 5) gives pausePanel1 through pausePanel5.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => Sprite(name + i)).ToArray();
    static AudioSource Audio(GameObject go, string clip) => Add<AudioSource>(go, a => a.clip = new AudioClip { name = clip });
    static Color Grey(float level) => new Color(level, level, level);
    /// <summary>
    /// The greys are i/count for i = 1 to count. Colours(5) gives 0.2, 0.4, 0.6, 0.8 and 1.0, and
    /// Colours(9) ends at 1.0 as well. Each call builds a new array.
    /// </summary>
    static Color[] Colours(int count) => Enumerable.Range(1, count).Select(i => Grey(i / (float)count)).ToArray();

    /// <summary>
    /// The sprite takes the object's name, so show reports an image as Name [Name].
    /// </summary>
    static GameObject Image(string name, GameObject parent, float x, float y)
    {
        var go = Obj(name, parent, x, y);
        Add<Image>(go, i => i.sprite = Sprite(name));
        return go;
    }

    /// <summary>A UI button: every click plays the button sound first, then runs the handlers.</summary>
    static GameObject Button(string name, GameObject parent, float x, float y, params Action[] handlers)
    {
        var go = Image(name, parent, x, y);
        var button = Add<Button>(go);
        // The sound listener is added first, so it plays before the handlers, and the handlers
        // then run in the order they were passed.
        button.onClick.AddListener(() => buttonSound.Play());
        foreach (var handler in handlers) button.onClick.AddListener(handler);
        // The indexer replaces any earlier button registered under the same name, so names must be
        // distinct for click to reach each one.
        buttons[name] = button;
        return go;
    }

    /// <summary>
    /// Text here means a world TextMesh, not a UI Text; Player's show reads either.
    /// </summary>
    static GameObject Text(string name, GameObject parent, float x, float y, string text)
    {
        var go = Obj(name, parent, x, y);
        Add<TextMesh>(go, t => t.text = text);
        return go;
    }

    static GameObject SpriteObj(string name, GameObject parent, float x, float y, float z = 0)
    {
        var go = Obj(name, parent, x, y, z);
        Add<SpriteRenderer>(go, s => s.sprite = Sprite(name));
        return go;
    }

    /// <summary>
    /// Scene 0 holds the Loading component plus a Gav3 object whose second component is wired to
    /// the first.
    /// </summary>
    static void Loading()
    {
        Add<Loading>(Obj("Loading"));
        var gav3 = Obj("Gav3");
        var analytics = Add<GoogleAnalyticsV3>(gav3);
        Add<GAv3EventHandler>(gav3, g => g.googleAnalytics = analytics);
    }

    /// <summary>A falling number: a Cube with its number text as child 0.</summary>
    static GameObject Number(string name, string tag, string textName, string textTag)
    {
        // Built unparented at the origin with no scene position of its own.
        var cube = SpriteObj(name, null, 0, 0);
        cube.tag = tag;
        // The 0.7 scale also applies to the text child through the parent chain.
        cube.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        // Created first, so it is child 0. The tutorial wiring below fetches it with GetChild(0).
        var text = Text(textName, cube, 0, 0, "1");
        text.tag = textTag;
        Add<BoxCollider2D>(cube);
        // Only the text child's collider is a trigger; the cube's collider is solid.
        Add<BoxCollider2D>(text, c => c.isTrigger = true);
        // Nine greys from 1/9 up to 1.0, unlike the five-entry arrays elsewhere.
        Add<RandomNumberScript>(cube, r => { r.colours = Colours(9); r.textNumber = text; r.white = Color.white; });
        Add<AutoMoveDown>(cube);
        // The drag, move and scale scripts start disabled and do nothing until something enables
        // them.
        Add<DragScript>(cube, d => d.enabled = false);
        Add<MoveVerticalScript>(cube, m => m.enabled = false);
        Add<MoveHorizontalScript>(cube, m => m.enabled = false);
        Add<Scaler>(cube, s => s.enabled = false);
        Add<TurnOnTriger>(cube);
        return cube;
    }

    /// <summary>A lane's head at the foot of the screen, with its symbol as child 0.</summary>
    static GameObject Lane(string name, GameObject parent, float x, string sound)
    {
        // Every lane sits at y = -4.3 and z = -2. The 0.6 scale below also shrinks the symbol
        // child.
        var lane = SpriteObj(name, parent, x, -4.3f, -2);
        lane.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        // The symbol is named by replacing "Lane", so "PlusLaneTutorial" gives
        // "PlusSymbolTutorial". As the first child it is child 0, at the lane's own world
        // position.
        SpriteObj(name.Replace("Lane", "Symbol"), lane, x, -4.3f, -2);
        Add<BoxCollider2D>(lane, c => c.isTrigger = true);
        Audio(lane, sound);
        return lane;
    }

    static GameObject Particles(string name)
    {
        var go = Obj(name);
        Add<ParticleSystem>(go);
        Add<DestroyParticle>(go);
        // Callers keep the object that Host.Prefab returns.
        return Host.Prefab(go);
    }

    static void Game()
    {
        // Sets the length of every five-entry colour and sprite array below, so changing it
        // changes them together.
        const int colourCount = 5;

        // Prefabs: templates that Instantiate copies.
        var cubePrefab = Host.Prefab(Number("Cube", "clone", "TextNumber", "cloneText"));
        var cubeTutorialPrefab = Number("CubeTutorial", "cloneTutorial", "TextNumberTutorial", "cloneTextTutorial");
        // The tutorial's extra collision script goes on the text child before Host.Prefab is
        // called, so the template already has it.
        Add<CollisionScriptCubeTutorial>(cubeTutorialPrefab.transform.GetChild(0).gameObject);
        Host.Prefab(cubeTutorialPrefab);
        // The trash can is fully set up, with tag and component, before it is handed to
        // Host.Prefab.
        var trashCanPrefab = SpriteObj("TrashCan", null, 0, 0);
        trashCanPrefab.tag = "trashCanPrefab";
        Add<DestroyTrashcan>(trashCanPrefab);
        Host.Prefab(trashCanPrefab);
        var plusParticle = Particles("PlusParticle");
        var smallerParticleSystem = Particles("SmallerParticleSystem");
        var particleSystemNormal = Particles("ParticleSystemNormal");

        // The camera also carries the menu, round and panel controllers.
        var mainCamera = Obj("Main Camera", null, 0, 0, -10);
        // The "MainCamera" tag is what lets Camera.main find this camera, and Player's
        // ScreenPosition needs Camera.main.
        mainCamera.tag = "MainCamera";
        // With an orthographic size of 5, half the view height is 5 world units, so y from -5 to 5
        // is visible. This takes in the lanes at -4.3 and the numbers at 4.2.
        Add<Camera>(mainCamera, c => c.orthographicSize = 5);

        var music = Obj("Music");
        Audio(music, "music");
        Add<SoundScript>(music);
        // This assignment is what every button's first listener plays.
        buttonSound = Audio(Obj("ButtonSound"), "click");
        var recycleSound = Obj("RecycleSound");
        Audio(recycleSound, "recycle");

        // The game: backgrounds, lanes, numbers and counters, in world units.
        var background = SpriteObj("Background", null, 0, 0, 10);
        var background2 = SpriteObj("Background2", null, 0, 0, 9);
        foreach (var bg in new[] { background, background2 })
        {
            // Both fade scripts start disabled, and both backgrounds start inactive.
            Add<FadeIn>(bg, f => { f.mainCamera = mainCamera; f.enabled = false; });
            Add<FadeOut>(bg, f => { f.mainCamera = mainCamera; f.enabled = false; });
            bg.SetActive(false);
        }

        var game = Obj("Game");
        // The whole play field starts inactive; the startRound action below activates it.
        game.SetActive(false);
        var cubes = Obj("Cubes", game);
        var cubeSpawner = Obj("CubeSpawner", game);
        Add<CubeSpawner>(cubeSpawner, s => { s.cube = cubePrefab; s.parentObject = cubes; });
        // The spawner starts inactive on top of its parent being inactive.
        cubeSpawner.SetActive(false);
        Add<SwipeDetector>(game);

        // The start texts are "2" for the target and "1" for the current number until the round
        // generates new ones.
        var targetNumber = Text("TargetNumber", game, 0, 4.2f, "2");
        var targetScript = Add<RandomTargetNumberScript>(targetNumber);
        var curentNumber = Text("CurentNumber", game, 0, 3.2f, "1");
        // The current-number script is given the target number's object.
        var curentScript = Add<RandomCurentNumberScript>(curentNumber, r => r.randomTargetnumber = targetNumber);
        Add<RangeSelected>(Text("RangeSelected", game, -1.9f, 4.2f, ""));
        Add<SpeedSelected>(Text("SpeedSelected", game, -1.9f, 3.6f, ""));
        Add<HiScoreScript>(Text("HiScore", game, 1.9f, 3.6f, "0"));
        // The ring sits on the current number at (0, 3.2), scaled to 0.6.
        var ring = SpriteObj("Ring", game, 0, 3.2f);
        ring.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        Add<RingAnimation>(ring, r => r.enabled = false);
        Add<Rotating>(ring);
        var nextLvlSound = Obj("NextLvlSound", game);
        Audio(nextLvlSound, "nextLevel");
        var score = Text("Score", game, 1.9f, 4.2f, "0");
        var scoreScript = Add<ScoreScript>(score, s =>
        {
            s.curentNumber = curentNumber; s.targetNumber = targetNumber; s.background = background; s.background2 = background2;
            s.nextLvlSound = nextLvlSound; s.particleSystemNormal = particleSystemNormal; s.ring = ring;
            // This clip's name matches the one on NextLvlSound's audio source.
            s.nextLvl = new AudioClip { name = "nextLevel" };
        });

        // The five timer texts run from x = -0.4 to 0.4 in steps of 0.2 at y = 4.7, laid out as
        // 00:00:00.
        var timer = Obj("Timer", game, 0, 4.7f);
        var timeScript = Add<TimeScript>(timer, t =>
        {
            t.minutesText = Text("Minutes", timer, -0.4f, 4.7f, "00");
            t.spacing1 = Text("Spacing1", timer, -0.2f, 4.7f, ":");
            t.secondsText = Text("Seconds", timer, 0, 4.7f, "00");
            t.spacing2 = Text("Spacing2", timer, 0.2f, 4.7f, ":");
            t.hundretsText = Text("Hundrets", timer, 0.4f, 4.7f, "00");
        });

        var lines = Obj("Lines", game);
        Add<LinePositions>(lines, l =>
        {
            // All three lines start at the origin at z = 5.
            l.line1 = SpriteObj("Line1", lines, 0, 0, 5);
            l.line2 = SpriteObj("Line2", lines, 0, 0, 5);
            l.line3 = SpriteObj("Line3", lines, 0, 0, 5);
        });
        // The top strip sits at y = 4.6 and the bottom strip at -4.6, both at z = 1, and each gets
        // five sprites.
        Add<RandomForegroundTop>(SpriteObj("ForegroundTop", game, 0, 4.6f, 1), f => { f.foregroundTop = Sprites("foregroundTop", colourCount); f.background = background; });
        Add<RandomForegroundBottom>(SpriteObj("ForegroundBottom", game, 0, -4.6f, 1), f => { f.foregroundBottom = Sprites("foregroundBottom", colourCount); f.background = background; });

        // The lane x positions -2.1, -0.7, 0.7 and 2.1 are 1.4 apart and symmetric about 0.
        var plusLane = Lane("PlusLane", game, -2.1f, "plusLane");
        var minusLane = Lane("MinusLane", game, -0.7f, "minusLane");
        var multiplyLane = Lane("MultiplyLane", game, 0.7f, "multiplyLane");
        var divideLane = Lane("DivideLane", game, 2.1f, "divideLane");
        // These two sprites sit on no object. The same two instances are shared by all eight lane
        // collision scripts.
        var trashCan = Sprite("trashCan");
        var white = Sprite("white");
        // Each lane calls Colours itself, so the four lanes get separate arrays with equal values.
        Add<CollisionScriptPlus>(plusLane, c => { c.background = background; c.plusColor = Colours(colourCount); c.curentNumberText = curentNumber; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        Add<CollisionScriptMinus>(minusLane, c => { c.background = background; c.minusColour = Colours(colourCount); c.curentNumberText = curentNumber; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        Add<CollisionScriptMultiply>(multiplyLane, c => { c.background = background; c.multiplyColour = Colours(colourCount); c.curentNumberText = curentNumber; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        Add<CollisionScriptDivide>(divideLane, c => { c.background = background; c.divideColor = Colours(colourCount); c.curentNumberText = curentNumber; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });

        var laneSounds = Obj("LaneSounds");
        Add<PlayLaneCollisionSounds>(laneSounds, p =>
        {
            // The assignment expression yields the new GameObject, which receives the audio source
            // while being stored in the field.
            Audio(p.plusLaneSound = Obj("PlusLaneSound", laneSounds), "plusMerge");
            Audio(p.minusLaneSound = Obj("MinusLaneSound", laneSounds), "minusMerge");
            Audio(p.multiplyLaneSound = Obj("MultiplyLaneSound", laneSounds), "multiplyMerge");
            Audio(p.divideLaneSound = Obj("DivideLaneSound", laneSounds), "divideMerge");
        });
        Add<ParticleManagerScript>(Obj("ParticleManager"), p =>
        {
            p.plusParticle = plusParticle; p.smallerParticleSystem = smallerParticleSystem;
            // Red is i * 50, so i = 0 to 4 gives 0, 50, 100, 150 and 200, with green 100, blue 200
            // and full alpha. With colourCount above 6 the byte cast wraps: i = 6 gives 300 - 256
            // = 44.
            p.colour = Enumerable.Range(0, colourCount).Select(i => new Color32((byte)(i * 50), 100, 200, 255)).ToArray();
        });

        // The screen-space UI, in pixels.
        var canvas = Obj("Canvas");
        var canvasBackground = Image("CanvasBackground", canvas, 540, 960);

        var mainMenu = Obj("MainMenu", canvas);
        // All the menu, round and panel controllers share the camera object, and the wiring at the
        // end fills their fields.
        var mainMenuScript = Add<AnimationMainMenu>(mainCamera);
        var difficultyPanelScript = Add<AnimateDifficultyPanel>(mainCamera);
        var optionsMenuScript = Add<AnimateOptionsMenu>(mainCamera);
        var restartGame = Add<RestartGame>(mainCamera);
        var gameOverScript = Add<GameOver>(mainCamera);
        var canvasBackgroundScript = Add<AnimateCanvasBackground>(mainCamera, a => a.background = canvasBackground);
        var animateTrashCan = Add<AnimateTrashCan>(mainCamera);
        var randomBackground = Add<RandomBackground>(mainCamera, r => { r.backgroundColours = Colours(colourCount); r.background = background; r.background2 = background2; });
        Add<LanePositions>(mainCamera);
        var moveScript = Add<MoveScript>(mainCamera);
        var animateGameOver = Add<AnimateGameOver>(mainCamera);
        var animatePauseMenu = Add<AnimatePauseMenu>(mainCamera);
        var animateHelpMenu = Add<AnimateHelpMenu>(mainCamera);
        var difficultyLevel = Add<DifficultyLevelScript>(mainCamera);
        var speedUpGame = Add<SpeedUpGame>(mainCamera);

        // Main menu.
        var startButton = Button("StartButton", mainMenu, 540, 1050, mainMenuScript.AnimateOutTrue, mainMenuScript.StartButton);
        var logo = Image("Logo", mainMenu, 540, 1500);
        Add<AnimateSymbols>(logo, a => { a.minSize = 0.95f; a.maxSize = 1.05f; a.growFactor = 0.1f; });
        var optionsButton = Button("OptionsButton", mainMenu, 540, 850, mainMenuScript.AnimateOutTrue, mainMenuScript.OptionsButton);
        var helpButton = Button("HelpButton", mainMenu, 540, 650, mainMenuScript.AnimateOutTrue, mainMenuScript.HelpButton);
        var exitButton = Button("ExitButton", mainMenu, 540, 450, restartGame.quitApplication);
        var linkPanel = Image("LinkPanel", mainMenu, 540, 150);
        var facebook = Add<FacebookScript>(linkPanel);
        Button("ShareButton", linkPanel, 240, 150, facebook.FacebookShare);
        Button("TwitterButton", linkPanel, 440, 150, facebook.TwitterPage);
        Button("WebsiteButton", linkPanel, 640, 150, facebook.TalneTorPage);
        Button("YoutubeButton", linkPanel, 840, 150, facebook.YoutubePage);

        // Range and speed panel. A range button picks the range and spreads the buttons; a speed
        // button picks the speed and starts the round.
        var difficultyPanel = Image("DifficultyPanel", canvas, 540, 960);
        var getOurAds = Obj("GetOurAds", canvas);
        // The ad panel is created with no handlers and starts hidden. It must exist before the
        // component below can take it as a field.
        var adPanel = Button("AdPanel", difficultyPanel, 540, 300);
        adPanel.SetActive(false);
        var ads = Add<GetDataFromXml>(getOurAds, g => g.adPanel = adPanel);
        // The click handler is added after the component exists, so it runs after the button
        // sound.
        buttons["AdPanel"].onClick.AddListener(ads.OnAdClick);
        // A range click runs the level setter first, then the panel's range and pressed handlers.
        var easyRange = Button("EasyRange", difficultyPanel, 200, 1300, difficultyLevel.easyDifficulty, difficultyPanelScript.EasyRange, difficultyPanelScript.EasyButtonPressed);
        var mediumRange = Button("MediumRange", difficultyPanel, 540, 1300, difficultyLevel.mediumDifficulty, difficultyPanelScript.MediumRange, difficultyPanelScript.MediumButtonPressed);
        var hardRange = Button("HardRange", difficultyPanel, 880, 1300, difficultyLevel.hardDifficulty, difficultyPanelScript.HardRange, difficultyPanelScript.HardButtonPressed);
        // One action is shared by all three speed buttons and runs after the button's own speed
        // setter. The play field is activated before any of its scripts are called.
        Action startRound = () =>
        {
            game.SetActive(true);
            targetScript.generateRandomTargetNumber();
            curentScript.generateRandomCurentNumber();
            scoreScript.resetScore();
            scoreScript.ScoreOnceTrue();
            timeScript.resetTime();
            gameOverScript.onceTrue();
            gameOverScript.NormalColour();
            animateTrashCan.resetAnimateTrashCan();
            animateTrashCan.animationFinishedFalse();
            animateTrashCan.AnimateTrashCanTrue();
            difficultyPanelScript.FlyUp();
            canvasBackgroundScript.FlyUp();
            restartGame.GameplayTrue();
        };
        var slowSpeed = Button("SlowSpeed", difficultyPanel, 200, 900, difficultyLevel.slowSpeed, startRound);
        var mediumSpeed = Button("MediumSpeed", difficultyPanel, 540, 900, difficultyLevel.mediumSpeed, startRound);
        var fastSpeed = Button("FastSpeed", difficultyPanel, 880, 900, difficultyLevel.fastSpeed, startRound);
        // Only the medium speed button gets this component.
        Add<MediumButtonMove>(mediumSpeed);
        // The panel script's fields are filled here because the buttons had to exist first.
        difficultyPanelScript.difficultyPanel = difficultyPanel;
        difficultyPanelScript.getOurAds = getOurAds;
        difficultyPanelScript.mainMenu = mainMenu;
        (difficultyPanelScript.easyRange, difficultyPanelScript.mediumRange, difficultyPanelScript.hardRange) = (easyRange, mediumRange, hardRange);
        (difficultyPanelScript.slowSpeed, difficultyPanelScript.mediumSpeed, difficultyPanelScript.fastSpeed) = (slowSpeed, mediumSpeed, fastSpeed);
        // Each image is a child of its range button at the same position.
        difficultyPanelScript.easyImage = Image("EasyImage", easyRange, 200, 1300);
        difficultyPanelScript.mediumImage = Image("MediumImage", mediumRange, 540, 1300);
        difficultyPanelScript.hardImage = Image("HardImage", hardRange, 880, 1300);
        (difficultyLevel.slow, difficultyLevel.medium, difficultyLevel.fast) = (slowSpeed, mediumSpeed, fastSpeed);

        // Options panel.
        var optionsPanel = Image("OptionsPanel", canvas, 540, 960);
        optionsMenuScript.optionsPanel = optionsPanel;
        optionsMenuScript.mainMenu = mainMenu;
        // Add returns the component, so gameObject is the music button itself and the icon becomes
        // its child.
        var musicOptions = Add<OptionsMusic>(Button("MusicButton", optionsPanel, 540, 1100), m => { m.musicOn = Sprite("musicOn"); m.musicOff = Sprite("musicOff"); });
        Image("MusicIcon", musicOptions.gameObject, 540, 1100);
        // Hooked through the table because the component was added after the button was built. A
        // click plays the button sound first, then toggles the music.
        buttons["MusicButton"].onClick.AddListener(musicOptions.musicOptions);
        // The sound toggle is given the button sound's object.
        var soundOptions = Add<SoundOptions>(Button("SoundButton", optionsPanel, 540, 900), s => { s.soundOn = Sprite("soundOn"); s.soundOff = Sprite("soundOff"); s.buttonSound = buttonSound.gameObject; });
        Image("SoundIcon", soundOptions.gameObject, 540, 900);
        buttons["SoundButton"].onClick.AddListener(soundOptions.soundOptions);
        Button("OptionsBackButton", optionsPanel, 540, 600, optionsMenuScript.FlyOut, mainMenuScript.AnimateInTrue);

        // Speed-up control, held down during a round.
        var speedUpButton = Image("SpeedUpButton", Obj("GameCanvas", game), 540, 120);
        var slowButtonMove = Add<SlowButtonMove>(speedUpButton);
        // Press speeds up and then moves the button; release undoes both in the same order.
        holds["SpeedUpButton"] = (() => { speedUpGame.SpeedUp(); slowButtonMove.pressed(); }, () => { speedUpGame.SpeedDown(); slowButtonMove.unpressed(); });

        // Pause panel: resume does what Escape does on it; home ends the round.
        var pause = Image("Pause", canvas, 540, 960);
        // Five pause-panel sprites, pausePanel1 to pausePanel5.
        Add<PannelColour>(pause, p => p.background = Sprites("pausePanel", colourCount));
        // Resume listeners run in this order after the click sound: panel out, transparency off,
        // resume, unpause cubes, trash-can animation re-enabled, spawner reactivated, background
        // up.
        Button("ResumeButton", pause, 540, 1000, animatePauseMenu.FlyOut, animatePauseMenu.TransparentcFalse, restartGame.Resume, restartGame.UnpauseCubes,
            () => animateTrashCan.enabled = true, animateTrashCan.activateCubeSpawner, canvasBackgroundScript.FlyUp);
        Button("PauseHomeButton", pause, 540, 800, scoreScript.pauseGame, animatePauseMenu.FlyOut, animatePauseMenu.TransparentcFalse, () => animateTrashCan.enabled = true,
            restartGame.restartGame, restartGame.GameplayFalse);
        // Hidden only after its buttons were built under it.
        pause.SetActive(false);
        animatePauseMenu.pausePanel = pause;

        // Game-over panel: home does what Escape does on it.
        var gameOver = Obj("GameOver", canvas);
        // The game-over clip sits on the container, not on the panel.
        Audio(gameOver, "gameOver");
        var gameOverPanel = Image("GameOverPanel", gameOver, 540, 960);
        var gameOverHomeButton = Button("GameOverHomeButton", gameOverPanel, 540, 700, restartGame.restartGame, animateGameOver.TransparentcFalse,
            canvasBackgroundScript.BackgroundTransparentFalse, gameOverScript.NormalColour, restartGame.GameplayFalse);
        gameOver.SetActive(false);
        animateGameOver.gameOverPanel = gameOverPanel;
        (gameOverScript.curentNumber, gameOverScript.panel, gameOverScript.cubeSpawner, gameOverScript.gameOver, gameOverScript.game) = (curentNumber, gameOverPanel, cubeSpawner, gameOver, game);
        scoreScript.gameOver = gameOver;

        // The tutorial: its own lanes, spawner and numbers, hint panels and the range help.
        var tutorial = Obj("Tutorial");
        var tutorialScript = Add<TutorialScript>(tutorial);
        var tutorialCanvas = Obj("TutorialCanvas", tutorial);
        var tutorialPanel = Image("TutorialPanel", tutorialCanvas, 540, 960);
        tutorialPanel.SetActive(false);
        var yourNumber = Text("YourNumber", tutorial, 0, 3.2f, "1");
        var goalNumber = Text("GoalNumber", tutorial, 0, 4.2f, "2");
        var goalScript = Add<RandomTargetNumberScript>(goalNumber);
        var yourScript = Add<RandomCurentNumberScript>(yourNumber, r => r.randomTargetnumber = goalNumber);
        Add<ScoreScriptTutorial>(Text("ScoreTutorial", tutorial, 1.9f, 4.2f, "0"));
        var cubesTutorial = Obj("CubesTutorial", tutorial);
        var cubeSpawnerTutorial = Obj("CubeSpawnerTutorial", tutorial);
        // The spawner receives the tutorial cube template and the CubesTutorial parent, and starts
        // inactive.
        var spawnerTutorialScript = Add<CubeSpawnerTutorial>(cubeSpawnerTutorial, s => { s.cube = cubeTutorialPrefab; s.parentObject = cubesTutorial; });
        cubeSpawnerTutorial.SetActive(false);

        var tutorialLanes = Obj("TutorialLanes", tutorial);
        var animateTutorialTrashCan = Add<AnimateTutorialTrashCan>(tutorialLanes);
        // Builds a hidden hint panel with one OK button. The button name comes from replacing
        // "Panel", so "Over999Panel" gives "Over999OkButton" and "DivideSympolPanelError" gives
        // "DivideSympolOkButtonError". The click hides this panel and the tutorial panel, then
        // calls SpeedUpOnTrue.
        GameObject HintPanel(string name)
        {
            var panel = Image(name, tutorialCanvas, 540, 960);
            Button(name.Replace("Panel", "OkButton"), panel, 540, 700, () => panel.SetActive(false), () => tutorialPanel.SetActive(false), animateTutorialTrashCan.SpeedUpOnTrue);
            panel.SetActive(false);
            return panel;
        }
        var plusSympolPanel = HintPanel("PlusSympolPanel");
        var minusSympolPanel = HintPanel("MinusSympolPanel");
        var multiplySympolPanel = HintPanel("MultiplySympolPanel");
        var divideSympolPanel = HintPanel("DivideSympolPanel");
        var divideSympolPanelError = HintPanel("DivideSympolPanelError");
        var over999Panel = HintPanel("Over999Panel");

        var difficultyPanelHelp = Image("DifficultyPanelHelp", tutorialCanvas, 540, 960);
        var difficultySelectHelp = Add<DifficultySelectHelp>(difficultyPanelHelp);
        // Created with no handlers at top right; its listeners are added further down, after the
        // objects they touch exist.
        var skipTutorial = Button("SkipTutorial", tutorialCanvas, 980, 1840);
        difficultySelectHelp.easyButton = Image("EasyButtonHelp", difficultyPanelHelp, 200, 1100);
        difficultySelectHelp.mediumButton = Image("MediumButtonHelp", difficultyPanelHelp, 540, 1100);
        difficultySelectHelp.hardButton = Image("HardButtonHelp", difficultyPanelHelp, 880, 1100);
        difficultySelectHelp.imageText1 = Image("ImageText1", difficultyPanelHelp, 540, 1300);
        // The three help texts share one position, as do the three OK buttons below.
        difficultySelectHelp.imageText2 = Image("ImageText2", difficultyPanelHelp, 540, 1300);
        difficultySelectHelp.imageText3 = Image("ImageText3", difficultyPanelHelp, 540, 1300);
        difficultySelectHelp.okButton1 = Button("OkButton1", difficultyPanelHelp, 540, 700, difficultySelectHelp.TutorialOver1);
        difficultySelectHelp.okButton2 = Button("OkButton2", difficultyPanelHelp, 540, 700, difficultySelectHelp.TutorialOver2);
        // The last OK button ends by invoking Skip's whole onClick. Skip's listeners therefore run
        // too, including its own click sound, so the sound plays twice.
        difficultySelectHelp.okButton3 = Button("OkButton3", difficultyPanelHelp, 540, 700, difficultySelectHelp.ResetDifficultyMenu,
            () => tutorialPanel.SetActive(false), () => skipTutorial.GetComponent<Button>().onClick.Invoke());
        // Called once at build time, after the fields it uses have been assigned above.
        difficultySelectHelp.ResetDifficultyMenu();
        // The checker gets the two tutorial numbers, the help panel, the tutorial panel and the
        // skip button.
        Add<GoalAndYourEqual>(tutorial, g => { g.yourNumber = yourNumber; g.goalNumber = goalNumber; g.difficultyPanelHelp = difficultyPanelHelp; g.tutorialPanel = tutorialPanel; g.skipButton = skipTutorial; });

        // The tutorial lanes repeat the game lanes' x positions and clip names under their own
        // parent.
        var plusLaneTutorial = Lane("PlusLaneTutorial", tutorialLanes, -2.1f, "plusLane");
        var minusLaneTutorial = Lane("MinusLaneTutorial", tutorialLanes, -0.7f, "minusLane");
        var multiplyLaneTutorial = Lane("MultiplyLaneTutorial", tutorialLanes, 0.7f, "multiplyLane");
        var divideLaneTutorial = Lane("DivideLaneTutorial", tutorialLanes, 2.1f, "divideLane");
        Add<CollisionScriptPlusTutorial>(plusLaneTutorial, c => { c.curentNumberText = yourNumber; c.targetNumberText = goalNumber; c.difficultyPanelHelp = difficultyPanelHelp; c.plusSympolPanel = plusSympolPanel; c.tutorialPanel = tutorialPanel; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        Add<CollisionScriptMinusTutorial>(minusLaneTutorial, c => { c.curentNumberText = yourNumber; c.targetNumberText = goalNumber; c.difficultyPanelHelp = difficultyPanelHelp; c.minusSympolPanel = minusSympolPanel; c.tutorialPanel = tutorialPanel; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        Add<CollisionScriptMultiplyTutorial>(multiplyLaneTutorial, c => { c.curentNumberText = yourNumber; c.targetNumberText = goalNumber; c.difficultyPanelHelp = difficultyPanelHelp; c.multiplySympolPanel = multiplySympolPanel; c.tutorialPanel = tutorialPanel; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        // Only the divide lane also receives the error panel.
        Add<CollisionScriptDivideTutorial>(divideLaneTutorial, c => { c.curentNumberText = yourNumber; c.targetNumberText = goalNumber; c.difficultyPanelHelp = difficultyPanelHelp; c.divideSympolPanel = divideSympolPanel; c.divideSympolPanelError = divideSympolPanelError; c.tutorialPanel = tutorialPanel; c.trashCan = trashCan; c.white = white; c.recycleSound = recycleSound; });
        (animateTutorialTrashCan.plusLane, animateTutorialTrashCan.minusLane, animateTutorialTrashCan.multiplyLane, animateTutorialTrashCan.divideLane) =
            (plusLaneTutorial, minusLaneTutorial, multiplyLaneTutorial, divideLaneTutorial);
        animateTutorialTrashCan.trashCanPrefab = trashCanPrefab;
        animateTutorialTrashCan.cubeSpawner = cubeSpawnerTutorial;

        tutorialScript.tutorialPanel = tutorialPanel;
        tutorialScript.skipTutorial = skipTutorial;
        (tutorialScript.plusSympolPanel, tutorialScript.minusSympolPanel, tutorialScript.multiplySympolPanel) = (plusSympolPanel, minusSympolPanel, multiplySympolPanel);
        (tutorialScript.divideSympolPanel, tutorialScript.divideSympolPanelError, tutorialScript.over999Panel) = (divideSympolPanel, divideSympolPanelError, over999Panel);

        // The start panel: play the tutorial round, or see the help screen.
        var tutorialPanelStart = Image("TutorialPanelStart", tutorialCanvas, 540, 960);
        // Starting hides the start panel, shows the tutorial lanes, resets the spawner timer and
        // starts the trash-can animation.
        Button("TutorialStartButton", tutorialPanelStart, 540, 900, () => tutorialPanelStart.SetActive(false), () => tutorialLanes.SetActive(true),
            spawnerTutorialScript.ResetCubeSpawnerTimer, animateTutorialTrashCan.AnimateTrashCanTrue);
        Button("HowToPlayButton", tutorialPanelStart, 540, 700, () => tutorialPanelStart.SetActive(false), animateHelpMenu.FlyIn);
        tutorialPanelStart.SetActive(false);

        // Skip leaves the tutorial for the main menu; Escape and the help screen's last tap run it too.
        var skip = skipTutorial.GetComponent<Button>();
        // Each lambda captures its own iteration variable, so each listener hides a different
        // panel.
        foreach (var panel in new[] { tutorialPanelStart, tutorialPanel, plusSympolPanel, minusSympolPanel, multiplySympolPanel, divideSympolPanel, divideSympolPanelError, over999Panel })
            skip.onClick.AddListener(() => panel.SetActive(false));
        skip.onClick.AddListener(difficultySelectHelp.ResetDifficultyMenu);
        skip.onClick.AddListener(speedUpGame.SpeedDown);
        skip.onClick.AddListener(() => cubeSpawnerTutorial.SetActive(false));
        skip.onClick.AddListener(animateTutorialTrashCan.resetAnimateTrashCan);
        skip.onClick.AddListener(animateHelpMenu.FlyOut);
        skip.onClick.AddListener(mainMenuScript.AnimateInTrue);
        skip.onClick.AddListener(canvasBackgroundScript.FlyDown);
        skip.onClick.AddListener(goalScript.generateRandomTargetNumber);
        skip.onClick.AddListener(yourScript.generateRandomCurentNumber);
        // Skip stays active for the next visit, but the line after deactivates the whole tutorial
        // it belongs to.
        skip.onClick.AddListener(() => skipTutorial.SetActive(true));
        skip.onClick.AddListener(() => tutorial.SetActive(false));
        // The tutorial is built inactive.
        tutorial.SetActive(false);

        // The help screen, in pixels like the rest of the UI.
        var helpPanel = Image("HelpPanel", canvas, 540, 960);
        animateHelpMenu.helpPanel = helpPanel;
        animateHelpMenu.mainMenu = mainMenu;
        // The help screen is given the button sound's object, not its AudioSource.
        animateHelpMenu.buttonSound = buttonSound.gameObject;
        animateHelpMenu.bubble1 = Image("Bubble1", helpPanel, 540, 1500);
        animateHelpMenu.bubble2 = Image("Bubble2", helpPanel, 540, 1500);
        animateHelpMenu.bubble3 = Image("Bubble3", helpPanel, 540, 1500);
        animateHelpMenu.bubble4 = Image("Bubble4", helpPanel, 540, 1500);
        // This one carries a UI Text, which Player reads when no TextMesh is present.
        animateHelpMenu.buble3Text = Obj("Buble3Text", animateHelpMenu.bubble3, 540, 1500);
        Add<Text>(animateHelpMenu.buble3Text, t => t.text = "JOIN NUMBERS TO CALCULATE BETWEEN THEM");
        animateHelpMenu.transparentImage = Image("TransparentImage", helpPanel, 540, 960);
        // These lines are SpriteRenderers, but they sit under Canvas, so Player treats their
        // positions as pixels.
        animateHelpMenu.lane1 = SpriteObj("HelpLine1", helpPanel, 0, 960);
        animateHelpMenu.lane2 = SpriteObj("HelpLine2", helpPanel, 0, 960);
        animateHelpMenu.lane3 = SpriteObj("HelpLine3", helpPanel, 0, 960);
        animateHelpMenu.plusCanvas = Image("PlusCanvas", helpPanel, 0, 300);
        animateHelpMenu.minusCanvas = Image("MinusCanvas", helpPanel, 0, 300);
        animateHelpMenu.multiplyCanvas = Image("MultiplyCanvas", helpPanel, 0, 300);
        animateHelpMenu.divideCanvas = Image("DivideCanvas", helpPanel, 0, 300);
        animateHelpMenu.arrow1 = Image("Arrow1", helpPanel, 0, 500);
        animateHelpMenu.arrow2 = Image("Arrow2", helpPanel, 0, 500);
        animateHelpMenu.arrow3 = Image("Arrow3", helpPanel, 0, 500);
        animateHelpMenu.arrow4 = Image("Arrow4", helpPanel, 0, 500);
        // Builds a tagged help number with a 120 by 120 collider, in pixels under the canvas, and
        // a vertical mover that starts disabled.
        GameObject HelpNumber(string name, string text, float y)
        {
            var number = Text(name, helpPanel, 0, y, text);
            number.tag = "helpScreenNumbers";
            Add<BoxCollider2D>(number, c => c.size = new Vector2(120, 120));
            Add<MoveVerticalScript>(number, m => m.enabled = false);
            return number;
        }
        animateHelpMenu.number8 = HelpNumber("Number8", "8", 1100);
        animateHelpMenu.number6 = HelpNumber("Number6", "6", 900);
        animateHelpMenu.number2 = HelpNumber("Number2", "2", 1100);
        animateHelpMenu.number9 = HelpNumber("Number9", "9", 1100);
        animateHelpMenu.number4 = HelpNumber("Number4", "4", 1100);
        // Unlike the tappable numbers, 999 and the calculation results get no tag or collider.
        animateHelpMenu.number999 = Text("Number999", helpPanel, 540, 1200, "999");
        animateHelpMenu.calculateNumber8 = Text("CalculateNumber8", helpPanel, 0, 300, "8");
        animateHelpMenu.calculateNumber4 = Text("CalculateNumber4", helpPanel, 0, 300, "4");
        animateHelpMenu.calculateNumber3 = Text("CalculateNumber3", helpPanel, 0, 300, "3");
        animateHelpMenu.calculateNumber12 = Text("CalculateNumber12", helpPanel, 0, 300, "12");

        // Fields that point across the scene.
        mainMenuScript.startButton = startButton;
        mainMenuScript.optionsButton = optionsButton;
        mainMenuScript.helpButton = helpButton;
        mainMenuScript.exitButton = exitButton;
        mainMenuScript.logo = logo;
        mainMenuScript.linkPanel = linkPanel;
        // The chained assignment points both fields at the same MainMenu object.
        mainMenuScript.mainMenuPanel = mainMenuScript.mainMenu = mainMenu;
        mainMenuScript.difficultyPanel = difficultyPanel;
        mainMenuScript.optionsPanel = optionsPanel;
        mainMenuScript.helpPanel = helpPanel;
        mainMenuScript.tutorial = tutorial;
        mainMenuScript.tutorialPanelStart = tutorialPanelStart;
        mainMenuScript.cubeSpawner = cubeSpawner;
        mainMenuScript.skipTutorial = skipTutorial;

        restartGame.gameOver = gameOver;
        restartGame.pause = pause;
        restartGame.mainMenu = mainMenu;
        // The difficulty panel goes into the field numbRange.
        restartGame.numbRange = difficultyPanel;
        restartGame.options = optionsPanel;
        restartGame.help = helpPanel;
        restartGame.game = game;
        restartGame.cubeSpawner = cubeSpawner;
        restartGame.score = score;
        restartGame.targetNumber = targetNumber;
        restartGame.curentNumber = curentNumber;
        restartGame.canvasBackground = canvasBackground;
        restartGame.gameOverHomeButton = gameOverHomeButton;
        restartGame.tutorial = tutorial;
        restartGame.skipTutorial = skipTutorial;
        restartGame.background1 = background;
        restartGame.background2 = background2;

        (animateTrashCan.plusLane, animateTrashCan.minusLane, animateTrashCan.multiplyLane, animateTrashCan.divideLane) = (plusLane, minusLane, multiplyLane, divideLane);
        animateTrashCan.trashCanPrefab = trashCanPrefab;
        animateTrashCan.cubeSpawner = cubeSpawner;
        animateTrashCan.game = game;

        (moveScript.pause, moveScript.gameOver, moveScript.game, moveScript.tutorial, moveScript.tutorialPanel) = (pause, gameOver, game, tutorial, tutorialPanel);
    }
}
