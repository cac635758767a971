using UnityEngine;

/// <summary>
/// Raises OneBomber_is_Dead_Event once, when its bomber is destroyed.
/// </summary>
public class CheckEffectedCrowd : MonoBehaviour {

	public delegate void OneBomber_is_Dead();
	public static event OneBomber_is_Dead OneBomber_is_Dead_Event;

	public EnemyAI Bomber;
	bool once=true;

	void Update () {
		if(once && Bomber.Destroyed)
		{
			once=false;
			if(OneBomber_is_Dead_Event != null)
				OneBomber_is_Dead_Event();
		}
	}
}
