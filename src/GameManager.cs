using UnityEngine;

/// <summary>
/// Holds the level's kill counts and result flags, and shows the result menu.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int friendKilled;
	public static int Human_killed;
	public static int HumanRpg_killed;
	public static int Tanks_destroyed;
	public static int Heli_destroyed;
	public static int Jets_destroyed;
	public static int Total_Kills;
	public static bool GameOver;
	public static bool LevelCleared;

	public Menu LevelCompleteMenu;
	public Menu GameOverMenu;

	void Awake () {
		// Statics outlive a scene, so each level starts from zero.
		friendKilled = 0;
		Human_killed = 0;
		HumanRpg_killed = 0;
		Tanks_destroyed = 0;
		Heli_destroyed = 0;
		Jets_destroyed = 0;
		Total_Kills = 0;
		GameOver = false;
		LevelCleared = false;
		EnemyAI.StopAll = false;
		RPG_Shooter.stop = false;
		GlassTexture.once = true;
	}

	void Update () {
		if(LevelCleared)
		{
			LevelCompleteMenu.gameObject.SetActive(true);
		}
		if(GameOver)
		{
			GameOverMenu.gameObject.SetActive(true);
		}
	}
}
