using UnityEngine;

/// <summary>
/// An enemy (or a friend tagged "Friend") that moves toward its Target and is killed once by a
/// player projectile; the kill is counted in GameManager by its tag.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public static bool StopAll;

	public Transform Target;
	public float Speed;
	public GameObject LockIcon;
	public bool DoNotLookat;
	[HideInInspector]
	public bool Registered;
	[HideInInspector]
	public bool Destroyed;

	void Update () {
		if(StopAll || Destroyed || DoNotLookat || Target == null)
			return;
		transform.position = Vector3.MoveTowards(transform.position, Target.position, Speed * Time.deltaTime);
	}

	/// <summary>
	/// Sent by PlayerController when this enemy is locked.
	/// </summary>
	public void lockUI()
	{
		if(LockIcon != null)
			LockIcon.SetActive(true);
	}

	void OnCollisionEnter(Collision other)
	{
		if(Destroyed || other.gameObject.GetComponent<WeaponBase>() == null)
			return;
		// The wreck stays in the scene.
		Destroyed = true;
		switch(tag)
		{
		case "Friend":
			GameManager.friendKilled++;
			return;
		case "Human":
			GameManager.Human_killed++;
			break;
		case "EnemyRPG":
			GameManager.HumanRpg_killed++;
			break;
		case "Tank":
			GameManager.Tanks_destroyed++;
			break;
		case "Heli":
			GameManager.Heli_destroyed++;
			break;
		case "Jet":
			GameManager.Jets_destroyed++;
			break;
		}
		GameManager.Total_Kills++;
	}
}
