/*
 * Each frame shows the shoot button once the player has locked exactly three targets. It also
 * clears the level once, 5 s after 5 tanks and 3 humans are down. shootBtnPopup can separately
 * schedule the target-lock menu.
 */
using UnityEngine;

public class Level4Manager : MonoBehaviour {

	public AudioClip LevelCompleteSound;
	public AudioSource SoundSource;

	public GameObject TypingMenu;

	public PlayerController P_Controler;

	public GameObject ShootBtn;
	public Menu IncreaseTargetMenu;
	bool once=true;
	bool once2=true;
	bool once3=true;

	// Use this for initialization
	void Start () {
		once3=true;
		once=true;
		once2=true;
	}

	// Update is called once per frame
	void Update () {

		// The test is equality, so the button appears only if some frame sees LockTarget_count at
		// exactly 3.
		if(once2 && P_Controler.LockTarget_count==3)
		{
			ShootBtn.SetActive(true);
			once2=false;
		}

		if(GameManager.Tanks_destroyed >= 5 && GameManager.Human_killed>=3 && once)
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

	public void ShowTargetLockMenu()
	{
		IncreaseTargetMenu.gameObject.SetActive(true);

	}
	
	public void shootBtnPopup()
	{
		// An absent TargetsValue key reads as 0 and passes. once3 allows one scheduled menu, shown
		// 10 s after the first qualifying call.
		if(PlayerPrefs.GetInt("TargetsValue")<4 && once3)
		{
			Invoke("ShowTargetLockMenu",10);
			once3 = false;

		}
	}


}
