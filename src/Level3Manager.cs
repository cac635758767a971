using UnityEngine;

public class Level3Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	bool once=true;

	// Use this for initialization
	void Start () {
	
		once=true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Needs at least 5 tanks and at least 3 humans. The level clears 5 s after the sound.
		if(GameManager.Tanks_destroyed >= 5 && GameManager.Human_killed >= 3 &&  once)
		{
			
			TypingMenu.SetActive(false);
			
			SoundSource.PlayOneShot(LevelCompleteSound);
			
			Invoke("LevelComplete",5);
			
			once=false;
		}
	}

	
	void LevelComplete()
	{
		GameManager.LevelCleared = true;
	}
}
