/*
 * Drives the level managers through a simulated scene and checks their win and loss rules. Each
 * test builds a level with Level<T>, advances time with Engine.Run or Engine.Step, and triggers
 * kills, hits, contacts or timers. It then reads GameManager's static LevelCleared and GameOver
 * flags, the active menu and the last sound played. Table-driven tests call NewScene before each
 * row, so static state from one level starts from zero in the next. Ends is the shared check that
 * an outcome arrives only after its delay and never together with the other outcome.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Scene
{
	/// <summary>The result comes after its delay, not before, and GameManager shows its menu.</summary>
	void Ends(bool cleared, float delay, string level)
	{
		// Runs to 0.1 s short of the delay, so an outcome raised too early fails the next assert.
		// The following 0.5 s run crosses the delay with margin: for a delay of 5 the checks fall
		// at 4.9 s and 5.4 s.
		Engine.Run(delay - 0.1f);
		Assert.False(GameManager.LevelCleared || GameManager.GameOver, level);
		Engine.Run(0.5f);
		Assert.True(cleared ? GameManager.LevelCleared : GameManager.GameOver, level);
		// The opposite flag must stay false, so a level that raises both outcomes fails here.
		Assert.False(cleared ? GameManager.GameOver : GameManager.LevelCleared, level);
		Assert.True((cleared ? LevelCompleteMenu : GameOverMenu).gameObject.activeSelf, level);
	}

	[Fact]
	public void KillCountLevelsClearAfterTheirDelay()
	{
		// Each row holds a builder, the kill string passed to Kill, and the seconds before a clear
		// is expected. Builders set fields the level needs before its first frame, such as the
		// drone for Level4Manager, or Level17Manager's boat kept 100 units away.
		var levels = new (Func<MonoBehaviour> build, string kills, float delay)[]
		{
			(() => Level<Level1Manager>(), "Human 6", 5),
			(() => Level<Level2Manager>(), "Tank 6", 5),
			(() => Level<Level3Manager>(), "Tank 5 Human 4", 5),
			(() => { var l = Level<Level4Manager>(); l.P_Controler = Drone(); return l; }, "Tank 6 Human 4", 5),
			(() => Level<Level5Manager>(), "Heli 6 Jet 5 EnemyRPG 1", 4),
			(() => Level<Level12Manager>(), "Human 14 Tank 3 Friend 4", 5),
			(() => { var l = Level<Level13Manager>(); l.FriendsNum = 2; l.HumanNum = 1; l.HumanRPGNum = 1; l.TankNum = 1; l.HeliNum = 1; l.JetNum = 1; return l; },
				"Human 1 EnemyRPG 1 Tank 1 Heli 1 Jet 1 Friend 1", 5),
			(() => Level<Level13Manager>(), "", 5),
			(() => { var l = Level<Level20Manager>(); l.JeepNum = 2; return l; }, "Tank 2", 5),
			(() => Level<Level7Manager>(), "Human 6", 5),
			(() => { var l = Level<Level17Manager>(); l.Boat = new GameObject("Boat").transform; l.Boat.position = new Vector3(0, 0, 100); return l; }, "Human 7 EnemyRPG 3 Heli 2", 5),
			(() => Level<Level36Manager>(), "Tank 3", 10),
		};
		foreach (var (build, kills, delay) in levels)
		{
			NewScene();
			MonoBehaviour level = build();
			// One frame runs before any kill, so the freshly built level gets its first update
			// first.
			Engine.Step(Engine.FrameTime);
			Kill(kills);
			Ends(true, delay, level.GetType().Name + " " + kills);
			// Level36Manager is expected to clear without playing LevelCompleteSound, so its last
			// sound must be null.
			Assert.Equal(level is Level36Manager ? null : "LevelCompleteSound", LastSound(level));
		}
		// Level36Manager is the last row, so its Tower reference must compare equal to null once
		// that level has cleared.
		Assert.True(((Level36Manager)UnityEngine.Object.FindObjectOfType(typeof(Level36Manager))).Tower == null);
	}

	[Fact]
	public void TargetLevelsClearWhenTheirTargetIsDestroyed()
	{
		// Each builder wires the given EnemyAI in as the level's captain, tower or weapon store,
		// which then becomes the target to destroy.
		var levels = new Func<EnemyAI, MonoBehaviour>[]
		{
			t => { var l = Level<Level6Manager>(); l.EnemyCaptain = t; return l; },
			t => { var l = Level<Level8Manager>(); l.Tower = t; return l; },
			t => { var l = Level<Level9Manager>(); l.Tower = t; return l; },
			t => { var l = Level<Level16Manager>(); l.WeaponStore = t; return l; },
		};
		foreach (var build in levels)
		{
			NewScene();
			EnemyAI target = Enemy("Enemy", new Vector3(0, 500, 0));
			MonoBehaviour level = build(target);
			// A full second with no hit must leave the level uncleared, so any later clear comes
			// from Hit and not from the level starting.
			Engine.Run(1);
			Assert.False(GameManager.LevelCleared);
			Hit(target);
			Ends(true, 5, level.GetType().Name);
			Assert.Equal("LevelCompleteSound", LastSound(level));
			// Clearing a target level must also set EnemyAI.StopAll.
			Assert.True(EnemyAI.StopAll);
		}
	}

	[Fact]
	public void ContactAndDistanceEndLevelsAtOnce()
	{
		// Each row names the tag and object name of a body whose contact ends the level.
		// Level9Manager matches the name EnemyTank2Captain on an Untagged body. A null tag means
		// Level17Manager ends when its boat moves from 30 to 9.9 units away.
		var levels = new (Func<MonoBehaviour> build, string tag, string name)[]
		{
			(() => Level<Level6Manager>(), "Tank", "Tank"),
			(() => Level<Level7Manager>(), "Human", "Human"),
			(() => Level<Level9Manager>(), "Untagged", "EnemyTank2Captain"),
			(() => Level<Level19Manager>(), "Heli", "Heli"),
			(() => Level<Level20Manager>(), "Sheild", "Sheild"),
			(() => Level<Level22Manager>(), "Friend", "Friend"),
			(() => { var l = Level<Level17Manager>(); l.Boat = new GameObject("Boat").transform; l.Boat.position = new Vector3(0, 0, 30); return l; }, null, null),
		};
		foreach (var (build, tag, name) in levels)
		{
			NewScene();
			MonoBehaviour level = build();
			if (level is Level19Manager heli) heli.HeliNum = 1;
			if (level is Level20Manager jeep) jeep.JeepNum = 1;
			if (level is Level22Manager friend) friend.FriendNum = 1;
			Engine.Run(1);
			// An untagged body named Other at the same spot must not end any level, so plain
			// contact is not enough without the right tag or name.
			Body("Untagged", new Vector3(0, 0, 1.2f)).gameObject.name = "Other";
			Engine.Run(1);
			Assert.False(GameManager.LevelCleared || GameManager.GameOver, level.GetType().Name);
			if (tag != null)
				Body(tag, new Vector3(0, 0, 1.2f)).gameObject.name = name;
			else
				((Level17Manager)level).Boat.position = new Vector3(0, 0, 9.9f);
			// A single frame is enough because contact outcomes happen at once, unlike the delayed
			// kill outcomes.
			Engine.Step(Engine.FrameTime);
			// Only Level22Manager treats a Friend contact as a clear. Its sound plays at once,
			// while LevelCleared still waits the usual 5 s.
			bool cleared = level is Level22Manager;
			Assert.Equal(cleared ? "LevelCompleteSound" : "GameOverSound", LastSound(level));
			if (cleared)
				Ends(true, 5, level.GetType().Name);
			else
				Assert.True(GameManager.GameOver, level.GetType().Name);
		}
	}

	[Fact]
	public void AnOutcomeBlocksTheOther()
	{
		EnemyAI captain = Enemy("Enemy", new Vector3(0, 500, 0));
		Level6Manager level6 = Level<Level6Manager>();
		level6.EnemyCaptain = captain;
		Engine.Step(Engine.FrameTime);
		// The Tank contact loses Level6 first, so the captain hit a frame later must not clear it,
		// even after 6 s.
		Body("Tank", Vector3.zero);
		Engine.Step(Engine.FrameTime);
		Hit(captain);
		Engine.Run(6);
		Assert.False(GameManager.LevelCleared);

		NewScene();
		Level12Manager level12 = Level<Level12Manager>();
		Engine.Step(Engine.FrameTime);
		// Level12 is won by 14 human and 3 tank kills before the friend kills. The later 5 friend
		// kills must not turn that clear into a loss.
		Kill("Human 14 Tank 3");
		Kill("Friend 5");
		Engine.Run(6);
		Assert.True(GameManager.LevelCleared);
		Assert.False(GameManager.GameOver);
		Assert.Equal("LevelCompleteSound", LastSound(level12));
	}

	[Fact]
	public void FriendKillsLoseTheLevel()
	{
		var levels = new (Func<MonoBehaviour> build, string kills)[]
		{
			(() => Level<Level12Manager>(), "Friend 5"),
			(() => { var l = Level<Level13Manager>(); l.FriendsNum = 2; l.TankNum = 1; return l; }, "Friend 2"),
			(() => { var l = Level<Level16Manager>(); l.FriendsNum = 3; l.WeaponStore = Enemy("Enemy", new Vector3(0, 600, 0)); return l; }, "Friend 3"),
			(() => { var l = Level<Level22Manager>(); l.FriendNum = 1; return l; }, "Friend 1"),
		};
		foreach (var (build, kills) in levels)
		{
			NewScene();
			MonoBehaviour level = build();
			Engine.Step(Engine.FrameTime);
			Kill(kills);
			// Friend kills must not add to Total_Kills.
			Assert.Equal(0, GameManager.Total_Kills);
			Ends(false, 5, level.GetType().Name);
			Assert.Equal("GameOverSound", LastSound(level));
		}
	}

	[Fact]
	public void FriendKillLossWinsATie()
	{
		Level12Manager level12 = Level<Level12Manager>();
		Engine.Step(Engine.FrameTime);
		// Enemy and friend kills land in the same call, and the loss wins: Level12 must reach
		// GameOver rather than a clear.
		Kill("Human 14 Tank 3 Friend 5");
		Ends(false, 5, "Level12Manager");

		NewScene();
		EnemyAI store = Enemy("Enemy", new Vector3(0, 600, 0));
		Level16Manager level16 = Level<Level16Manager>();
		level16.FriendsNum = 1;
		level16.WeaponStore = store;
		Engine.Step(Engine.FrameTime);
		Kill("Friend 1");
		// The store hit follows the friend kill within the same frame, and the loss still wins.
		Hit(store);
		Ends(false, 5, "Level16Manager");
	}

	[Fact]
	public void LockUpgradePopupShowsOnceTenSecondsLater()
	{
		Level4Manager level = Level<Level4Manager>();
		level.P_Controler = Drone();
		// With TargetsValue at 3, the popup appears between 9.9 s and 10.1 s. A second call after
		// closing it stays hidden for 11 s, and TargetsValue 4 never shows it.
		PlayerPrefs.SetInt("TargetsValue", 3);
		level.shootBtnPopup();
		Engine.Run(9.9f);
		Assert.False(level.IncreaseTargetMenu.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(level.IncreaseTargetMenu.gameObject.activeSelf);

		level.IncreaseTargetMenu.gameObject.SetActive(false);
		level.shootBtnPopup();
		Engine.Run(11);
		Assert.False(level.IncreaseTargetMenu.gameObject.activeSelf);

		NewScene();
		level = Level<Level4Manager>();
		level.P_Controler = Drone();
		PlayerPrefs.SetInt("TargetsValue", 4);
		level.shootBtnPopup();
		Engine.Run(11);
		Assert.False(level.IncreaseTargetMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TimedStartsEngageHelisAndActivateThePlayer()
	{
		// The heli must hold at height 500 until 14.9 s. By 16 s it has dropped between 1 and 11
		// units at speed 10.
		Transform player = new GameObject("Player").transform;
		EnemyAI heli = Enemy("Heli", new Vector3(0, 500, 0));
		heli.Target = player;
		heli.Speed = 10;
		heli.DoNotLookat = true;
		Level19Manager level19 = Level<Level19Manager>();
		level19.Helies = new[] { heli };
		level19.HeliNum = 1;
		Level22Manager level22 = Level<Level22Manager>();
		level22.FriendNum = 1;
		Engine.Run(14.9f);
		Assert.Equal(500, heli.transform.position.y);
		Engine.Run(1.1f);
		Assert.InRange(heli.transform.position.y, 489, 499);

		// Level22's player switches on between 19.9 s and 20.1 s total, and the camera object
		// switches off.
		Engine.Run(3.9f);
		Assert.False(level22.Player.activeSelf);
		Engine.Run(0.2f);
		Assert.True(level22.Player.activeSelf);
		Assert.False(level22.cam.activeSelf);
	}

	[Fact]
	public void BomberDeathStartsTheCountdownToGameOver()
	{
		EnemyAI bomber = Enemy("Human", new Vector3(0, 500, 0));
		Add<CheckEffectedCrowd>().Bomber = bomber;
		Level31Manager level = Level<Level31Manager>();
		Engine.Run(1);
		Assert.False(level.StartTimerMenu.gameObject.activeSelf);
		Hit(bomber);
		Engine.Step(Engine.FrameTime);
		Assert.True(level.StartTimerMenu.gameObject.activeSelf);
		// The timer reads 9 one frame after the bomber is hit and falls by one each second. It
		// reads 1 after 8 s, then 0 with GameOver after 9 s, and the menu shows a frame later.
		Assert.Equal("9", level.Timer_Text.text);
		Engine.Run(8);
		Assert.Equal("1", level.Timer_Text.text);
		Assert.False(GameManager.GameOver);
		Engine.Run(1);
		Assert.Equal("0", level.Timer_Text.text);
		Assert.True(GameManager.GameOver);
		Engine.Step(Engine.FrameTime);
		Assert.True(GameOverMenu.gameObject.activeSelf);
	}

	[Fact]
	public void TimeLimitEndsTheMissionOnce()
	{
		Level13Manager level = Level<Level13Manager>();
		level.TankNum = 1;
		TimeMission time = level.gameObject.AddComponent<TimeMission>();
		time.TimeMissionBool = true;
		// With a 3 s limit, GameOver arrives between 2.9 s and 3.1 s. The level component is then
		// disabled and TimeMissionBool is cleared, so the limit fires only once.
		time.MissionTimeInSec = 3;
		Engine.Run(2.9f);
		Assert.False(GameManager.GameOver);
		Engine.Run(0.2f);
		Assert.True(GameManager.GameOver);
		Assert.False(level.enabled);
		Assert.False(time.TimeMissionBool);
	}

	[Fact]
	public void GameManagerStartsEachLevelFromZeroAndShowsTheResult()
	{
		Kill("Human 1 Friend 1");
		// Every static flag is dirtied first, so NewScene must zero the counters, clear the flags
		// and set GlassTexture.once.
		GameManager.GameOver = GameManager.LevelCleared = EnemyAI.StopAll = RPG_Shooter.stop = true;
		GlassTexture.once = false;
		NewScene();
		Assert.Equal(new[] { 0, 0, 0 }, new[] { GameManager.Human_killed, GameManager.friendKilled, GameManager.Total_Kills });
		Assert.False(GameManager.GameOver || GameManager.LevelCleared || EnemyAI.StopAll || RPG_Shooter.stop);
		Assert.True(GlassTexture.once);
		Engine.Run(1);
		Assert.False(LevelCompleteMenu.gameObject.activeSelf || GameOverMenu.gameObject.activeSelf);
		// Setting GameOver directly still shows GameOverMenu a frame later, so the menu follows
		// the flag itself, whatever set it.
		GameManager.GameOver = true;
		Engine.Step(Engine.FrameTime);
		Assert.True(GameOverMenu.gameObject.activeSelf);
		Assert.False(LevelCompleteMenu.gameObject.activeSelf);
	}

	[Fact]
	public void EffectIsDestroyedOrDeactivatedOnceItsParticlesAreDead()
	{
		foreach (bool onlyDeactivate in new[] { false, true })
		{
			ParticleSystem particles = Add<ParticleSystem>();
			// With a duration of 1, the effect is still active at 0.8 s. By 1.4 s it is either
			// destroyed or, with OnlyDeactivate, kept but inactive.
			particles.duration = 1;
			particles.gameObject.AddComponent<WFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
			GameObject effect = particles.gameObject;
			Engine.Run(0.8f);
			Assert.True(effect.activeSelf);
			Engine.Run(0.6f);
			// A destroyed GameObject compares equal to null through Unity's overloaded equality,
			// so effect != null is true only in the deactivate-only case.
			Assert.Equal(onlyDeactivate, effect != null);
			Assert.False(effect.activeSelf);
		}
	}
}
