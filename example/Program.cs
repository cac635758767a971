// The start: builds Level 4 as its scene would, then plays it with taps and button presses,
// stepping the engine stand-in. Kills, counts and the result come from the game's classes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A panel, icon or prefab that waits hidden in the scene.
static GameObject Hidden(string name)
{
	// A component added to an inactive object gets no Awake or OnEnable until the object is
	// activated. Contacts, raycasts and FindObjectsOfType also skip inactive objects, so a hidden
	// prefab never collides or blocks a tap.
	GameObject hidden = new GameObject(name);
	hidden.SetActive(false);
	return hidden;
}

// Each body is a sphere of the given radius. Two bodies touch once their centres are closer than
// the sum of their radii, so a 0.3 bullet touches a radius-2 enemy within 2.3 units.
static GameObject Body(string name, string tag, Vector3 position, float radius, bool isTrigger = false)
{
	GameObject body = new GameObject(name) { tag = tag };
	body.transform.position = position;
	Collider collider = body.AddComponent<Collider>();
	collider.radius = radius;
	collider.isTrigger = isTrigger;
	return body;
}

static EnemyAI Enemy(string name, string tag, Vector3 position)
{
	// No Target or Speed is set, so EnemyAI.Update returns at once and each enemy stays where it
	// is put.
	EnemyAI enemy = Body(name, tag, position, 2f).AddComponent<EnemyAI>();
	enemy.LockIcon = Hidden(name + " lock icon");
	return enemy;
}

// Result menus and the level's GameManager.
Menu levelComplete = Hidden("LevelCompleteMenu").AddComponent<Menu>();
Menu gameOver = Hidden("GameOverMenu").AddComponent<Menu>();
// This object is active, so GameManager's Awake runs here and zeroes the static counts before any
// enemy exists. Its menus only need to be set before the first step, when Update first reads them.
GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
gameManager.LevelCompleteMenu = levelComplete;
gameManager.GameOverMenu = gameOver;

// The main camera with its shake clips, the look script and FlightView; a cockpit camera.
GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
mainCamera.transform.position = new Vector3(0, 30, 0);
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<Animation>();
mainCamera.AddComponent<SmoothMouseLook>();
FlightView flightView = mainCamera.AddComponent<FlightView>();
Camera cockpitCamera = new GameObject("Cockpit Camera").AddComponent<Camera>();

// Projectile prefabs, on the "Ignore Raycast" layer so that aim and taps pass them.
GameObject bullet = Hidden("Bullet");
bullet.layer = 2;
bullet.AddComponent<Collider>().radius = 0.3f;
MoverBullet mover = bullet.AddComponent<MoverBullet>();
mover.Lifetime = 3;
mover.SpeedMax = 60;
GameObject missile = Hidden("Missile");
missile.layer = 2;
missile.AddComponent<Collider>();
missile.AddComponent<MoverMissile>().Lifetime = 10;

// The player's drone, built inactive and then activated, as a scene loads.
GameObject drone = Body("Drone", "Player", new Vector3(0, 30, 0), 1f, true);
// While the drone is inactive its components stay unwoken, so every field set below is in place
// when SetActive(true) runs their Awake and OnEnable.
drone.SetActive(false);
drone.AddComponent<Indicator>().CockpitCamera = new[] { cockpitCamera };
PlayerController player = drone.AddComponent<PlayerController>();
player.TargetMessile_Prefab = missile;
player.Main_Camera = mainCamera;
player.FocusBtn = new GameObject("FocusBtn");
player.Mask = Physics.DefaultRaycastLayers;
WeaponController weapons = drone.AddComponent<WeaponController>();
// Three launchers make indexes 0 to 2. After SelectWeapon(3) below, LaunchWeapon's CurrentWeapon <
// WeaponLists.Length test fails and no launcher fires.
weapons.WeaponLists = Enumerable.Range(0, 3).Select(i => drone.AddComponent<WeaponLauncher>()).ToArray();
foreach (WeaponLauncher launcher in weapons.WeaponLists)
	launcher.Missile = bullet;
drone.AddComponent<PlayerManager>();
drone.SetActive(true);
GameObject scope = new GameObject("Scope");
scope.AddComponent<Animation>();
scope.AddComponent<ScopeAnimation>();

