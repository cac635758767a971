using UnityEngine;
using UnityEngine.UI;

public class SetCoinsText : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		myText = GetComponent<Text>();
		// Polls PlayerPrefs every 2 seconds from the first frame, so a coin change can take up to
		// 2 seconds to appear.
		InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		myText.text = PlayerPrefs.GetInt("Coins").ToString();
	}
}
public class SetEnergyBar : MonoBehaviour
{
	private Image EnergyBar;

	private void Start()
	{
		InvokeRepeating("SetFillAmount", 0f, 3f);
		EnergyBar = GetComponent<Image>();
	}

	private void SetFillAmount()
	{
		// Energy is used directly as a 0–1 fraction of the bar, and a missing key reads as 0,
		// which leaves the bar empty.
		EnergyBar.fillAmount = PlayerPrefs.GetFloat("Energy");
	}
}
public class SetLevelName : MonoBehaviour
{
	private Text myText;
	private void Start()
	{
		myText = GetComponent<Text>();
		// Read only once in Start, so a later change to LevelName is not shown.
		myText.text = PlayerPrefs.GetString("LevelName");
	}
}
public class SetMissionObjective : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		myText = GetComponent<Text>();
		myText.text = PlayerPrefs.GetString("LevelObjective");
	}

	private void Update()
	{
	}
}
public class SetMoneyText : MonoBehaviour
{
	private Text myText;
	private void Start()
	{
		myText = GetComponent<Text>();
		InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		myText.text = PlayerPrefs.GetInt("Money").ToString();
	}
}
public class SetRankText : MonoBehaviour
{
	private Text RankText;

	private void Start()
	{
		RankText = GetComponent<Text>();
		InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		// Ranks 0 to 5 map to named ranks, and any other value, including negatives, falls to the
		// default top rank.
		switch (PlayerPrefs.GetInt("Rank"))
		{
		case 0:
			RankText.text = "Pilot Officer";
			break;
		case 1:
			RankText.text = "Flying Officer";
			break;
		case 2:
			RankText.text = "Flight Lieutenant";
			break;
		case 3:
			RankText.text = "Squadron Leader";
			break;
		case 4:
			RankText.text = "Wing Commander";
			break;
		case 5:
			RankText.text = "Air Commodore";
			break;
		default:
			RankText.text = "Air Chief Marshal";
			break;
		}
	}
}
public class SetValueChallegesCom : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		myText = GetComponent<Text>();
	}

	public void Challenges()
	{
		// Keys are built by appending the selected mission number. For example, mission 3 reads
		// CompletedChallenges3 and TotalChallenges3 and shows "2/5". Missing keys read as 0.
		myText.text = PlayerPrefs.GetInt("CompletedChallenges" + PlayerPrefs.GetInt("MissionSelected")).ToString() + "/" + PlayerPrefs.GetInt("TotalChallenges" + PlayerPrefs.GetInt("MissionSelected")).ToString();
	}
}
public class TaptoContinue : MonoBehaviour
{
	public static AsyncOperation async1;

	private void Start()
	{
		// After 5 seconds, starts loading the next scene in build order.
		Invoke("LoadMenu", 5f);
	}

	public void LoadMenu()
	{
		// Kept in a public static field so any class can reach the load operation.
		async1 = Application.LoadLevelAsync(Application.loadedLevel + 1);
	}
}
