/*
 * Clears the level once total kills reach 12. It plays the completion clip and sets LevelCleared 4
 * s later, without stopping shooters or enemies or hiding the typing menu.
 */
using UnityEngine;

public class Level5Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	bool once=true;

	// Use this for initialization
	void Start () {
	
		once=true;
	}
	
	// Update is called once per frame
	void Update () {
	

	
		if(GameManager.Total_Kills>=12 && once)
		{
			
			Invoke("LevelComplete",4);
			SoundSource.PlayOneShot(LevelCompleteSound);
			
			once=false;
		}
	}
	
	void LevelComplete()
	{
		GameManager.LevelCleared = true;
	}

	void GameOver()
	{
		GameManager.GameOver=true;
	}

}