// Level 4: five tanks and three humans.
GameObject managerObject = new GameObject("Level4Manager");
// Level4Manager wakes as it is added, but its Start waits for the first Engine step, by which time
// the fields below are set.
Level4Manager level = managerObject.AddComponent<Level4Manager>();
level.SoundSource = managerObject.AddComponent<AudioSource>();
level.LevelCompleteSound = new AudioClip { name = "LevelComplete" };
level.TypingMenu = new GameObject("TypingMenu");
level.P_Controler = player;
level.ShootBtn = Hidden("ShootBtn");
level.IncreaseTargetMenu = Hidden("IncreaseTargetMenu").AddComponent<Menu>();
EnemyAI[] enemies = Enumerable.Range(0, 5).Select(i => Enemy("Tank" + i, "Tank", new Vector3(-40 + 20 * i, 0, 60)))
	.Concat(Enumerable.Range(0, 3).Select(i => Enemy("Human" + i, "Human", new Vector3(-30 + 30 * i, 0, 90)))).ToArray();

// HUD labels.
GameObject coinsLabel = new GameObject("Coins");
coinsLabel.AddComponent<Text>();
coinsLabel.AddComponent<SetCoinsText>();
GameObject rankLabel = new GameObject("Rank");
rankLabel.AddComponent<Text>();
rankLabel.AddComponent<SetRankText>();

// Run(1) steps Ceiling(64 - 0.001) = 64 frames of 1/64 s. These first frames call every Start,
// including SmoothMouseLook's, which sets SmoothMouseLook.start.
Engine.Run(1);
Console.WriteLine("Level 4: " + enemies.Length + " enemies; cockpit cameras in FlightView: " + flightView.Cameras.Count);
weapons.SelectWeapon(3);
Console.WriteLine("Weapon button: lock-on missiles (weapon " + weapons.CurrentWeapon + ")");

for (int salvo = 1; enemies.Any(e => !e.Destroyed) && Time.time < 120; salvo++)
{
	// Each salvo taps only enemies that are neither Destroyed nor Registered, and at most as many
	// as TargetsValue holds.
	foreach (EnemyAI enemy in enemies.Where(e => !e.Destroyed && !e.Registered).Take(PlayerPrefs.GetInt("TargetsValue")))
	{
		// For Tank0 at (-40, 0, 60) and the camera at (0, 30, 0), this gives about (224, 48) on
		// the 1280 by 720 screen. ScreenPointToRay of that point runs along (-40, -30, 60),
		// through the tank's centre.
		Input.Tap(Camera.main.WorldToScreenPoint(enemy.transform.position));
		Engine.Step(Engine.FrameTime);
		Console.WriteLine("  tap " + enemy.gameObject.name + ": locked " + player.LockTarget_count + " of " + PlayerPrefs.GetInt("TargetsValue")
			+ (enemy.LockIcon.activeSelf ? ", lock icon shown" : ""));
	}
	Console.WriteLine("Salvo " + salvo + ": fire button" + (level.ShootBtn.activeSelf ? " (shoot button shown)" : ""));
	// The fire button is held for exactly one frame between ShootDown and ShootUp.
	player.ShootDown();
	Engine.Step(Engine.FrameTime);
	player.ShootUp();
	// From the camera point, the farthest human at (30, 0, 90) is √9900 ≈ 99.5 units off. At
	// MoverMissile's default 40 units/s that takes about 2.5 s, inside these 5 s and the missile's
	// 10 s Lifetime.
	Engine.Run(5);
	Console.WriteLine("  tanks destroyed: " + GameManager.Tanks_destroyed + ", humans killed: " + GameManager.Human_killed
		+ ", total kills: " + GameManager.Total_Kills);
	player.TurnON_ShootTarget_Once();
	Engine.Run(1);
}
// The extra 6 s give GameManager.Update frames to show a menu once a result flag is set.
Engine.Run(6);

Console.WriteLine(GameManager.LevelCleared ? "Level cleared" : GameManager.GameOver ? "Game over" : "Level not finished");
Console.WriteLine("Menu shown: " + (levelComplete.gameObject.activeSelf ? "level complete" : gameOver.gameObject.activeSelf ? "game over" : "none")
	+ "; level sound: " + (level.SoundSource.lastShot == null ? "none" : level.SoundSource.lastShot.name));
Console.WriteLine("HUD: coins " + coinsLabel.GetComponent<Text>().text + ", rank " + rankLabel.GetComponent<Text>().text);
