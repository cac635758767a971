using UnityEngine;

/// <summary>
/// Fires its MoverBullet prefab at an aim point, no faster than FireRate; when its ammo runs out
/// it raises OpenReloading and refills after ReloadTime.
/// </summary>
public class WeaponLauncher : MonoBehaviour {

	public delegate void Reloading();
	public static event Reloading OpenReloading;

	public GameObject Missile;
	public float FireRate = 0.1f;
	public int AmmoMax = 30;
	public int Ammo;
	public float ReloadTime = 2;
	float nextFireTime;
	bool reloading;

	void Start () {
		Ammo = AmmoMax;
	}

	public void Shoot(GameObject aimPoint)
	{
		if(reloading || Time.time < nextFireTime)
			return;
		nextFireTime = Time.time + FireRate;
		GameObject bullet = (GameObject)Instantiate(Missile, transform.position, Quaternion.identity);
		bullet.GetComponent<MoverBullet>().Target1 = aimPoint;
		Ammo--;
		if(Ammo <= 0)
		{
			reloading = true;
			if(OpenReloading != null)
				OpenReloading();
			Invoke("Reload", ReloadTime);
		}
	}

	void Reload()
	{
		Ammo = AmmoMax;
		reloading = false;
	}
}
