/*
 * Checks the drone's weapons, its bullets and missiles, and target locking. Each test builds a
 * scene through the Scene base class, then drives it by pressing or releasing fire, tapping or
 * clicking enemies and running simulated time. It then reads ammo counters, animation clips, lock
 * counts and GameManager's kill tallies. Launcher selects a weapon slot on the drone's
 * WeaponController before returning that slot's launcher, so later firing uses the selected
 * weapon.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Scene
{
	/// <summary>
	/// The slot is selected first and its WeaponLauncher returned after. Drone builds three
	/// launchers, so slots 0 to 2 return one, and a higher slot, such as 3 used below for locking,
	/// is still selected but returns null from ElementAtOrDefault.
	/// </summary>
	static WeaponLauncher Launcher(PlayerController player, int weapon)
	{
		WeaponController weapons = player.GetComponent<WeaponController>();
		weapons.SelectWeapon(weapon);
		return weapons.WeaponLists.ElementAtOrDefault(weapon);
	}

	/// <summary>
	/// Reads the clip on the scope object's Animation. The tests expect an empty string while
	/// weapon 0 or 1 is firing and null once weapon 0 is released.
	/// </summary>
	static string Scope() { return ((ScopeAnimation)Object.FindObjectOfType(typeof(ScopeAnimation))).GetComponent<Animation>().clipPlaying; }

	[Fact]
	public void Weapon0FiresEachFrameWithShakeUntilReleased()
	{
		PlayerController player = Drone();
		WeaponLauncher gun = Launcher(player, 0);
		Animation shake = player.Main_Camera.GetComponent<Animation>();
		player.ShootDown();
		Assert.Equal("BulletShakeCam", shake.clipPlaying);
		Assert.Equal("", Scope());
		// Rounds spent are AmmoMax minus Ammo, so half a second of held fire must spend 4 to 6
		// rounds.
		Engine.Run(0.5f);
		int fired = gun.AmmoMax - gun.Ammo;
		Assert.InRange(fired, 4, 6);

		// After release, another half second must spend no round, stop the camera shake and leave
		// the scope clip null.
		player.ShootUp();
		Engine.Run(0.5f);
		Assert.Equal(fired, gun.AmmoMax - gun.Ammo);
		Assert.False(shake.isPlaying);
		Assert.Null(Scope());
	}

	[Fact]
	public void OtherWeaponsFireOnceASecondLaterAtTheAimPoint()
	{
		PlayerController player = Drone();
		WeaponLauncher launcher = Launcher(player, 1);
		// The jet sits 30 units along the ray through viewport point (0.5, 0.4), so a shot at the
		// aim point meets it.
		Ray aim = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.4f, 0));
		EnemyAI jet = Enemy("Jet", aim.origin + aim.direction * 30);
		Engine.Step(Engine.FrameTime);
		player.ShootDown();
		Assert.Equal("", Scope());
		// The shot leaves about a second after the press: ammo is still full at 0.9 s, one round
		// down by 1.1 s and no lower at 1.6 s, so one press fires once.
		Engine.Run(0.9f);
		Assert.Equal(launcher.AmmoMax, launcher.Ammo);
		Engine.Run(0.2f);
		Assert.Equal(launcher.AmmoMax - 1, launcher.Ammo);
		Engine.Run(0.5f);
		Assert.Equal(launcher.AmmoMax - 1, launcher.Ammo);
		Assert.True(jet.Destroyed);
		Assert.Equal(1, GameManager.Jets_destroyed);
	}

	[Fact]
	public void ReloadingStopsFiring()
	{
		PlayerController player = Drone();
		WeaponLauncher gun = Launcher(player, 0);
		// The chained assignment sets AmmoMax to 3 and then Ammo to 3, so a one-second burst of
		// weapon 0 empties the clip.
		gun.Ammo = gun.AmmoMax = 3;
		player.ShootDown();
		// An empty clip must end firing (shoot false) and save AutoReload as 1. Two more seconds
		// must refill Ammo to its AmmoMax of 3.
		Engine.Run(1f);
		Assert.Equal(0, gun.Ammo);
		Assert.False(player.shoot);
		Assert.Equal(1, PlayerPrefs.GetInt("AutoReload"));
		Engine.Run(2f);
		Assert.Equal(3, gun.Ammo);
	}

	[Fact]
	public void LockedTargetsAreKilledByASalvoOneSecondApart()
	{
		PlayerController player = Drone();
		Launcher(player, 3);
		// Three enemies 30 units ahead at x -6, 0 and 6; each tap takes its own frame, so three
		// taps give three locks and show three lock icons.
		EnemyAI[] enemies = { Enemy("Tank", new Vector3(-6, 0, 30)), Enemy("Human", new Vector3(0, 0, 30)), Enemy("Heli", new Vector3(6, 0, 30)) };
		Tap(enemies);
		Assert.Equal(3, player.LockTarget_count);
		Assert.All(enemies, e => Assert.True(e.LockIcon.activeSelf));

		// The first kill lands within 0.9 s and the rest follow about a second apart, all done by
		// 2.9 s. Locks then return to zero and no MoverMissile is left.
		player.ShootDown();
		Engine.Run(0.9f);
		Assert.Equal(1, GameManager.Total_Kills);
		Engine.Run(2f);
		Assert.All(enemies, e => Assert.True(e.Destroyed));
		Assert.Equal(new[] { 1, 1, 1, 3 }, new[] { GameManager.Tanks_destroyed, GameManager.Human_killed, GameManager.Heli_destroyed, GameManager.Total_Kills });
		Assert.Equal(0, player.LockTarget_count);
		Assert.Empty(Object.FindObjectsOfType(typeof(MoverMissile)));
	}

	[Fact]
	public void LocksStopAtTheLimitOncePerEnemyUntilRearmed()
	{
		PlayerController player = Drone();
		Launcher(player, 3);
		// Four RPG-tagged enemies at x -9, -3, 3 and 9, plus a Friend above the middle.
		EnemyAI[] enemies = Enumerable.Range(0, 4).Select(i => Enemy("EnemyRPG", new Vector3(-9 + 6 * i, 0, 30))).ToArray();
		Enemy("Friend", new Vector3(0, 6, 30));
		// Tapping the same enemy twice and clicking the Friend must leave one lock: an enemy locks
		// once and the Friend not at all.
		Tap(enemies[0], enemies[0]);
		Input.Click(Camera.main.WorldToScreenPoint(new Vector3(0, 6, 30)));
		Engine.Step(Engine.FrameTime);
		Assert.Equal(1, player.LockTarget_count);
		// A click locks enemies[1] as a tap would. After enemies[2] the tap on enemies[3] is
		// refused, so three locks is the limit and that enemy stays unregistered.
		Input.Click(Camera.main.WorldToScreenPoint(enemies[1].transform.position));
		Engine.Step(Engine.FrameTime);
		Tap(enemies[2], enemies[3]);
		Assert.Equal(3, player.LockTarget_count);
		Assert.False(enemies[3].Registered);

		// After the salvo, a tap locks nothing until TurnON_ShootTarget_Once rearms locking. The
		// rearmed shot makes the fourth RPG kill.
		player.ShootDown();
		Engine.Run(3f);
		Tap(enemies[3]);
		Assert.Equal(0, player.LockTarget_count);
		player.TurnON_ShootTarget_Once();
		Tap(enemies[3]);
		Assert.Equal(1, player.LockTarget_count);
		player.ShootDown();
		Engine.Run(1f);
		Assert.Equal(4, GameManager.HumanRpg_killed);
	}

	[Fact]
	public void BulletFliesToItsTargetAndIsRemovedOnAHitOrAfterItsLifetime()
	{
		MoverBullet bullet = Add<MoverBullet>();
		bullet.gameObject.AddComponent<Collider>();
		bullet.Lifetime = 2;
		bullet.Target1 = new GameObject("Aim");
		bullet.Target1.transform.position = new Vector3(0, 0, 100);
		// The bullet must cover about 10 units toward a target 100 away in its first second, and
		// be gone once its 2-second Lifetime passes.
		Engine.Run(1f);
		Assert.InRange(bullet.transform.position.z, 9.9f, 10.1f);
		Engine.Run(1.1f);
		Assert.True(bullet == null);

		// Each tag gets a fresh bullet overlapping a body of that tag, and only an Enemy body
		// removes it. The leftover is destroyed and 0.1 s run, so each tag starts alone.
		foreach (string tag in new[] { "Human", "Friend", "Tank", "Enemy" })
		{
			MoverBullet shot = Add<MoverBullet>("Untagged", new Vector3(0, 50, 0));
			shot.gameObject.AddComponent<Collider>();
			shot.Lifetime = 5;
			Body(tag, new Vector3(0, 50, 0));
			Engine.Step(Engine.FrameTime);
			Assert.Equal(tag == "Enemy", shot == null);
			Object.Destroy(shot.gameObject);
			Engine.Run(0.1f);
		}
	}

	[Fact]
	public void MissileFliesToItsTargetAndIsRemovedOnAnyHit()
	{
		EnemyAI tank = Enemy("Tank", new Vector3(0, 0, 20));
		MoverMissile missile = Add<MoverMissile>();
		missile.gameObject.AddComponent<Collider>();
		missile.Lifetime = 5;
		missile.Target = tank.gameObject;
		// A missile aimed at a tank 20 units ahead must be near z 10 after 0.25 s, about 40 units
		// a second. By 0.75 s it has hit, removed itself and destroyed the tank.
		Engine.Run(0.25f);
		Assert.InRange(missile.transform.position.z, 9.9f, 10.1f);
		Engine.Run(0.5f);
		Assert.True(missile == null);
		Assert.True(tank.Destroyed);
	}

	[Fact]
	public void CockpitCamerasAreRegisteredWithFlightView()
	{
		FlightView view = Add<FlightView>();
		Camera cockpit = Add<Camera>();
		Indicator indicator = Add<Indicator>();
		indicator.CockpitCamera = new[] { cockpit, null };
		indicator.gameObject.AddComponent<PlayerManager>();
		// After one frame with a PlayerManager beside the Indicator, FlightView.Cameras must hold
		// only the non-null cockpit camera's object.
		Engine.Step(Engine.FrameTime);
		Assert.Equal(new[] { cockpit.gameObject }, view.Cameras);
	}

	[Fact]
	public void Level4ShowsTheShootButtonAtThreeLocks()
	{
		PlayerController player = Drone();
		Level4Manager level = Level<Level4Manager>();
		level.P_Controler = player;
		Launcher(player, 3);
		EnemyAI[] enemies = Enumerable.Range(0, 3).Select(i => Enemy("Tank", new Vector3(-6 + 6 * i, 0, 30))).ToArray();
		// Two locks keep the shoot button hidden. The third tap plus one more frame must show it.
		Tap(enemies[0], enemies[1]);
		Assert.False(level.ShootBtn.activeSelf);
		Tap(enemies[2]);
		Engine.Step(Engine.FrameTime);
		Assert.True(level.ShootBtn.activeSelf);
	}
}
