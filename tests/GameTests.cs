/*
 * Plays the game's jobs through the same Game.Play lines the host reads, then checks objects,
 * tags, positions, panels, scores and Time.timeScale. Engine state and scores are static, so the
 * constructor, which xUnit runs before every test, empties the engine and resets both scores
 * before anything is built. Load marks a scene and runs two frames so its objects exist and their
 * scripts have started; other tests build objects directly with Game.Make and Game.Prefab. Frame
 * counts read as time at 0.02 s a frame, so 50 frames is one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The jobs of shared/JOBS.md played on the stand-in engine, whose state is static: each test starts it afresh.
public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        Game.Register();
        score.Reset();
        scoreBoss.Reset();
    }

    // The scene is built at the end of the first frame and its scripts start in the second.
    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Game.Play("2");
    }

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static int Count(string tag) => Engine.objects.Count(o => o.tag == tag);

    /// <summary>
    /// The copy lands at x 0, the ship's column; y -4 is the ship's own spot, so the next overlap
    /// check finds them touching.
    /// </summary>
    static GameObject CopyAt(GameObject enemy, float y) => Object.Instantiate(enemy, new Vector3(0, y), Quaternion.identity);

    [Fact]
    public void MainMenuStartLoadsLevel1AndQuitEndsTheGame()
    {
        Load("SceneMainMenu");
        Game.Play("click button_quit");
        Assert.True(Application.quitCalled);
        Game.Play("click button_start");
        Assert.Equal("SceneLevel1", SceneManager.activeScene);
    }

    [Theory]
    [InlineData("SceneLevel1")]
    [InlineData("SceneLevel2")]
    public void KeysMoveOneWayAFrameWithinBoundsSpaceFiresOncePerPressAndATouchEasesAndFires(string scene)
    {
        Load(scene);
        var ship = Find("player").transform;
        // The ship starts at (0, -4); with d and w held for one frame only x changes.
        Game.Play("1 d w");
        Assert.True(ship.position.x > 0 && ship.position.y == -4);
        // Each case starts near an edge and holds a key pair for ten frames; the ship must stop
        // within 0.11 of the bound, for example x -2.1 moving left ends near -2.3.
        foreach (var (keys, x, y, bound) in new[] { ("10 a left", -2.1f, 0f, -2.3f), ("10 d right", 2.1f, 0f, 2.3f), ("10 w up", 0f, 3.7f, 3.9f), ("10 s down", 0f, -4.6f, -4.8f) })
        {
            ship.position = new Vector3(x, y);
            Game.Play(keys);
            Assert.InRange((x == 0 ? ship.position.y : ship.position.x) - bound, -0.11f, 0.11f);
        }
        // Holding space for ten frames fires once and a new press fires again, so two bullets
        // exist.
        Game.Play("10 space");
        Game.Play("1 space");
        Assert.Equal(2, Count("Bullet"));
        // With orthographicSize 5 and 800 pixels high, one pixel is 0.0125 units, so pixel (225,
        // 600) maps to world (0, 2.5); the ship eases toward it without passing 2.4 in five
        // frames, and each touched frame adds a bullet, 2 + 5 = 7.
        Game.Play("touch 225 600 5");
        Assert.InRange(ship.position.y, -4.5f, 2.4f);
        Assert.Equal(7, Count("Bullet"));
    }

    [Fact]
    public void PFreezesMotionAndSpawnsAndPAgainResumes()
    {
        Load("SceneLevel1");
        // With timeScale 0, deltaTime and Time.time stop, so in 400 frames neither ship nor bullet
        // moves and no repeat timer falls due.
        Game.Play("1 p");
        Assert.Equal(0f, Time.timeScale);
        Game.Play("1 space");
        Game.Play("400 d");
        Assert.Equal(new Vector3(0, -4), Find("player").transform.position);
        Assert.Equal(-4f, Find("bullet(Clone)").transform.position.y);
        Assert.Equal(0, Count("Enemy"));
        Game.Play("1 p");
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData("SceneLevel1")]
    [InlineData("SceneLevel2")]
    public void PauseShowsThePanelAndFreezesTimeAndResumeUndoesBoth(string scene)
    {
        Load(scene);
        Game.Play("click button_pause");
        Assert.True(Find("pausePanel").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Game.Play("click button_resume");
        Assert.False(Find("pausePanel").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    // The player's bullets fly up; the boss's bullets and the enemies fly down.
    [Fact]
    public void BulletsAndEnemiesFlyOffTheScreenAndAreRemoved()
    {
        // Each object starts just past a screen edge; one frame moves it 0.1, which matches
        // speed_enemy 5 times the 0.02 s frame, and two more frames remove them all.
        var up = new[] { Game.Make("bullet", "Bullet", 0, 5, new bullet_scripst()), Game.Make("bullet", "Bullet", 1, 5, new bullet_sc()) };
        var down = new[] { Game.Make("bossBullet", "Enemy", 0, -6, new bullet_boss()),
            Game.Make("enemy", "Enemy", 1, -6, new enemy_scripst { speed_enemy = 5 }), Game.Make("enemy", "Enemy", 2, -6, new boss_enemy { speed_enemy = 5 }) };
        Game.Play("1");
        Assert.All(up, bullet => Assert.Equal(5.1f, bullet.transform.position.y, 3));
        Assert.All(down, enemy => Assert.Equal(-6.1f, enemy.transform.position.y, 3));
        Game.Play("2");
        Assert.Empty(Engine.objects);
    }

    [Fact]
    public void SpawnersCopyTheirPrefabFirstAfterOneToFiveSecondsThenEveryOneToThree()
    {
        Game.Make("spawner", "Untagged", 1, 5, new spawn { spawn_ene = Game.Prefab("enemy", "Enemy") });
        Game.Make("boss", "Untagged", -1, 3, new spaw_bullet { bullet = Game.Prefab("bossBullet", "Enemy") });
        var copies = new Dictionary<string, List<int>> { ["enemy(Clone)"] = new List<int>(), ["bossBullet(Clone)"] = new List<int>() };
        // Over 410 frames, 8.2 seconds, the frame on which each new copy appears is recorded per
        // clone name.
        for (int frame = 1; frame <= 410; frame++)
        {
            Game.Play("1");
            foreach (var (name, frames) in copies)
                if (Engine.objects.Count(o => o.name == name) > frames.Count) frames.Add(frame);
        }
        // 50 to 252 frames is one to five seconds with two frames' slack; gaps of 49 to 151 frames
        // are one to three seconds, give or take a frame.
        Assert.All(copies.Values, frames => Assert.InRange(frames[0], 50, 252));
        Assert.All(copies.Values, frames => Assert.InRange(frames[1] - frames[0], 49, 151));
        Assert.Equal(new Vector3(1, 5), Find("enemy(Clone)").transform.position);
    }

    // Level 1's enemies score for the player, level 2's boss bullets for the boss; a crash scores nothing.
    [Theory]
    [InlineData("SceneLevel1", 1, 0)]
    [InlineData("SceneLevel2", 0, 1)]
    public void AShotEnemyExplodesForASecondAndScoresButACrashDoesNot(string scene, int points, int bossPoints)
    {
        Load(scene);
        // Level 1's target is the spawner's enemy prefab, level 2's the boss's bullet prefab.
        var enemy = scene == "SceneLevel1" ? Find("spawner").GetComponent<spawn>().spawn_ene : Find("boss").GetComponent<spaw_bullet>().bullet;
        // A copy 2 units above the ship is hit by the bullet fired next, within the following 15
        // frames.
        var shot = CopyAt(enemy, -2);
        Game.Play("1 space");
        Game.Play("15");
        Assert.DoesNotContain(shot, Engine.objects);
        Assert.Equal(0, Count("Bullet"));
        Assert.Equal((points, bossPoints), (score.diem, scoreBoss.diemboss));
        Assert.NotNull(Find("explosion(Clone)"));
        Game.Play("50");
        Assert.Null(Find("explosion(Clone)"));
        // A copy on the ship's own spot crashes into it: the ship is removed and neither score
        // changes.
        CopyAt(enemy, -4);
        Game.Play("1");
        Assert.Null(Find("player"));
        Assert.Equal((points, bossPoints), (score.diem, scoreBoss.diemboss));
    }

    [Fact]
    public void ScoreTextsShowTheScoreFromZeroAndANegativeAsZero()
    {
        score.diem = 7;
        scoreBoss.diemboss = 7;
        Load("SceneLevel2");
        Assert.Equal((0, 0), (score.diem, scoreBoss.diemboss));
        score.AddScore(3);
        scoreBoss.AddScore(-2);
        Game.Play("1");
        Assert.Equal(("3", "0"), (Find("score").GetComponent<Text>().text, Find("scoreBoss").GetComponent<Text>().text));
        score.diem = -1;
        scoreBoss.diemboss = 2;
        Game.Play("1");
        Assert.Equal(("0", "2"), (Find("score").GetComponent<Text>().text, Find("scoreBoss").GetComponent<Text>().text));
    }

    [Fact]
    public void TheShipsRemovalShowsGameOverWhoseButtonsLoadTheirScenes()
    {
        Load("SceneLevel1");
        // Each round crashes an enemy into the ship, clicks one game-over button and runs a frame
        // for the load; Find then returns the new scene's panel because the old objects were
        // removed.
        foreach (var (button, scene) in new[] { ("playagain", "SceneLevel1"), ("lv2", "SceneLevel2"), ("playagainlv2", "SceneLevel2"), ("home", "SceneMainMenu") })
        {
            Assert.False(Find("gameoverPanel").activeSelf);
            CopyAt(Find("spawner").GetComponent<spawn>().spawn_ene, -4);
            Game.Play("1");
            Assert.True(Find("gameoverPanel").activeSelf);
            var victory = Find("victoryPanel");
            Game.Play("click " + button);
            Game.Play("1");
            Assert.Equal(scene, SceneManager.activeScene);
            Assert.False(victory != null && victory.activeSelf);
        }
    }

    [Fact]
    public void AScoreOfExactlyFiveLoadsLevel2()
    {
        Load("SceneLevel1");
        var gameover = Find("gameoverPanel");
        // 6 keeps level 1 for two frames, while exactly 5 loads level 2 in one; the panel captured
        // before the load stays inactive.
        score.diem = 6;
        Game.Play("2");
        Assert.Equal("SceneLevel1", SceneManager.activeScene);
        score.diem = 5;
        Game.Play("1");
        Assert.Equal("SceneLevel2", SceneManager.activeScene);
        Assert.False(gameover.activeSelf);
    }

    [Fact]
    public void AScoreAboveScoreVictoryShowsVictoryAndRemovesTheSpawner()
    {
        Load("SceneLevel2");
        // A score equal to scoreVictory is not enough; one more shows the panel and removes the
        // spawner within two frames.
        score.diem = Find("player").GetComponent<player_scripst>().scoreVictory;
        Game.Play("1");
        Assert.False(Find("victoryPanel").activeSelf);
        score.diem++;
        Game.Play("2");
        Assert.True(Find("victoryPanel").activeSelf);
        Assert.Null(Find("spawner"));
        var gameover = Find("gameoverPanel");
        Game.Play("click home");
        Assert.False(gameover.activeSelf);
    }

    [Fact]
    public void ABossScoreAboveScoreVictoryRemovesTheBossWithAnExplosionAndShowsVictory()
    {
        Load("SceneLevel2");
        scoreBoss.diemboss = Find("boss").GetComponent<boss>().scoreVictory;
        Game.Play("1");
        Assert.False(Find("victoryPanel").activeSelf);
        scoreBoss.diemboss++;
        Game.Play("1");
        Assert.Null(Find("boss"));
        Assert.True(Find("victoryPanel").activeSelf);
        Assert.NotNull(Find("explosion(Clone)"));
    }

    [Fact]
    public void TheBossStartsAtTheFirstPointAndLoopsThroughThePointsAtItsSpeed()
    {
        var points = new[] { Game.Make("point", "Untagged", 0, 0).transform, Game.Make("point", "Untagged", 1, 0).transform };
        // The path object starts at (5, 5) and jumps to the first point; at speed 1, 25 frames
        // (0.5 s) bring it to x 0.5, and 50 more go on to 1 and back to 0.5.
        var bossPath = Game.Make("boss", "Untagged", 5, 5, new thepart { Point = points, Speed = 1 }).transform;
        Game.Play("1");
        Assert.Equal(new Vector3(0, 0), bossPath.position);
        Game.Play("25");
        Assert.Equal(0.5f, bossPath.position.x, 2);
        Game.Play("50");
        Assert.Equal(0.5f, bossPath.position.x, 1);
    }

    [Fact]
    public void AnExplosionIsRemovedWhenAnEnemyEntersIt()
    {
        var explosion = Game.Make("explosion", "Untagged", 0, 0, new explode(), new Collider2D());
        // The bullet overlaps the explosion, 0.5 apart against radii summing to 1, yet the
        // explosion stays; the Enemy-tagged object added next removes it.
        Game.Make("bullet", "Bullet", 0, 0.5f, new Collider2D());
        Game.Play("1");
        Assert.Contains(explosion, Engine.objects);
        Game.Make("enemy", "Enemy", 0, -0.5f, new Collider2D());
        Game.Play("1");
        Assert.DoesNotContain(explosion, Engine.objects);
    }
}
