// The host's part that Unity plays: builds each scene's objects as its scene file and inspector would,
// runs the frames and feeds the keys read from standard input (see README.md for the input format).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the part of the Unity editor and player. Each scene builder creates the objects and fills
/// the fields that a scene file and inspector would. Run turns input lines into frames and prints
/// the text changes that follow.
/// </summary>
public static class Host
{
    /// <summary>
    /// Maps each tracked Text to the text last printed for it. Changed compares against this map,
    /// and Loaded replaces it when a scene is built, so only Texts that exist at load time are ever
    /// printed.
    /// </summary>
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();

    /// <summary>
    /// Reads input lines until the game sets Engine.quit through Application.Quit, or standard
    /// input ends.
    /// </summary>
    public static void Main()
    {
        Start("StartScene");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// The tests also call this to reset. The engine's state is static, so quit must be cleared and
    /// the scene table filled before each load.
    /// </summary>
    public static void Start(string scene)
    {
        // Fixes number formatting to '.' decimals, so Describe and the game's texts print as
        // "Time: 1.00" whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes["StartScene"] = StartScene;
        Engine.scenes["GameScene"] = GameScene;
        Engine.scenes["ResultScene"] = ResultScene;
        Engine.quit = false;
        Engine.Load(scene);
        Loaded();
    }

    /// <summary>One line of input: "[N] [KEY ...]" holds the keys for N frames, pressed on the first; "?" lists the scene.</summary>
    public static void Run(string line)
    {
        if (line.Trim() == "?")
        {
            foreach (var o in Engine.Objects) Console.WriteLine(Describe(o));
            return;
        }
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        // A leading number is the frame count. "60 RightArrow" holds RightArrow for 60 frames and
        // presses it only on the first. A bare "16" runs 16 idle frames, an empty line runs one
        // frame, and 0 or a negative count runs none.
        if (words.Count > 0 && int.TryParse(words[0], out int n))
        {
            frames = n;
            words.RemoveAt(0);
        }
        var keys = new List<KeyCode>();
        foreach (var word in words)
        {
            // Unknown words are reported on standard error and skipped, so the rest of the line
            // still runs.
            if (Enum.TryParse(word, out KeyCode key)) keys.Add(key);
            else Console.Error.WriteLine("unknown key: " + word);
        }
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            // A LoadScene during a frame takes effect at that frame's end and bumps Engine.loads.
            // Checking the count here prints the new scene's header and snapshots its texts;
            // without it, shown would keep the old scene's Text objects.
            int loads = Engine.loads;
            Engine.Frame(keys, i == 0 ? keys : new List<KeyCode>());
            if (loads != Engine.loads) Loaded();
        }
        // Runs once after all the frames, so a label that changes several times within one line
        // prints only its final text.
        Changed();
    }

