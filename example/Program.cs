// Does the host's part that the Unity editor and player would: builds the scenes that the scripts name,
// with fields set as the inspector would (art and sounds are blank placeholders), then feeds keys and
// contacts read from standard input, one command a line, and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Reads one command a line until a quit or the end of input: play and quit go to the menu,
    /// left, right and stop set the held horizontal axis, jump presses Jump, touch and offscreen
    /// report contacts, and wait runs frames. Any other word is ignored.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        // The menu's QuitGame raises quitting, as the tests show, and this ends the read loop
        // after the current command.
        Application.quitting += () => quit = true;
        // Hooked before the first LoadScene, because LoadScene raises sceneLoaded at once and a
        // scene with no handler stays empty.
        SceneManager.sceneLoaded += BuildScene;
        SceneManager.LoadScene("MainMenu");
        // One frame, so the menu's Awake and Start run before the first command; Run does at least
        // one frame even for 0.
        Engine.Run(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Splits at the first space only, so an object name with spaces stays whole; an empty
            // line gives an empty command and is ignored.
            var words = line.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                // Find returns only active objects, so the ?. makes play and quit do nothing once
                // LevelOne has replaced the menu.
                case "play": GameObject.Find("MainMenu")?.SendMessage("Playgame", null); break;
                case "quit": GameObject.Find("MainMenu")?.SendMessage("QuitGame", null); break;
                case "left": Input.SetAxisRaw("Horizontal", -1); break;
                case "right": Input.SetAxisRaw("Horizontal", 1); break;
                case "stop": Input.SetAxisRaw("Horizontal", 0); break;
                // The button is down for the next frame only, so nothing jumps until a wait runs
                // that frame.
                case "jump": Input.SetButtonDown("Jump"); break;
                case "touch": Touch(argument); break;
                case "offscreen": GameObject.Find(argument)?.SendMessage("OnBecameInvisible", null); break;
                // Parsed with the invariant culture, so 0.5 uses a dot; wait 0.5 runs 25 frames of
                // 0.02 s, and wait 0 still runs one.
                case "wait": Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            }
        }
    }

    // The player's collider meets NAME's: each object is told of the other's collider.
    public static void Touch(string name)
    {
        var player = GameObject.Find("Player");
        var other = GameObject.Find(name)?.GetComponent<Collider2D>();
        // A disabled collider means no contact at all, so neither side is told.
        if (player == null || other == null || !other.enabled) return;
        // The other object hears first, with the player's collider, and then the player hears with
        // the other's.
        other.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        player.SendMessage("OnTriggerEnter2D", other);
    }

    /// <summary>
    /// Runs through sceneLoaded after LoadScene has destroyed every object not kept; scene names
    /// other than MainMenu and LevelOne build nothing.
    /// </summary>
    public static void BuildScene(string name)
    {
        if (name == "MainMenu")
        {
            new GameObject("MainMenu").AddComponent<MainMenuScript>();
            return;
        }
        if (name != "LevelOne") return;

        // The tests check that the AudioManager's AudioSource takes this sound's clip, volume and
        // pitch and plays.
        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[]
        {
            new Sound { name = "Preso2Cristallo", clip = new AudioClip(), volume = 1, pitch = 1 }
        };

        var background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();
        // The SpriteRenderer is added first on the same object; the first crystal shows sprite 1
        // of these three.
        background.AddComponent<BackgroundController>().mySprites = Sprites(3);

        // Layer 8 is the only layer in the player's groundLayers mask; every other object stays on
        // layer 0.
        var ground = new GameObject("Ground") { layer = 8 };
        ground.AddComponent<BoxCollider2D>();

        // The nested initializer sets position on the Transform the constructor already made
        // instead of replacing it.
        var player = new GameObject("Player") { tag = "Player", transform = { position = new Vector3(0, 1) } };
        var body = player.AddComponent<Rigidbody2D>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var collider = player.AddComponent<BoxCollider2D>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.movementSpeed = 5;
        movement.jumpForce = 10;
        movement.rb = body;
        movement.sprite = sprite;
        // Mask 1 << 8 = 256. OverlapCircle keeps an object when mask & (1 << layer) is nonzero, so
        // 256 & 256 passes for Ground and 256 & 1 = 0 drops the layer-0 colliders, the player's
        // own included.
        movement.groundLayers = 1 << 8;
        // Positions are stored as given, not relative to the parent, so Feet sits at (0, 0.5),
        // half a unit from Ground at the origin.
        movement.feet = new GameObject("Feet") { transform = { parent = player.transform, position = new Vector3(0, 0.5f) } }.transform;
        // Four distinct instances, so the tests can tell by reference which index is shown.
        player.AddComponent<SpriteController>().mySprites = Sprites(4);
        var death = player.AddComponent<playerDeathScript>();
        death.myCollider = collider;
        death.myRB = body;

        var levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        levelManager.Player = player;
        levelManager.platformSpeed = 3;
        // Matches the two crystals built below: the second pickup shows YouWin.
        levelManager.crystalsNumber = 2;
        // Text0 to Text5 start inactive, so Find skips them until one is activated.
        levelManager.textBoxes = Enumerable.Range(0, 6).Select(i => Hidden("Text" + i)).ToArray();
        levelManager.youWinSprite = Hidden("YouWin");
        levelManager.youLoseSprite = Hidden("YouLose");

        for (int i = 1; i <= 2; i++)
        {
            var crystal = new GameObject("Crystal" + i);
            crystal.AddComponent<CrystalPickUpScript>().crystalType = i;
            crystal.AddComponent<BoxCollider2D>();
        }

        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        var enemyBody = enemy.AddComponent<Rigidbody2D>();
        // Zero gravity keeps the enemy still until EnemyWake starts it; the tests then see
        // velocity.x -2 from movementSpeed 2 and gravityScale 1 from gravity.
        enemyBody.gravityScale = 0;
        enemy.AddComponent<BoxCollider2D>();
        enemy.AddComponent<EnemyScript>().rb = enemyBody;
        var wake = Child("EnemyWake", enemy).AddComponent<EnemyStartMovingScript>();
        wake.movementSpeed = 2;
        wake.gravity = 1;
        // EnemyStomp sits under EnemyHead under Enemy, so destroying EnemyHead also removes
        // EnemyStomp.
        var stomp = Child("EnemyStomp", Child("EnemyHead", enemy)).AddComponent<playerHitMe>();
        stomp.force = 1;
        stomp.horizontalForce = 1;

        var stillEnemy = new GameObject("StillEnemy") { tag = "StandStillEnemy" };
        stillEnemy.AddComponent<BoxCollider2D>();
        // Touch checks StillEnemy's own collider, so once this trigger disables it, contact with
        // the still enemy is no longer reported.
        Child("StillEnemyHit", stillEnemy).AddComponent<EnemyStandStillHit>();

        var platform = new GameObject("Platform");
        // Its speed is left as built; the tests see (-3, 0), matching platformSpeed 3.
        platform.AddComponent<MovingObject>().rb = platform.AddComponent<Rigidbody2D>();

        var fallingObject = new GameObject("FallingObject");
        var falling = fallingObject.AddComponent<movingFallingObjectScript>();
        falling.rb = fallingObject.AddComponent<Rigidbody2D>();
        falling.movementSpeed = 2;

        var spike = new GameObject("Spike");
        spike.AddComponent<Rigidbody2D>();
        var spikeTrigger = Child("SpikeTrigger", spike);
        var spikeScript = spikeTrigger.AddComponent<SpuntoneTriggerScript>();
        spikeScript.levelSpeed = true;
        // Child has already added this BoxCollider2D, so the lookup finds it.
        spikeScript.myCollider = spikeTrigger.GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Named sprite0, sprite1 and so on; each call makes new instances.
    /// </summary>
    static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = "sprite" + i }).ToArray();

    /// <summary>
    /// It stays in the scene, but Find and the frame loop pass it by while inactive.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var box = new GameObject(name);
        box.SetActive(false);
        return box;
    }

    // A child object with a trigger collider.
    static GameObject Child(string name, GameObject parent)
    {
        // Only parent is set, so the position stays at the origin; the collider is what lets Touch
        // reach the object.
        var child = new GameObject(name) { transform = { parent = parent.transform } };
        child.AddComponent<BoxCollider2D>();
        return child;
    }
}
