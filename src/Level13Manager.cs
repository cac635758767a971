/*
 * Every 0.2 s, starting 0.1 s after Start, compares the GameManager counters with the targets set
 * in the inspector and ends the level once. Reaching the friendly-kill limit is a loss, and
 * meeting every enemy target is a win. Each path stops shooters and enemies, hides the typing
 * menu, plays a clip and sets the GameManager flag 5 s later.
 */
using UnityEngine;

public class Level13Manager : MonoBehaviour {


	public int FriendsNum;
	public int HumanNum;
	public int HumanRPGNum;
	public int TankNum;
	public int HeliNum;
	public int JetNum;

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;

	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;

	bool once=true;

	// Use this for initialization
	void Start () {
		InvokeRepeating("CheckValues",0.1f,0.2f);
		once=true;
	}
	
	public void CheckValues()
	{
		if(once)
		{
			// A FriendsNum of 0 switches the friendly-fire loss off entirely.
			if(FriendsNum!=0)
			{
				if(GameManager.friendKilled>=FriendsNum)
				{
					RPG_Shooter.stop=true;
					EnemyAI.StopAll=true;

					TypingMenu.SetActive(false);

					SoundSource.PlayOneShot(GameOverSound);


					Invoke("GameOver",5);

					once=false;
				}
			}

		}

		// All five targets must hold in the same poll. Since each counter is compared with >=, a
		// target left at 0 is met by any count of zero or more.
		if(GameManager.Human_killed >= HumanNum && GameManager.HumanRpg_killed>= HumanRPGNum && GameManager.Tanks_destroyed>= TankNum && GameManager.Heli_destroyed >= HeliNum && GameManager.Jets_destroyed >= JetNum && once)
		{

			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;

			TypingMenu.SetActive(false);

			SoundSource.PlayOneShot(LevelCompleteSound);

			Invoke("MissionComplete",5);

			once=false;
		}
	}

	void GameOver()
	{
		GameManager.GameOver=true;
	}



	public void MissionComplete()
	{
		GameManager.LevelCleared = true;
	}

}
