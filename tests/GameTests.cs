/*
 * Checks the game end to end through the Engine's frame loop. Each test loads a scene, runs frames
 * of game time, reports contacts with Program.Touch or SendMessage, and asserts on velocities,
 * sprites and which objects are active. Time.time keeps running across tests, so timings are
 * measured from the load or contact. Each moment is bracketed by one run just short of it and one
 * just past it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests run one at a time over the scripts' static state; each starts from a
// freshly loaded scene, built by the example's BuildScene as the game's Main hands it on.
public class GameTests
{
    /// <summary>
    /// Runs for each test's new instance: -= before += keeps BuildScene on the static event exactly
    /// once. The static text counter and the held axis outlive a scene load, so they are reset
    /// here.
    /// </summary>
    public GameTests()
    {
        SceneManager.sceneLoaded -= Program.BuildScene;
        SceneManager.sceneLoaded += Program.BuildScene;
        LevelManager.currentText = 0;
        Input.SetAxisRaw("Horizontal", 0);
    }

    static GameObject Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // One frame of 0.02 s, so the new scene's Awake, Start, FixedUpdate and Update have each
        // run once; for MainMenu the returned player is null.
        Engine.Run(0);
        return GameObject.Find("Player");
    }

    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Inactive or destroyed objects count as not shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void MenuPlayLoadsLevelOneAndQuitRaisesQuitting()
    {
        Load("MainMenu");
        bool quit = false;
        void OnQuit() => quit = true;
        // A local handler, removed again so that later quits do not reach it.
        Application.quitting += OnQuit;
        GameObject.Find("MainMenu").SendMessage("QuitGame", null);
        Application.quitting -= OnQuit;
        Assert.True(quit);

        // Playgame loads LevelOne at once, destroying the menu object.
        GameObject.Find("MainMenu").SendMessage("Playgame", null);
        Assert.NotNull(GameObject.Find("LevelManager"));
        Assert.Null(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void OpeningTextBoxesShowInTurn()
    {
        Load("LevelOne");
        // With Load's frame this is 4.92 s; the next run reaches 5.12 s, past the switch to Text1,
        // and Run(5) reaches 10.12 s, when neither box is shown.
        Engine.Run(4.9f);
        Assert.True(Shown("Text0") && !Shown("Text1"));
        Engine.Run(0.2f);
        Assert.True(!Shown("Text0") && Shown("Text1"));
        Engine.Run(5);
        Assert.False(Shown("Text0") || Shown("Text1"));
    }

    [Fact]
    public void HorizontalAxisRunsAndTurnsThePlayer()
    {
        var player = Load("LevelOne");
        Input.SetAxisRaw("Horizontal", 1);
        // Two frames; 5 is movementSpeed times the axis value 1, and the axis value -1 flips the
        // sprite.
        Engine.Run(0.04f);
        Assert.Equal(5, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Input.SetAxisRaw("Horizontal", -1);
        Engine.Run(0.04f);
        Assert.Equal(-5, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void JumpWorksOnlyOnTheGround()
    {
        var player = Load("LevelOne");
        var body = player.GetComponent<Rigidbody2D>();
        Input.SetButtonDown("Jump");
        // One frame with Jump down on the ground gives jumpForce 10; the button is cleared after
        // every frame, so the second jump needs a new press.
        Engine.Run(0.02f);
        Assert.Equal(10, body.velocity.y);

        body.velocity = new Vector2(0, 0);
        // Five units above Ground at the origin, so the ground check fails and the jump is
        // ignored.
        player.GetComponent<PlayerMovement>().feet.position = new Vector3(0, 5);
        Input.SetButtonDown("Jump");
        Engine.Run(0.02f);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void CrystalsChangeSpritesShowTextsAndWin()
    {
        var player = Load("LevelOne");
        var levelManager = Find<LevelManager>("LevelManager");
        // A contact from Ground's collider, not the player's, leaves the crystal in place.
        GameObject.Find("Crystal1").SendMessage("OnTriggerEnter2D", Find<Collider2D>("Ground"));
        Assert.True(Shown("Crystal1"));

        // The first of two crystals gives player sprite 2, background sprite 1 and Text2, and
        // removes the crystal; Text3 follows about 5 s later.
        Program.Touch("Crystal1");
        Assert.Equal(1, levelManager.ownedCrystals);
        Assert.Same(player.GetComponent<SpriteController>().mySprites[2], player.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(Find<BackgroundController>("Background").mySprites[1], Find<SpriteRenderer>("Background").sprite);
        Assert.True(Shown("Text2") && !Shown("Text3") && !Shown("Crystal1") && !Shown("YouWin"));
        Engine.Run(5.1f);
        Assert.True(!Shown("Text2") && Shown("Text3"));

        // The second crystal reaches crystalsNumber and shows YouWin; about 5 s later the menu is
        // back with both counters at zero, read through the kept reference.
        Program.Touch("Crystal2");
        Assert.True(Shown("YouWin"));
        Engine.Run(5.1f);
        Assert.True(Shown("MainMenu"));
        Assert.Equal(0, levelManager.ownedCrystals);
        Assert.Equal(0, LevelManager.currentText);
    }

    [Fact]
    public void HeroShowsSpriteOneAfterFiveSeconds()
    {
        var player = Load("LevelOne");
        // The sprite is still unset 4.92 s after the load and is sprite 1 by 5.12 s.
        Engine.Run(4.9f);
        Assert.Null(player.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.2f);
        Assert.Same(player.GetComponent<SpriteController>().mySprites[1], player.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void EnemyWakesWhenThePlayerEntersEnemyWake()
    {
        Load("LevelOne");
        var enemy = Find<Rigidbody2D>("Enemy");
        // Five idle frames leave the zero-gravity enemy still.
        Engine.Run(0.1f);
        Assert.Equal(new Vector2(0, 0), enemy.velocity);
        Program.Touch("EnemyWake");
        Engine.Run(0.02f);
        Assert.Equal(-2, enemy.velocity.x);
        Assert.Equal(1, enemy.gravityScale);
    }

    [Fact]
    public void TouchingTheEnemyKillsThePlayerAndGoesBackToTheMenu()
    {
        Load("LevelOne");
        // Player is no longer shown and YouLose is; the menu returns between 3.9 and 4.1 s after
        // the contact.
        Program.Touch("Enemy");
        Assert.False(Shown("Player"));
        Assert.True(Shown("YouLose"));
        Engine.Run(3.9f);
        Assert.False(Shown("MainMenu"));
        Engine.Run(0.2f);
        Assert.True(Shown("MainMenu"));
        Assert.Equal(0, LevelManager.currentText);
    }

    [Fact]
    public void StandStillEnemyKillsOnlyAMovingPlayer()
    {
        Load("LevelOne");
        Input.SetAxisRaw("Horizontal", 1);
        Engine.Run(0.04f);
        // With the player running, StillEnemyHit leaves the StillEnemy collider on, so the contact
        // kills.
        Program.Touch("StillEnemyHit");
        Assert.True(Find<BoxCollider2D>("StillEnemy").enabled);
        Program.Touch("StillEnemy");
        Assert.False(Shown("Player"));

        // The axis is cleared before the reload, so the new player's frames see it standing; the
        // hit then disables the collider, and Touch reports no contact.
        Input.SetAxisRaw("Horizontal", 0);
        Load("LevelOne");
        Program.Touch("StillEnemyHit");
        Assert.False(Find<BoxCollider2D>("StillEnemy").enabled);
        Program.Touch("StillEnemy");
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void StompBouncesOnceAndDropsTheEnemy()
    {
        var body = Load("LevelOne").GetComponent<Rigidbody2D>();
        // Before any stomp, going off screen leaves EnemyHead in place.
        GameObject.Find("EnemyStomp").SendMessage("OnBecameInvisible", null);
        Assert.True(Shown("EnemyHead"));

        body.velocity = new Vector2(0, -4);
        // A player falling at -4 bounces to +4, and the enemy gains gravity and loses both
        // colliders; a second stomp leaves the velocity unchanged.
        Program.Touch("EnemyStomp");
        Assert.Equal(4, body.velocity.y);
        Assert.Equal(1, Find<Rigidbody2D>("Enemy").gravityScale);
        Assert.False(Find<BoxCollider2D>("Enemy").enabled || Find<BoxCollider2D>("EnemyHead").enabled);
        body.velocity = new Vector2(0, -4);
        Program.Touch("EnemyStomp");
        Assert.Equal(-4, body.velocity.y);

        // After the stomp, going off screen removes EnemyHead.
        GameObject.Find("EnemyStomp").SendMessage("OnBecameInvisible", null);
        Assert.False(Shown("EnemyHead"));
    }

    [Fact]
    public void PlatformAndFallingObjectMoveLeft()
    {
        Load("LevelOne");
        // Set by the first frame: platformSpeed 3 for the platform, and movementSpeed 2 left and
        // down for the falling object.
        Assert.Equal(new Vector2(-3, 0), Find<Rigidbody2D>("Platform").velocity);
        Assert.Equal(new Vector2(-2, -2), Find<Rigidbody2D>("FallingObject").velocity);

        // No frame runs here, so the new MovingObject's fields change before any of its frame
        // methods run; one frame then gives -1 from movementSpeed 1.
        SceneManager.LoadScene("LevelOne");
        var platform = Find<MovingObject>("Platform");
        platform.levelSpeed = false;
        platform.movementSpeed = 1;
        Engine.Run(0);
        Assert.Equal(new Vector2(-1, 0), platform.rb.velocity);
    }

    [Fact]
    public void SpikeFallsWhenThePlayerEntersItsTrigger()
    {
        Load("LevelOne");
        Assert.Equal(new Vector2(0, 0), Find<Rigidbody2D>("Spike").velocity);
        // The trigger contact sets the spike moving at the level speed 3, both left and down.
        Program.Touch("SpikeTrigger");
        Assert.Equal(new Vector2(-3, -3), Find<Rigidbody2D>("Spike").velocity);
    }

    [Fact]
    public void AudioManagerPlaysItsSoundAndStaysTheOnlyOne()
    {
        Load("LevelOne");
        var first = AudioManager.instance;
        var source = first.GetComponent<AudioSource>();
        var sound = first.sounds[0];
        Assert.True(source.clip == sound.clip && source.volume == sound.volume && source.pitch == sound.pitch && source.isPlaying);

        // After a second load, the static instance is still the first AudioManager.
        Load("LevelOne");
        Assert.Same(first, AudioManager.instance);
    }
}
