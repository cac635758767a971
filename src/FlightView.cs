using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the cockpit cameras it can show.
/// </summary>
public class FlightView : MonoBehaviour {

	public List<GameObject> Cameras = new List<GameObject>();

	public void AddCamera(GameObject cam)
	{
		Cameras.Add(cam);
	}
}