    /// <summary>
    /// Prints "object name: text" for each tracked Text whose text differs from the last printed
    /// value, such as "Weapon: ハンドガン: 14/15". The keys are copied first because the loop writes
    /// back into shown.
    /// </summary>
    static void Changed()
    {
        foreach (var text in shown.Keys.ToList().Where(t => t.text != shown[t]))
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
            shown[text] = text.text;
        }
    }

    static void Loaded()
    {
        // Flushes the old scene's last changes ahead of the new header, while shown still holds
        // the old texts.
        Changed();
        Console.WriteLine("== " + Engine.scene);
        // Snapshots the starting texts, so labels built with their initial text are not printed as
        // changes.
        shown = Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).ToDictionary(t => t, t => t.text);
    }

    /// <summary>
    /// Gives one line per object for "?": name, tag and position to two decimals, then the Text
    /// colour (or the sprite colour if there is no Text), then the quoted text. The pointer gives
    /// "pointer [Untagged] (-2.00, 0.00) color (1, 1, 1, 1)".
    /// </summary>
    static string Describe(GameObject o)
    {
        var p = o.transform.position;
        var text = o.GetComponent<Text>();
        var sprite = o.GetComponent<SpriteRenderer>();
        var color = text != null ? text.color : sprite?.color;
        return $"{o.name} [{o.tag}] ({p.x:0.00}, {p.y:0.00})"
            + (color is Color c ? $" color ({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})" : "")
            + (text != null ? " \"" + text.text + "\"" : "");
    }

    /// <summary>
    /// The GameObject constructor adds the object to the current scene's list, so everything built
    /// here updates and collides. z is always 0.
    /// </summary>
    static GameObject Put(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent;
        return o;
    }

    /// <summary>
    /// A clip carries only a name, which is what a played sound prints after "♪ ".
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static AudioSource Sound(GameObject o, string clip = null)
    {
        var source = o.AddComponent<AudioSource>();
        if (clip != null) source.clip = Clip(clip);
        return source;
    }

    /// <summary>
    /// The object's name is what Changed prints in front of the text.
    /// </summary>
    static GameObject Label(string name, string text)
    {
        var o = Put(name);
        o.AddComponent<Text>().text = text;
        return o;
    }

    /// <summary>
    /// With body false the box gets no Rigidbody2D. The engine's step treats such non-trigger boxes
    /// as ground that bodies are pushed out of. Drag and gravity apply only when a body is added.
    /// </summary>
    static GameObject Box(GameObject o, float width, float height, float drag = 1, float gravity = 1, bool body = true, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        if (body)
        {
            var rigid = o.AddComponent<Rigidbody2D>();
            rigid.drag = drag;
            rigid.gravityScale = gravity;
        }
        return o;
    }

    /// <summary>
    /// Alpha 0 makes a sprite that starts invisible, as with the two rule pictures.
    /// </summary>
    static GameObject Sprite(GameObject o, float alpha = 1)
    {
        o.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        return o;
    }

    static void StartScene()
    {
        var pointer = Sprite(Put("pointer", -2, 0));
        Sound(pointer);
        var cursor = pointer.AddComponent<pointer_controller>();
        cursor.choice_SE = Clip("choice");
        cursor.enter_SE = Clip("enter");
        Sprite(Put("game_rule1"), 0);
        Sprite(Put("game_rule2"), 0);
        // The tag lands on the label itself, reached through the fade component's gameObject.
        Label("UI_Text", "Start / Rules").AddComponent<UI_Fade_Controller>().gameObject.tag = "UI_txt";
        var director = Put("StartScreenDirector");
        director.AddComponent<StartScreenDirector>();
        director.AddComponent<StopGame>();
    }

    static void GameScene()
    {
        // The 0.4 by 1 box centred at y 0.5 has its bottom at 0, which is the top of the ground
        // box built last.
        var player = Sprite(Box(Put("Unitychan_Hundgun1_1", 0, 0.5f, "Player"), 0.4f, 1, drag: 5));
        player.AddComponent<Animator>();
        Sound(player);
        var controller = player.AddComponent<PlayerController>();
        controller.gun_SE = Clip("gun");
        controller.damage_SE = Clip("damage");
        controller.get_SE = Clip("get");
        controller.clear_SE = Clip("clear");
        controller.died_SE = Clip("died");
        controller.reload_SE = Clip("reload");
        var director = Put("GameDirector");
        director.AddComponent<HPBarCtrl>();
        director.AddComponent<GameScreenDirector>();
        director.AddComponent<StopGame>();
        Label("Score", "Score: 0");
        Label("Weapon", "ハンドガン: 15/15").AddComponent<weaponCtrl>();
        Label("Time", "Time: 0.00").AddComponent<TimeCtrl>();
        Label("Player_hp", "HP: 30/30");
        Label("Result", "").AddComponent<ResultCtrl>();
        Put("Slider").AddComponent<Slider>().value = 30;

        // Prefabs stay out of the scene list, so the template never updates or collides; only its
        // Instantiate copies do. With drag and gravity at 0, a copy keeps whatever velocity it is
        // given.
        var bullet = Sprite(Box(Engine.Prefab("bullet"), 0.2f, 0.2f, drag: 0, gravity: 0, trigger: true));
        bullet.tag = "Bullet";
        bullet.GetComponent<Rigidbody2D>().mass = 0.5f;
        bullet.AddComponent<BulletCountroller>();
        Put("BulletGenerator").AddComponent<BulletGenerator>().bulletPrefab = bullet;

        // One exclamation prefab is shared by all three enemy controllers.
        var exclamation = Sprite(Engine.Prefab("exclamation"));
        var death = Engine.Prefab("death_particle");
        death.AddComponent<ParticleSystem>();
        death.AddComponent<Death_Countroller>();
        // The ParticleSystem makes the engine send OnParticleCollision for the spore's contacts
        // instead of collision or trigger messages.
        var spore = Box(Engine.Prefab("mush_spore"), 0.2f, 0.2f);
        spore.AddComponent<ParticleSystem>();
        spore.AddComponent<MushSpore_Controller>();
        spore.AddComponent<Mush_parLog>();
        spore.AddComponent<ParticleDamage>().damage_SE = Clip("damage");
        var bossSpore = Box(Engine.Prefab("boss_spore"), 0.2f, 0.2f);
        bossSpore.AddComponent<ParticleSystem>();
        bossSpore.AddComponent<BossSpore_Controller>();
        bossSpore.AddComponent<ParticleDamage>().damage_SE = Clip("damage");

        var enemy = Sprite(Box(Put("Enemy1", 6, 0.4f, "Enemy1"), 0.5f, 0.5f));
        Sound(enemy);
        var e1 = enemy.AddComponent<Enemy1_Controller>();
        e1.exclamation = exclamation;
        e1.warning_SE = Clip("warning");
        e1.damage_SE = Clip("hit");
        // The director is parented to the enemy, so removing the enemy removes it too, because the
        // engine's Remove walks the children.
        Put("E1_DeathDirector", parent: enemy.transform).AddComponent<E1_DeathDirector>().DeathParticle = death;

        var mush = Sprite(Box(Put("Mush", 14, 0.6f, "n_Mush"), 0.4f, 0.4f));
        Sound(mush);
        var m = mush.AddComponent<Mush_Controller>();
        m.mush_Spore = spore;
        m.exclamation = exclamation;
        m.warning_SE = Clip("warning");
        m.damage_SE = Clip("hit");
        Put("Mush_DeathDirector", parent: mush.transform).AddComponent<Mush_DeathDirector>().DeathParticle = death;

        // A trigger with no body. Contacts are only reported when one side has a Rigidbody2D, so
        // touching the player sends OnTriggerEnter2D. Being a trigger, it never pushes the player
        // out.
        Box(Put("Fariy", 20, 0.5f, "Fairy"), 0.4f, 0.4f, body: false, trigger: true).AddComponent<Fariy_Controller>();
        Sprite(Put("gate01", 72, 1)).AddComponent<gate_Controller>();
        Sprite(Put("bar", 72.2f, 10)).AddComponent<moveBar>();

        var boss = Sprite(Box(Put("boss_mushroom_move1", 85, 1, "b_Mush"), 0.5f, 0.5f));
        Sound(boss);
        var b = boss.AddComponent<BossMush_Controller>();
        b.exclamation = exclamation;
        b.warning_SE = Clip("warning");
        b.damage_SE = Clip("hit");
        Put("Boss_DeathDirector", parent: boss.transform).AddComponent<Boss_DeathDirector>().DeathParticle = death;
        Put("BossSporeGenerator").AddComponent<BossSporeGenerator>().boss_Spore = bossSpore;

        var camera = Put("Main Camera");
        camera.transform.position = new Vector3(0, 0.7f, -10);
        Sound(camera);
        var view = camera.AddComponent<CameraCountroller>();
        view.fieldBGM = Clip("stage");
        view.bossBGM = Clip("boss");
        Sound(Put("StageBGM"), "stage").gameObject.AddComponent<StageBGM>();
        Sound(Put("BossBGM"), "boss").gameObject.AddComponent<BossBGM>();
        // A 140 by 2 box at (50, -1) spans x from -20 to 120 with its top at y 0, under every
        // start position built above.
        Box(Put("ground", 50, -1), 140, 2, body: false);
    }

    static void ResultScene()
    {
        var director = Put("ResultDirector");
        director.AddComponent<ResultSceenDirector>();
        director.AddComponent<ResultScore>();
        var rank = Put("ResultRank", 0, -1).AddComponent<ResultRank>();
        // Five rank prefabs in this order. Their clones are named after them, such as
        // "genius(Clone)".
        rank.Rank = new[] { "superb", "genius", "excellent", "nice", "good" }.Select(n => Sprite(Engine.Prefab(n))).ToArray();
        // These start empty. The result tests expect text such as "HP: 22/30" here after one
        // frame.
        Label("Result_HP", "");
        Label("Result_Score", "");
        Label("Result_Time", "");
    }
}
