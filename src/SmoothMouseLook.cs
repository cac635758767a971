using UnityEngine;

public class SmoothMouseLook : MonoBehaviour {

	// Set once the look camera has started; PlayerController locks targets only then.
	public static bool start;

	void Start () {
		start = true;
	}
}
