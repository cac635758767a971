/*
 * Touching a collider tagged Friend wins this level. Friendly kills reaching FriendNum, polled
 * every 0.2 s, is the loss. Both endings share once, and each sets its GameManager flag after 5 s.
 * Separately, the Player object is switched on and the cam object off 20 s after Start.
 */
using UnityEngine;

public class Level22Manager : MonoBehaviour {

	public int FriendNum;

	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;

	public GameObject Player;
	public GameObject cam;

	bool once=true;

	// Use this for initialization
	void Start () {
		// This 20 s delay runs apart from the endings, so the switch still happens after a win or
		// a loss.
		Invoke("ActivatePlayer",20);
		InvokeRepeating("CheckValues",0.1f,0.2f);
		once=true;
	}
	
	public void CheckValues()
	{
		if(GameManager.friendKilled >= FriendNum && once)
		{
			
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			TypingMenu.SetActive(false);
			
			SoundSource.PlayOneShot(GameOverSound);
			
			
			Invoke("GameOver",5);
			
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
		Debug.Log(Other.gameObject.tag);
		if(Other.gameObject.tag == "Friend" && once)
		{
			GlassTexture.once = false;
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			SoundSource.PlayOneShot(LevelCompleteSound);
			Invoke("MissionComplete",5);
			
			once=false;
		}
		
	}

	void ActivatePlayer()
	{
		Player.SetActive(true);
		cam.SetActive(false);
	}

}
