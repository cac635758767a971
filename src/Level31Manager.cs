/*
 * Starts a countdown when CheckEffectedCrowd raises its bomber-death event. It shows the timer
 * menu and counts the text down once a second until GameManager.GameOver is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level31Manager : MonoBehaviour {

	public Menu StartTimerMenu;
	public Text Timer_Text;
	int Count=10;


	void OnEnable () {
		CheckEffectedCrowd.OneBomber_is_Dead_Event += new CheckEffectedCrowd.OneBomber_is_Dead(StartTimer);
	}

	void OnDisable()
	{
		CheckEffectedCrowd.OneBomber_is_Dead_Event -= new CheckEffectedCrowd.OneBomber_is_Dead(StartTimer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void StartTimer()
	{
		StartCoroutine("TimerCorutine");

	}

	IEnumerator TimerCorutine()
	{
		// Starting from Count 10, the text shows 9 down to 0. On the pass where Count is 1 the
		// game ends, at the same moment 0 appears, about 9 s after the event.
		while(Count>0)
		{
			if(Count==1)
			{
				GameManager.GameOver=true;
				EnemyAI.StopAll=true;
			}

			Count--;
			Timer_Text.text=Count.ToString();
			StartTimerMenu.gameObject.SetActive(true);

			yield return new WaitForSeconds(1);
		}

	}

}
