using UnityEngine;

/// <summary>
/// The player's weapons: 0 to 2 fire through their WeaponLauncher, 3 is PlayerController's lock-on
/// salvo.
/// </summary>
public class WeaponController : MonoBehaviour {

	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon;

	/// <summary>
	/// The current launcher fires toward PlayerController's aim point.
	/// </summary>
	public void LaunchWeapon()
	{
		if(CurrentWeapon < WeaponLists.Length)
		{
			WeaponLists[CurrentWeapon].Shoot(GetComponent<PlayerController>().TargetMessile);
		}
	}

	/// <summary>
	/// Called by the weapon buttons.
	/// </summary>
	public void SelectWeapon(int index)
	{
		CurrentWeapon = index;
	}
}
