/*
 * Every frame, reads the stored integer preference "MissionSelected" and writes a fixed objective
 * line into this object's UI Text for missions 1 through 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionObjectiveText : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Running in Update means a changed preference shows on the next frame. Any value outside
		// 1 to 12, including the 0 that GetInt returns when the key is unset, matches no case and
		// leaves the text as it was.
		switch (PlayerPrefs.GetInt ("MissionSelected")) {
		case 1:
			GetComponent<Text> ().text = "Mission one Objective";
			break;
		case 2:
			GetComponent<Text> ().text = "Mission two Objective";
			break;
		case 3:
			GetComponent<Text> ().text = "Mission three Objective";
			break;
		case 4:
			GetComponent<Text> ().text = "Mission four Objective";
			break;
		case 5:
			GetComponent<Text> ().text = "Mission five Objective";
			break;
		case 6:
			GetComponent<Text> ().text = "Mission six Objective";
			break;
		case 7:
			GetComponent<Text> ().text = "Mission seven Objective";
			break;
		case 8:
			GetComponent<Text> ().text = "Mission eight Objective";
			break;
		case 9:
			GetComponent<Text> ().text = "Mission nine Objective";
			break;
		case 10:
			GetComponent<Text> ().text = "Mission ten Objective";
			break;
		case 11:
			GetComponent<Text> ().text = "Mission eleven Objective";
			break;
		case 12:
			GetComponent<Text> ().text = "Mission twelve Objective";
			break;

		}

	}
}
