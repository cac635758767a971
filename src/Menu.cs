using UnityEngine;

/// <summary>
/// Marks a menu panel; it is shown with gameObject.SetActive(true).
/// </summary>
public class Menu : MonoBehaviour {
}
