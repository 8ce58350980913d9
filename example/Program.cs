// The start: plays the host's part, as the Unity editor and player would.
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

var menu = new GameObject("StartMenu").AddComponent<StartMenuManager>();
// The start button loads the scene named Game, and loading a scene empties Engine.Scene, so every
// object of the game is built only after this call.
menu.OnStartClick();

// The "Game" scene as the editor holds it.
var player = new GameObject("Player") { tag = "Player" };
player.AddComponent<Rigidbody2D>();
player.AddComponent<Animator>();
player.AddComponent<SpriteRenderer>();
player.AddComponent<CircleCollider2D>();
player.AddComponent<PlayerCollision>();
var movement = player.AddComponent<PlayerMovement>();
var health = player.AddComponent<PlayerHealth>();
var healthBar = new GameObject("HealthBar");
var slider = healthBar.AddComponent<Slider>();
slider.value = 20;
// Sets the private field as the inspector would; the slider starts at 20 to match this maxHP.
Engine.Set(health, "maxHP", 20f);
health.healthBar = healthBar;

var light = new GameObject("Light") { tag = "PlayerLight" };
// Parented, so this Transform reports the player's position plus the light's own local offset.
light.transform.SetParent(player.transform);
Engine.Set(light.AddComponent<PlayerLight>(), "radius", 4f);

new GameObject("GameManager").AddComponent<GameManager>();
var audio = new GameObject("AudioManager");
audio.AddComponent<AudioSource>();
Engine.Set(audio.AddComponent<AudioManagerScript>(), "sounds", new[] { new AudioClip { name = "tirEnemi" } });

var bullet = new GameObject("Bullet");
bullet.AddComponent<Projectile>();
bullet.AddComponent<CircleCollider2D>().isTrigger = true;
// Kept inactive as a template: the engine sends no messages to it and leaves it out of trigger
// checks.
bullet.SetActive(false);

var rodeur = new GameObject("Rodeur");
rodeur.transform.position = new Vector3(8, 0, 0);
var sprite = rodeur.AddComponent<SpriteRenderer>();
var script = rodeur.AddComponent<RodeurScript>();
Engine.Set(script, "dmg", 1f);
Engine.Set(script, "fireRate", 0.5f);
Engine.Set(script, "AttackRangeValue", 6f);
Engine.Set(script, "bulletSpeed", 10f);
Engine.Set(script, "projectilePrefab", bullet);

// Walk toward the Rodeur, stop, walk on, stop and wait.
foreach (var (x, seconds) in new[] { (1f, 0.5f), (0f, 2f), (1f, 2f), (0f, 8f) })
{
    movement.MovePlayer(new InputAction.CallbackContext(new Vector2(x, 0)));
    Engine.Run(seconds);
    // A negative x scale marks a left-facing player.
    string facing = player.transform.localScale.x < 0 ? "left" : "right";
    Console.WriteLine($"t={Time.time:0.00} player {player.transform.position} facing {facing}, health bar {slider.value}, "
        + $"Rodeur {rodeur.transform.position} {(sprite.enabled ? "visible" : "hidden")}");
}

var slots = new[]
{
    new InventorySlot { item = new Item { id = 1, itemName = "Wood", itemType = Item.ItemType.Resource }, quantity = 12 },
    new InventorySlot { item = new Item { id = 2, itemName = "Amulet", itemType = Item.ItemType.Trinket }, quantity = 1 },
};
foreach (InventorySlot slot in slots)
{
    // For the first slot this prints item 1 Wood (Resource) x12.
    Console.WriteLine($"item {slot.item.id} {slot.item.itemName} ({slot.item.itemType}) x{slot.quantity}");
}

menu.OnQuitClick();
