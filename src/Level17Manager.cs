/*
 * Each frame ends the level once. It is a loss if this object comes within 10 units of Boat, and a
 * win when the human, RPG-human and helicopter kill targets are all met. The proximity loss sets
 * GameOver at once, while the win waits 5 s before setting LevelCleared. Both paths silence this
 * object's AudioSource, freeze shooters and enemies and clear GlassTexture.once.
 */
using UnityEngine;

public class Level17Manager : MonoBehaviour {


	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;

	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;
	bool once=true;
	bool once3=true;

	public Transform Boat;
	float dist;
	// Use this for initialization
	void Start () {
		once3=true;
		once=true;
	}
	

	// Update is called once per frame
	void Update () {

		if(once){

			// Distance is measured only while once holds, so the Boat is no longer tracked after
			// either ending. A distance of 9.5 ends the game, but exactly 10 does not.
			dist=Vector3.Distance(this.transform.position, Boat.transform.position);

			if(dist<10){
				
				GameManager.GameOver=true;
				EnemyAI.StopAll=true;
				GlassTexture.once = false;
				GetComponent<AudioSource>().Stop();
				RPG_Shooter.stop=true;
				SoundSource.PlayOneShot(GameOverSound);
				once=false;
			}
		}



		// Each count must reach its target; kills past a target still count toward the win.
		if(GameManager.Human_killed >= 6 && GameManager.HumanRpg_killed >= 3 && GameManager.Heli_destroyed >= 2 && once)
		{
			GetComponent<AudioSource>().Stop();
			RPG_Shooter.stop=true;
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
		// A missing TargetsValue key reads as 0 and passes the test. once3 limits this to a single
		// menu, scheduled 10 s after the first qualifying press.
		if(PlayerPrefs.GetInt("TargetsValue")<4 && once3)
		{
			Invoke("ShowTargetLockMenu",10);
			once3 = false;
			
		}
	}

	void GameOver()
	{
		GameManager.GameOver=true;
		EnemyAI.StopAll=true;

	}
	void OnTriggerEnter(Collider Other)
	{
		Debug.Log(Other.gameObject.tag);
		if(Other.gameObject.tag == "Finish")
		{
			
		}
		
	}




}
