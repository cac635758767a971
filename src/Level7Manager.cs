/*
 * Wins once 5 humans are killed, and loses the moment a collider tagged Human enters this trigger.
 * The shared once flag lets only the first of the two happen. Both paths silence the AudioSource
 * on this object, freeze shooters and enemies and clear GlassTexture.once. The win sets
 * LevelCleared 5 s later, while the loss sets GameOver at once.
 */
using UnityEngine;

public class Level7Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;

	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;
	public EnemyAI EnemyCaptain;
	bool once=true;
	bool once3=true;
	bool TriggerOnce = true;

	// Use this for initialization
	void Start () {
		TriggerOnce = true;
		once3=true;
		once=true;
	}
	

	
	// Update is called once per frame
	void Update () {
	
	
		
		// Needs at least 5 human kills.
		if(GameManager.Human_killed >= 5 && once)
		{
			// GetComponent needs an AudioSource on this same GameObject. Stop halts that source's
			// current playback, while the PlayOneShot below still plays through SoundSource.
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			TypingMenu.SetActive(false);
			
			SoundSource.PlayOneShot(LevelCompleteSound);
			
			Invoke("LevelComplete",5);
			
			GlassTexture.once =false;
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
	
	void OnTriggerEnter(Collider Other)
	{
		Debug.Log(Other.gameObject.tag);
		if(Other.gameObject.tag == "Human" && once)
		{
			
			GlassTexture.once =false;
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			SoundSource.PlayOneShot(GameOverSound);
			
			GameManager.GameOver=true;
			
			once= false;
		}
		
	}
}
