/*
 * Starts and stops the default clip of this object's Animation.
 */
using UnityEngine;

public class ScopeAnimation : MonoBehaviour {

	public void PlayAnimation()
	{
		GetComponent<Animation>().Play();
	}

	public void StopAnimation()
	{
		GetComponent<Animation>().Stop();
	}
}
