using UnityEngine;

/// <summary>
/// Homing missile of the lock-on salvo: flies to its Target and is removed when it hits anything
/// or after Lifetime seconds.
/// </summary>
public class MoverMissile : WeaponBase {

	public int Lifetime;
	public GameObject Target;
	public float SpeedMax = 40;

	void Start () {
		Destroy(this.gameObject, Lifetime);
	}

	void Update () {
		if(Target)
		{
			transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, SpeedMax * Time.deltaTime);
		}
	}

	void OnCollisionEnter(Collision other)
	{
		Destroy(this.gameObject);
	}
}
