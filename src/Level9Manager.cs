/*
 * Wins once the Tower enemy reports Destroyed, setting LevelCleared 5 s after the clip. It loses
 * immediately when an object named EnemyTank2Captain enters this trigger. Both paths silence this
 * object's AudioSource, freeze shooters and enemies and clear GlassTexture.once. The shared once
 * flag admits only the first ending.
 */
using UnityEngine;

public class Level9Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;

	public EnemyAI Tower;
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
		
		
		
		if(Tower.Destroyed && once)
		{
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			TypingMenu.SetActive(false);

			GlassTexture.once = false;
			SoundSource.PlayOneShot(LevelCompleteSound);
			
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
	void OnTriggerEnter(Collider Other)
	{
		// The match is on GameObject name, not tag. A renamed object, or an instantiated copy
		// whose name carries the (Clone) suffix, does not trigger this loss.
		if(Other.gameObject.name == "EnemyTank2Captain" && once)
		{
			GlassTexture.once = false;
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			SoundSource.PlayOneShot(GameOverSound);
			
			GameManager.GameOver=true;
			
			once= false;
		}
		
	}
}
