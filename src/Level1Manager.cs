using UnityEngine;

public class Level1Manager : MonoBehaviour {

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
	

	
		// 5 or more kills clear the level. LevelCleared follows 5 s after the sound.
		if(GameManager.Human_killed >= 5 && once)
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
