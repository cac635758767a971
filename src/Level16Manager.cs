/*
 * Polls every 0.2 s for two endings and acts on the first one only. A loss comes when friendly
 * kills reach FriendsNum, which is skipped when that value is 0. A win comes when the WeaponStore
 * enemy reports Destroyed. Either path freezes shooters and enemies, hides the typing menu, plays
 * a clip and sets the GameManager flag after 5 s.
 */
using UnityEngine;

public class Level16Manager : MonoBehaviour {
	public int FriendsNum;

	public EnemyAI WeaponStore;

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
		
		// The loss check sits above this one. If both conditions hold in one poll, the loss takes
		// effect because once is already false.
		if(WeaponStore.Destroyed && once)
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
