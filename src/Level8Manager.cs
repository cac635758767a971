/*
 * Each frame waits for the Tower enemy to report Destroyed. It then, once, silences this object's
 * AudioSource, freezes shooters and enemies, hides the typing menu, plays the win clip and sets
 * LevelCleared 5 s later. shootBtnPopup can schedule the target-lock menu one time.
 */
using UnityEngine;

public class Level8Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;
	
	public EnemyAI Tower;
	bool once=true;
	bool once3=true;
	
	// Use this for initialization
	void Start () {
		once3=true;
		once=true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(Tower.Destroyed && once)
		{
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			TypingMenu.SetActive(false);
			
			SoundSource.PlayOneShot(LevelCompleteSound);
			GlassTexture.once = false;
			
			Invoke("LevelComplete",5);
			once=false;
		}
	}
	
	void LevelComplete()
	{
		GameManager.LevelCleared = true;
	}
	
	public void ShowTargetLockMenu()
	{
		IncreaseTargetMenu.gameObject.SetActive(true);
		
	}
	
	public void shootBtnPopup()
	{
		if(PlayerPrefs.GetInt("TargetsValue")<4 && once3)
		{
			Invoke("ShowTargetLockMenu",10);
			once3 = false;
			
		}
	}

}
