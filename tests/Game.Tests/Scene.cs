/*
 * Base class for the game tests: the constructor clears the engine and all PlayerPrefs, then adds
 * a GameManager with hidden level-complete and game-over menus. xUnit makes a new instance for
 * every test, so each test starts from that scene. The helpers build objects as a level would: Add
 * puts one component on a new named, tagged object, and Body, Enemy, Level and Drone build on it.
 * Tap, Hit and Kill feed input or missiles and step a frame, so results can be read right after
 * they return. Parallel test runs are turned off because the engine, Input and PlayerPrefs are
 * static.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a level's scene would, on a fresh engine stand-in and empty PlayerPrefs.
/// </summary>
public abstract class Scene
{
	protected Menu LevelCompleteMenu, GameOverMenu;
	/// <summary>
	/// The x position of the last enemy Kill placed. It grows by 10 per enemy and is never reset
	/// within an instance, so enemies from separate Kill calls never share a spot.
	/// </summary>
	float spot;

	protected Scene() { NewScene(); }

	protected void NewScene()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameManager manager = Add<GameManager>();
		// The chained assignment stores each hidden menu both in the GameManager and here, so
		// tests can check the manager's menus.
		LevelCompleteMenu = manager.LevelCompleteMenu = Hidden("LevelCompleteMenu").AddComponent<Menu>();
		GameOverMenu = manager.GameOverMenu = Hidden("GameOverMenu").AddComponent<Menu>();
	}

	protected static T Add<T>(string tag = "Untagged", Vector3 position = default(Vector3)) where T : Component, new()
	{
		// The object is named after the component type, so for example a MoverBullet sits on an
		// object named MoverBullet.
		GameObject owner = new GameObject(typeof(T).Name) { tag = tag };
		owner.transform.position = position;
		return owner.AddComponent<T>();
	}

	protected static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		// Starts inactive so tests can check activeSelf to see whether the code under test showed
		// it.
		hidden.SetActive(false);
		return hidden;
	}

	protected static Collider Body(string tag, Vector3 position, float radius = 1f)
	{
		Collider body = Add<Collider>(tag, position);
		body.radius = radius;
		return body;
	}

	protected static EnemyAI Enemy(string tag, Vector3 position)
	{
		// EnemyAI goes on the collider's own object. Its lock icon starts hidden, and the lock
		// tests expect it to be shown.
		EnemyAI enemy = Body(tag, position).gameObject.AddComponent<EnemyAI>();
		enemy.LockIcon = Hidden("LockIcon");
		return enemy;
	}

	/// <summary>A player missile strikes each enemy in the next frame.</summary>
	protected static void Hit(params EnemyAI[] enemies)
	{
		foreach (EnemyAI enemy in enemies)
			Body("Untagged", enemy.transform.position, 0.5f).gameObject.AddComponent<MoverMissile>().Lifetime = 5;
		Engine.Step(Engine.FrameTime);
	}

	/// <summary>Kills enemies by tag and count ("Tank 5 Human 3"), far from the player, in one frame.</summary>
	protected EnemyAI[] Kill(string kills)
	{
		// "Tank 5 Human 3" gives the pairs (Tank, 5) and (Human, 3): eight enemies at x 10 to 80
		// on a first call, at height 500. A trailing unpaired word is dropped by words.Length / 2,
		// and a count that is not a number throws in int.Parse.
		string[] words = kills.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		EnemyAI[] enemies = Enumerable.Range(0, words.Length / 2)
			.SelectMany(i => Enumerable.Range(0, int.Parse(words[2 * i + 1])).Select(n => Enemy(words[2 * i], new Vector3(spot += 10, 500, 0))))
			.ToArray();
		Hit(enemies);
		return enemies;
	}

	/// <summary>A level manager on the player's drone (trigger collider), its sounds and panels wired.</summary>
	protected static T Level<T>() where T : MonoBehaviour, new()
	{
		// Tagged Player with a trigger collider, as Drone builds the player.
		T level = Add<T>("Player");
		level.gameObject.AddComponent<Collider>().isTrigger = true;
		AudioSource sound = level.gameObject.AddComponent<AudioSource>();
		// Public fields are filled by type. AudioSource fields share the one source on this
		// object, and AudioClip fields get a clip named after the field, which LastSound reports.
		// Menu fields get a hidden menu and Text fields a new label. GameObject fields get a
		// hidden object, except TypingMenu and cam, which start active. Fields of other types are
		// left alone.
		foreach (var field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(level, sound);
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(level, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(Menu))
				field.SetValue(level, Hidden(field.Name).AddComponent<Menu>());
			else if (field.FieldType == typeof(Text))
				field.SetValue(level, Add<Text>());
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(level, field.Name == "TypingMenu" || field.Name == "cam" ? new GameObject(field.Name) : Hidden(field.Name));
		}
		return level;
	}

	protected static string LastSound(MonoBehaviour level)
	{
		// lastShot is the last clip played on the level's source. It gives null if none was
		// played, otherwise the clip's name, which Level made the field name.
		AudioClip clip = level.GetComponent<AudioSource>().lastShot;
		return clip == null ? null : clip.name;
	}

	/// <summary>The player's drone with its weapons, the main camera and a scope, started.</summary>
	protected static PlayerController Drone()
	{
		// The MainCamera tag lets Camera.main, used by Tap and the tests, find this camera.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		GameObject missile = Hidden("Missile");
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		camera.AddComponent<SmoothMouseLook>();
		GameObject bullet = Hidden("Bullet");
		bullet.layer = missile.layer = 2;
		bullet.AddComponent<Collider>().radius = 0.2f;
		MoverBullet mover = bullet.AddComponent<MoverBullet>();
		mover.Lifetime = 5;
		mover.SpeedMax = 100;
		missile.AddComponent<Collider>();
		missile.AddComponent<MoverMissile>().Lifetime = 5;
		PlayerController player = Add<PlayerController>("Player");
		player.gameObject.AddComponent<Collider>().isTrigger = true;
		player.TargetMessile_Prefab = missile;
		player.Main_Camera = camera;
		player.FocusBtn = new GameObject("FocusBtn");
		player.Mask = Physics.DefaultRaycastLayers;
		WeaponController weapons = player.gameObject.AddComponent<WeaponController>();
		// Three WeaponLauncher components sit on the player itself as slots 0 to 2. All of them
		// fire copies of the hidden Bullet template.
		weapons.WeaponLists = Enumerable.Range(0, 3).Select(i => player.gameObject.AddComponent<WeaponLauncher>()).ToArray();
		foreach (WeaponLauncher launcher in weapons.WeaponLists)
			launcher.Missile = bullet;
		GameObject scope = new GameObject("Scope");
		scope.AddComponent<Animation>();
		scope.AddComponent<ScopeAnimation>();
		// One frame runs before returning so the new objects have started before the test uses the
		// drone.
		Engine.Step(Engine.FrameTime);
		return player;
	}

	/// <summary>Taps each enemy on the screen, a frame each.</summary>
	protected static void Tap(params EnemyAI[] enemies)
	{
		// Input keeps a tap only for the frame after it is made, so each enemy gets its own frame.
		// Taps made without a step between them would all land in one frame.
		foreach (EnemyAI enemy in enemies)
		{
			Input.Tap(Camera.main.WorldToScreenPoint(enemy.transform.position));
			Engine.Step(Engine.FrameTime);
		}
	}
}
