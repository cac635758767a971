using UnityEngine;

public class RPG_Shooter : MonoBehaviour {

	// Set by the level managers when the level ends.
	public static bool stop;
}
