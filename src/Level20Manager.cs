/*
 * Polls every 0.2 s and wins once Tanks_destroyed reaches JeepNum. A collider tagged Tank or
 * Sheild that enters this trigger ends the game at once instead. Both paths share the once flag,
 * so only the first ending counts.
 */
using UnityEngine;

public class Level20Manager : MonoBehaviour {


	public int JeepNum;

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

		// JeepNum is compared with the tank counter. With JeepNum at 0, the first poll 0.1 s after
		// Start already wins.
		if(GameManager.Tanks_destroyed >= JeepNum && once)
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


	void OnTriggerEnter(Collider Other)
	{

		if(Other.gameObject.tag == "Tank" || Other.gameObject.tag == "Sheild")
		{

			if(once){
				GlassTexture.once = false;
				RPG_Shooter.stop=true;
				EnemyAI.StopAll=true;
				
				SoundSource.PlayOneShot(GameOverSound);
				
				GameManager.GameOver=true;
				
				once=false;
			}

		}

	}




}
