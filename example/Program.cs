// The host's part of the game, as Unity does it from the scenes: builds SceneMainMenu, SceneLevel1 and
// SceneLevel2 from the scripts in src/, runs frames on the stand-in engine with the player's input read
// from standard input, and prints one line of what a player would see after each input line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Key names a frame-count line may hold; any other word makes Play reject the whole line, and
    /// the first five match the stub's KeyCode names.
    /// </summary>
    static readonly string[] keys = { "a", "d", "w", "s", "left", "right", "up", "down", "space", "p" };
    /// <summary>
    /// Method names a click line may send; Play sends the name to every active object, so whichever
    /// scripts define it react.
    /// </summary>
    static readonly string[] buttons = { "button_start", "button_quit", "button_pause", "button_resume", "home", "playagain", "lv2", "playagainlv2" };

    public static GameObject Make(string name, string tag, float x, float y, params Component[] parts)
    {
        var obj = new GameObject(name, tag, parts);
        obj.transform.position = new Vector3(x, y);
        return obj;
    }

    // A prefab is kept out of the scene; copies of it are put in.
    public static GameObject Prefab(string name, string tag, params Component[] parts)
    {
        var obj = new GameObject(name, tag, parts);
        // The constructor has already added the object to Engine.objects; taking it out keeps its
        // scripts from starting, updating or colliding, while Object.Instantiate can still copy
        // its components into the scene.
        Engine.objects.Remove(obj);
        return obj;
    }

    static GameObject Panel(string name, params Component[] parts)
    {
        var obj = new GameObject(name, "Untagged", parts);
        // Panels stay in the scene but inactive, so their scripts skip Start and Update and Show
        // lists them only once something activates them.
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Builds the objects both levels share, then returns early for level 1; level 2 adds a victory
    /// panel, its own bullet and player scripts, and the boss with its path, bullets and score.
    /// </summary>
    static void Level(int number)
    {
        new GameObject("camera", "MainCamera", new Camera());
        var explosion = Prefab("explosion", "Untagged", new explode(), new Collider2D());
        var enemy = Prefab("enemy", "Enemy", new enemy_scripst { speed_enemy = 2, explode = explosion }, new Collider2D());
        var spawner = Make("spawner", "Untagged", 0, 5.5f, new spawn { spawn_ene = enemy });
        new GameObject("score", "Untagged", new Text { text = "0" }, new score());
        var gameoverPanel = Panel("gameoverPanel", new button_gameover());
        var pausePanel = Panel("pausePanel");
        if (number == 1)
        {
            var bullet = Prefab("bullet", "Bullet", new bullet_scripst(), new Collider2D());
            Make("player", "Player", 0, -4, new player_scripts { panal = gameoverPanel, bullet_player = bullet }, new Collider2D());
            new GameObject("nextLevel", "Untagged", new nextLevel());
            new GameObject("pause", "Untagged", new buttonpause { pausePanel = pausePanel });
            return;
        }
        var victoryPanel = Panel("victoryPanel", new button_gameover());
        var playerBullet = Prefab("bullet", "Bullet", new bullet_sc(), new Collider2D());
        Make("player", "Player", 0, -4, new player_scripst { bullet_player = playerBullet, gameoverPanel = gameoverPanel,
            victoryPanel = victoryPanel, enemyDie = spawner, scoreVictory = 3 }, new Collider2D());
        // Boss bullets carry the Enemy tag, so Show counts them with the enemies.
        var bossBullet = Prefab("bossBullet", "Enemy", new bullet_boss(), new boss_enemy { speed_enemy = 0, explode = explosion }, new Collider2D());
        // The boss is placed on the first of these three points.
        var path = new[] { Make("point", "Untagged", -1.5f, 3).transform,
            Make("point", "Untagged", 1.5f, 3).transform, Make("point", "Untagged", 0, 2).transform };
        Make("boss", "Untagged", -1.5f, 3, new boss { explodedieboss = explosion, scoreVictory = 3, victoryPanel = victoryPanel },
            new thepart { Point = path, Speed = 1 }, new spaw_bullet { bullet = bossBullet });
        new GameObject("scoreBoss", "Untagged", new Text { text = "0" }, new scoreBoss());
        new GameObject("pause", "Untagged", new button { bntPanel = pausePanel });
    }

    public static void Register()
    {
        SceneManager.builders["SceneMainMenu"] = () => new GameObject("menu", "Untagged", new mainMenu());
        SceneManager.builders["SceneLevel1"] = () => Level(1);
        SceneManager.builders["SceneLevel2"] = () => Level(2);
    }

    public static void Main()
    {
        // Invariant culture makes touch coordinates parse and positions print with a dot, for
        // example 1.5 and (0.00, -4.00).
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Register();
        SceneManager.LoadScene("SceneMainMenu");
        // LoadScene only marks the scene pending, so this frame builds the menu before the first
        // line is shown.
        Engine.Frame();
        Console.WriteLine(Show());
        for (string line; !Application.quitCalled && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Play(line) ? Show() : $"cannot read '{line}': skipped");
        Console.WriteLine(Application.quitCalled ? "the game has quit" : "end of input");
    }

    // Plays one input line: `N key...`, `touch X Y N` or `click METHOD`.
    public static bool Play(string line)
    {
        // For example, "10 d space" runs ten frames with d and space held, "touch 225 600 5" runs
        // five frames with one touch at that pixel, and "click home" sends home and runs one
        // frame; any other shape returns false and runs nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames;
        if (words.Length == 2 && words[0] == "click" && buttons.Contains(words[1]))
        {
            // The list is copied first, because a handler that created an object would add to
            // Engine.objects during the loop.
            foreach (var obj in Engine.objects.Where(o => o.activeSelf).ToList()) obj.SendMessage(words[1]);
            frames = 1;
        }
        else if (words.Length == 4 && words[0] == "touch" && float.TryParse(words[1], out float x)
            && float.TryParse(words[2], out float y) && int.TryParse(words[3], out frames))
            Input.touches = new[] { new Touch { position = new Vector2(x, y) } };
        else if (words.Length > 0 && int.TryParse(words[0], out frames) && words.Skip(1).All(keys.Contains))
            Input.held.UnionWith(words.Skip(1));
        else return false;
        // The input stays the same for every frame of the line; since heldBefore follows held
        // after each frame, GetKeyDown is true only in the first.
        for (int i = 0; i < frames; i++) Engine.Frame();
        // Everything is released between lines; clearing heldBefore as well lets the same key in
        // the next line count as a new press.
        Input.held.Clear();
        Input.heldBefore.Clear();
        Input.touches = new Touch[0];
        return true;
    }

    static string Show()
    {
        var scene = Engine.objects.Where(o => o.activeSelf).ToList();
        string At(string name) => scene.Where(o => o.name == name)
            .Select(o => $"({o.transform.position.x:0.00}, {o.transform.position.y:0.00})").FirstOrDefault() ?? "none";
        // Example: SceneLevel1 timeScale=1 score=0 panels=[] player=(0.00, -4.00) boss=none
        // enemies=0 bullets=0, with each active Text shown as its object's name and text.
        return $"{SceneManager.activeScene} timeScale={Time.timeScale}"
            + string.Concat(scene.SelectMany(o => o.components.OfType<Text>()).Select(t => $" {t.gameObject.name}={t.text}"))
            + $" panels=[{string.Join(",", scene.Where(o => o.name.EndsWith("Panel")).Select(o => o.name))}]"
            + $" player={At("player")} boss={At("boss")} enemies={scene.Count(o => o.tag == "Enemy")} bullets={scene.Count(o => o.tag == "Bullet")}";
    }
}
