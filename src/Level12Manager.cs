/*
 * Watches the shared GameManager counters each frame and ends the level once. It ends in a loss
 * when friendly kills reach 5, or in a win at 14 human kills plus 3 tanks. Either ending freezes
 * shooters and enemies, hides the typing menu, plays a clip and sets the matching GameManager flag
 * 5 s later.
 */
using UnityEngine;

public class Level12Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;

	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;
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
	

		// The loss test runs first. If both thresholds hold in one frame the level ends as a loss,
		// because once is cleared here and the win test below then fails.
		if(GameManager.friendKilled>=5 && once)
		{
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			TypingMenu.SetActive(false);
			SoundSource.PlayOneShot(GameOverSound);
			Invoke("GameOver",5);
			once=false;
		}

		if(GameManager.Human_killed >= 14 && GameManager.Tanks_destroyed>=3 && once)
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

	public void MissionComplete()
	{
		GameManager.LevelCleared = true;
	}



}
