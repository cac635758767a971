using UnityEngine;

public class GlassTexture : MonoBehaviour {

	// Cleared by the level managers when the level ends.
	public static bool once = true;
}
