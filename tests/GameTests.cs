/*
 * Checks the game's scripts against the UnityEngine classes here by building each scene in code,
 * stepping 0.02 s frames with Engine.Run and reading console output and component state. The
 * constructor loads scene 0, which empties Engine.Scene and its coroutines, then captures the
 * console so each test sees only its own lines. Helpers build a tagged player with a circle
 * collider, a health bar slider, an inactive bullet template, and a Rodeur together with a
 * PlayerLight object and an audio manager holding the tirEnemi clip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static: one test at a time, each in an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        SceneManager.LoadScene(0);
        // Set after loading so the constructor's own "load scene 0" line is not captured; each
        // test instance gets a fresh writer.
        Console.SetOut(output);
    }

    string[] Lines() => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    static GameObject Player(float x, float y)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(x, y, 0);
        player.AddComponent<CircleCollider2D>();
        return player;
    }

    static Slider Health(GameObject player, float maxHP)
    {
        var health = player.AddComponent<PlayerHealth>();
        health.healthBar = new GameObject("HealthBar");
        Engine.Set(health, "maxHP", maxHP);
        return health.healthBar.AddComponent<Slider>();
    }

    static GameObject Bullet()
    {
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Projectile>();
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        bullet.SetActive(false);
        return bullet;
    }

    static GameObject Rodeur(GameObject player, float fireRate)
    {
        var light = new GameObject("Light") { tag = "PlayerLight" };
        light.AddComponent<PlayerLight>();
        var audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        Engine.Set(audio.AddComponent<AudioManagerScript>(), "sounds", new[] { new AudioClip { name = "tirEnemi" } });
        var rodeur = new GameObject("Rodeur");
        rodeur.AddComponent<SpriteRenderer>();
        var script = rodeur.AddComponent<RodeurScript>();
        Engine.Set(script, "dmg", 1f);
        Engine.Set(script, "fireRate", fireRate);
        Engine.Set(script, "AttackRangeValue", 6f);
        Engine.Set(script, "bulletSpeed", 10f);
        Engine.Set(script, "playerTarget", player);
        Engine.Set(script, "projectilePrefab", Bullet());
        return rodeur;
    }

    [Fact]
    public void StartMenuLoadsGameAndQuits()
    {
        var menu = new GameObject().AddComponent<StartMenuManager>();
        menu.OnStartClick();
        menu.OnQuitClick();
        Assert.Equal(new[] { "load scene Game", "quit", "application quits" }, Lines());
    }

    [Fact]
    public void PlayerWalksNormalisedFacesAndAnimates()
    {
        var player = new GameObject();
        player.AddComponent<Rigidbody2D>();
        var animator = player.AddComponent<Animator>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.MovePlayer(new InputAction.CallbackContext(new Vector2(-3, 4)));
        Engine.Run(1);
        // After 50 frames the player stands at (-3, 4), and the negative x input has turned
        // localScale.x to -1.
        Assert.Equal(-3, player.transform.position.x, 3);
        Assert.Equal(4, player.transform.position.y, 3);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.True(animator.GetBool("move"));
        movement.MovePlayer(new InputAction.CallbackContext(Vector2.zero));
        Engine.Run(0.02f);
        Assert.False(animator.GetBool("move"));
    }

    [Fact]
    public void DamageHealAndGameOverShowOnTheBar()
    {
        var player = Player(0, 0);
        var bar = Health(player, 10);
        new GameObject().AddComponent<GameManager>();
        // One frame makes the engine send Start to each script before any damage is dealt.
        Engine.Run(0.02f);
        var health = player.GetComponent<PlayerHealth>();
        health.takeDamage(4);
        Assert.Equal(6, bar.value);
        health.heal(2);
        Assert.Equal(8, bar.value);
        // Healing caps at the maximum: 8 + 5 gives 10, not 13.
        health.heal(5);
        Assert.Equal(10, bar.value);
        health.takeDamage(10);
        Assert.Equal(0, bar.value);
        // Reaching exactly 0 does not yet end the game; the next point of damage does, and the bar
        // stays at 0.
        Assert.Empty(Lines());
        health.takeDamage(1);
        Assert.Equal(new[] { "game over", "load scene 0" }, Lines());
        Assert.Equal(0, bar.value);
        health.heal(1);
        Assert.Equal(1, bar.value);
    }

    [Fact]
    public void TriggerTouchingPlayerIsLogged()
    {
        Player(0, 0).AddComponent<PlayerCollision>();
        new GameObject().AddComponent<CircleCollider2D>().isTrigger = true;
        // Both circles sit at the origin with the default 0.5 radius, so a gap of 0 under 1 makes
        // the pair enter on the first frame; only the player has a script to log it.
        Engine.Run(0.02f);
        Assert.Equal(new[] { "collision" }, Lines());
    }

    [Fact]
    public void BulletTurnsFliesHurtsPlayerOnceAndExpires()
    {
        var bullet = Bullet();
        bullet.GetComponent<Projectile>().initProjectile(2, new Vector2(1, 0), 3);
        Assert.True(bullet.activeSelf);
        // The initialised bullet is active and turned -90 degrees about z for a direction along
        // +x.
        Assert.Equal(-90, bullet.transform.rotation.eulerAngles.z, 3);
        Engine.Run(1);
        Assert.Equal(2, bullet.transform.position.x, 3);
        // At t = 2.9 s the bullet is still present; by 3.1 s it has left the scene.
        Engine.Run(1.9f);
        Assert.Contains(bullet, Engine.Scene);
        Engine.Run(0.2f);
        Assert.DoesNotContain(bullet, Engine.Scene);

        Player(2, 0);
        var bar = Health(Player(4, 0), 10);
        bullet = Bullet();
        bullet.GetComponent<Projectile>().initProjectile(5, new Vector2(1, 0), 3);
        // The bullet passes the first player, which has no PlayerHealth, and takes 3 from the
        // second player's bar once before it leaves the scene.
        Engine.Run(1);
        Assert.Equal(7, bar.value);
        Assert.DoesNotContain(bullet, Engine.Scene);
    }

    [Fact]
    public void RangeReportsPlayerComingInAndGoingOut()
    {
        var reports = new List<bool>();
        new GameObject().AddComponent<RangeScript>().Init(2, reports.Add);
        new GameObject().AddComponent<CircleCollider2D>();
        var player = Player(5, 0);
        // The untagged collider at the origin yields no report; only the player's move in to the
        // origin and back out to x = 5 is reported.
        Engine.Run(0.02f);
        player.transform.position = Vector3.zero;
        Engine.Run(0.02f);
        player.transform.position = new Vector3(5, 0, 0);
        Engine.Run(0.02f);
        Assert.Equal(new[] { true, false }, reports);
    }

    [Fact]
    public void RodeurShootsAtPlayerInAttackRange()
    {
        var player = Player(3, 4);
        var bar = Health(player, 10);
        Rodeur(player, 0.5f);
        // The player is 5 units from the Rodeur at the origin, inside the attack range of 6; 1.1 s
        // gives two shots but one point lost.
        Engine.Run(1.1f);
        Assert.Equal(2, Lines().Count(l => l == "sound tirEnemi"));
        Assert.Equal(9, bar.value);
    }

    [Fact]
    public void RodeurHidesFleesAndGoesHome()
    {
        var player = Player(1, 0);
        var rodeur = Rodeur(player, 0.02f);
        // At distance 1, within three frames the Rodeur hides, fires nothing and has moved to x =
        // -1.5.
        Engine.Run(0.06f);
        Assert.False(rodeur.GetComponent<SpriteRenderer>().enabled);
        Assert.DoesNotContain("sound tirEnemi", Lines());
        Assert.Equal(-1.5f, rodeur.transform.position.x, 3);
        player.transform.position = new Vector3(50, 0, 0);
        Engine.Run(4.9f);
        Assert.True(rodeur.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(-1.5f, rodeur.transform.position.x, 3);
        // Visible again at t = 4.96 s but still at -1.5; back at x = 0 by t = 5.16 s.
        Engine.Run(0.2f);
        Assert.Equal(0, rodeur.transform.position.x, 3);
    }
}
