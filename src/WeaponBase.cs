using UnityEngine;

/// <summary>
/// Base of the player's projectiles; an EnemyAI hit by one is killed.
/// </summary>
public class WeaponBase : MonoBehaviour {
}
