/*
 * Polls every 0.2 s and wins once HeliNum helicopters are destroyed. Any collider tagged Heli that
 * enters this trigger is an instant loss. 15 s after Start it clears DoNotLookat on every listed
 * helicopter. Win and loss share the once flag, so only the first to happen takes effect.
 */
using UnityEngine;

public class Level19Manager : MonoBehaviour {

	public EnemyAI[] Helies;
	public int HeliNum;


	public AudioClip LevelCompleteSound;
	public AudioClip GameOverSound;
	public AudioSource SoundSource;
	
	public GameObject TypingMenu;
	public Menu IncreaseTargetMenu;
	bool once=true;

	// Use this for initialization
	void Start () {
	
		InvokeRepeating("CheckValues",0.1f,0.2f);

		Invoke("Lookat",15);
		once=true;
	}

	public void CheckValues()
	{

		
		if(GameManager.Heli_destroyed >= HeliNum && once)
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

	public void MissionComplete()
	{
		GameManager.LevelCleared = true;
	}

	void Lookat()
	{
		for(int i=0 ; i<Helies.Length ; i++)
		{
			Helies[i].DoNotLookat=false;
		}
	}

	void OnTriggerEnter(Collider Other)
	{
		Debug.Log(Other.gameObject.tag);
		// Unlike the win path, this loss sets GameOver immediately with no 5 s delay and leaves
		// the typing menu as it is.
		if(Other.gameObject.tag == "Heli" && once)
		{

			GlassTexture.once = false;
			RPG_Shooter.stop=true;
			EnemyAI.StopAll=true;
			
			SoundSource.PlayOneShot(GameOverSound);
			
			GameManager.GameOver=true;

			once= false;
		}
		
	}



}
