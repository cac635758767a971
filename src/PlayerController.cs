/*
 * Turns touch, mouse and button input into weapon fire, based on the sibling WeaponController's
 * CurrentWeapon. With weapon 3, tapped or clicked enemies are locked into Target, up to the
 * TargetsValue preference. ShootDown then starts a coroutine that spawns one homing missile per
 * locked target. With other weapons, ShootDown plays scope and camera-shake animations and sets
 * shoot, which Update turns into LaunchWeapon calls. ShootUp, also run when WeaponLauncher raises
 * OpenReloading, stops these animations and clears shoot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour
{
	#region VarsInitialization
	public GameObject TargetMessile_Prefab;
	public int LockTarget_count;
	public GameObject TargetMessile;
	public bool shoot;
	private WeaponController flight;
	public GameObject Main_Camera;
	
	public bool SimpleControl;
	public bool Acceleration;
	private bool directVelBack;
	public GUISkin skin;
	public bool ShowHowto;
	
	/// <summary>
	/// Holds the Target_Messile coroutine started by ShootDown.
	/// </summary>
	IEnumerator coroutine;

	public LayerMask Mask;
	public GameObject FocusBtn;
	
	/// <summary>
	/// Lets only one lock-on volley start until TurnON_ShootTarget_Once sets it again.
	/// </summary>
	bool ShootTarget_Once = true;
	public List<GameObject> Target = new List<GameObject> ();

	public bool Active = true;
	public float AccelerationSensitivity = 5.0f;
	/// <summary>
	/// While false, no new targets can be locked; ShootDown clears it once any target has been
	/// locked.
	/// </summary>
	bool DrawRay = true;
	#endregion

	#region SubscribeAndUnsubscribe
	void OnEnable()
	{
		WeaponLauncher.OpenReloading+=ShootUp;
	}

	void OnDisable()
	{
		// Removes the handler added in OnEnable, so a disabled controller no longer reacts to
		// reloading.
		WeaponLauncher.OpenReloading-=ShootUp;
	}
	#endregion

	#region UnityMethods
	void Start ()
	{
		DrawRay = true;

		// A stored 0, which is also what GetInt returns for a missing key, becomes a default limit
		// of 3 locked targets.
		if (PlayerPrefs.GetInt ("TargetsValue") == 0)
			PlayerPrefs.SetInt ("TargetsValue", 3);
		
		ShootTarget_Once = true;
		LockTarget_count = 0;
		// An empty object used as an aim point; Update moves it to where the screen ray hits.
		TargetMessile = new GameObject();
		
		shoot = false;
		flight = this.gameObject.GetComponent<WeaponController> ();
		
	}
	
	void Update ()
	{
		if (flight.CurrentWeapon == 0 || flight.CurrentWeapon == 3) 
		{
			FocusBtn.SetActive (true);
		}else
		{
			FocusBtn.SetActive (false);
		}
		if (flight.CurrentWeapon == 3)
		{
			// Locking only runs while SmoothMouseLook.start is set and the limit is not reached;
			// with the default 3, a fourth tapped enemy is ignored.
			if (SmoothMouseLook.start && LockTarget_count < PlayerPrefs.GetInt ("TargetsValue") && DrawRay)
			{
				if (Input.touchCount > 0)
				{
					for(int i = 0; i < Input.touchCount; i++)
					{
						Touch touch = Input.GetTouch (i);
						if (touch.phase == TouchPhase.Began) 
						{
							Ray ray2 = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
							RaycastHit hit2;
							Physics.Raycast(ray2, out hit2, 1000);
							if (hit2.transform != null)
							{
								if (hit2.transform.tag == "Enemy" || hit2.transform.tag == "Tank" || hit2.transform.tag == "Heli" || hit2.transform.tag == "Jet" || hit2.transform.tag == "Human" || hit2.transform.tag == "EnemyRPG")
								{
									// Registered marks an enemy as already locked, so tapping it
									// again does not add it to Target twice.
									if (!hit2.transform.gameObject.GetComponent<EnemyAI> ().Registered)
									{
										hit2.transform.SendMessage("lockUI");
										Target.Add (hit2.transform.gameObject);
										LockTarget_count++;
										hit2.transform.gameObject.GetComponent<EnemyAI> ().Registered = true;
									}
								}
							}
						}
						
					}
				} else if (Input.GetMouseButtonDown(0))
				{
					Debug.Log("mouse button");
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					Physics.Raycast(ray, out hit, 1000);
					if (hit.transform != null)
					{
						if (hit.transform.tag == "Enemy" || hit.transform.tag == "Tank" || hit.transform.tag == "Heli" || hit.transform.tag == "Jet" || hit.transform.tag == "Human" || hit.transform.tag == "EnemyRPG")
						{
							if (!hit.transform.gameObject.GetComponent<EnemyAI> ().Registered)
							{
								hit.transform.SendMessage("lockUI");
								Target.Add (hit.transform.gameObject);
								LockTarget_count++;
								hit.transform.gameObject.GetComponent<EnemyAI> ().Registered = true;
							}
						}
					}
				}
				
				
			}
		}
		if (flight.CurrentWeapon != 0 && flight.CurrentWeapon != 3) 
		{
			// Viewport point (0.5, 0.4) is centred horizontally and slightly below the vertical
			// centre.
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.4f,0));
			Debug.DrawRay (ray.origin,ray.direction * 500f,Color.red);
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit, 5000, Mask))
			{
				TargetMessile.transform.position = hit.point;
			}
		}
		// With weapon 0, shoot stays true, so LaunchWeapon runs every frame until ShootUp clears
		// it; other weapons fire once per press.
		if (shoot) 
		{
			flight.LaunchWeapon();
			if (flight.CurrentWeapon != 0) 
			{
				shoot = false;
			}
		}
		if (!flight || !Active)
			return;
	}
	#endregion

	#region StandartMethods
	
	public void ShootDown()
	{
		if (flight.CurrentWeapon != 3) 
		{
			ScopeAnimation[] ani = FindObjectsOfType (typeof(ScopeAnimation)) as ScopeAnimation[];
			
			for (int i = 0; i < ani.Length; i++) {
				
				ani [i].PlayAnimation ();
				
			}
			// Weapons other than 0 fire one second later through TurnShoot; weapon 0 fires from
			// the next Update.
			if (flight.CurrentWeapon != 0)
				Invoke ("TurnShoot", 1.0f);
			else if (flight.CurrentWeapon == 0)
				shoot = true;
			
			switch (flight.CurrentWeapon) {
			case 0: {
					if (shoot) 
					{
						Main_Camera.GetComponent<Animation> ().Play ("BulletShakeCam");
					}
				}
				break;
				
			case 1: {
					Main_Camera.GetComponent<Animation> ().Play ("MessileCamShake");
				}
				break;
			case 2: {
					Main_Camera.GetComponent<Animation> ().Play ("MessileCamShake");
				}
				break;
			}
		} else if (flight.CurrentWeapon == 3) 
		{
			
			// Freezes locking as soon as one target is held, even before the volley starts.
			if (LockTarget_count != 0)
				DrawRay = false;
			
			if(LockTarget_count > 0 && ShootTarget_Once)
			{
				
				coroutine = Target_Messile(1.0f);
				StartCoroutine(coroutine);
				
				ShootTarget_Once = false;
			}
			
			
		}
	}

	public void ShootUp()
	{
		// Writes 1 to the AutoReload preference on every release, whatever the weapon.
		PlayerPrefs.SetInt ("AutoReload", 1);
		if (flight.CurrentWeapon != 3) {
			ScopeAnimation[] ani = FindObjectsOfType (typeof(ScopeAnimation)) as ScopeAnimation[];
			
			for (int i = 0; i < ani.Length; i++) {
				
				ani [i].StopAnimation ();
				
			}
			if (Main_Camera != null) {
				Main_Camera.GetComponent<Animation> ().Stop ();
			}
			
			shoot = false;
		}
	}
	
	
	public void TurnShoot()
	{
		shoot = true;
	}
	
	
	IEnumerator Target_Messile(float waitTime) 
	{
		if (LockTarget_count != 0)
		{
			GameObject[] Clones = new GameObject[LockTarget_count];
			
			for (int i = 0; i < LockTarget_count; i++){
				Clones [i] = (GameObject)Instantiate (TargetMessile_Prefab, this.transform.position, Quaternion.identity);
				Clones [i].GetComponent<MoverMissile> ().Target = Target [i];
				// After the last missile is spawned, Target and the count are reset, so the loop
				// ends after the final wait; three targets give missiles at 0, 1 and 2 seconds.
				if (i == LockTarget_count-1)
				{
					Target.Clear();
					LockTarget_count = 0;
				}
				yield return new WaitForSeconds(waitTime);
				
			}
		}
	}
	
	/// <summary>
	/// Re-arms both locking and the volley after a lock-on attack.
	/// </summary>
	public void TurnON_ShootTarget_Once()
	{
		ShootTarget_Once = true;
		DrawRay = true;
	}
	
	#endregion
}
