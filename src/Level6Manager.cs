/*
 * Each frame watches the EnemyCaptain and wins once it reports Destroyed, setting LevelCleared 5 s
 * after the clip. A collider tagged Tank that enters this trigger ends the game immediately. Both
 * paths stop enemies and clear GlassTexture.once, and the shared once flag lets only the first
 * ending through. shootBtnPopup can schedule the target-lock menu.
 */
using UnityEngine;

public class Level6Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;

	public Menu IncreaseTargetMenu;
	public GameObject TypingMenu;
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
	

	
		if(EnemyCaptain.Destroyed && once)
		{
			EnemyAI.StopAll=true;
			TypingMenu.SetActive(false);
			
			SoundSource.PlayOneShot(LevelCompleteSound);
			
			
			Invoke("LevelComplete",5);

			GlassTexture.once = false;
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
		// This loss skips the 5 s delay, so GameOver is set in the same physics step as the
		// contact.
		if(Other.gameObject.tag == "Tank" && once)
		{

			GlassTexture.once = false;
			EnemyAI.StopAll=true;

			SoundSource.PlayOneShot(GameOverSound);

			GameManager.GameOver=true;

			once= false;
		}
		
	}

}
