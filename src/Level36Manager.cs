using UnityEngine;

public class Level36Manager : MonoBehaviour {


	public GameObject Tower;
	public GameObject TowerEffect;
	bool once=true;

	// Use this for initialization
	void Start () {
		once=true;
	}
	
	// Update is called once per frame
	void Update () {
		// At 3 or more destroyed tanks, Tower is destroyed, the optional effect is shown, and
		// LevelCleared follows 10 s later.
		if(GameManager.Tanks_destroyed >= 3 && once)
		{
			Destroy(Tower);

			if(TowerEffect!=null)
			{
				TowerEffect.SetActive(true);
			}
			Invoke("LevelClear",10);
			once=false;
		}
	}

	void LevelClear()
	{
		GameManager.LevelCleared = true;
	}
}
