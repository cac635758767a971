using UnityEngine;
using UnityEngine.UI;

public class SetCoinsText : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		this.myText = base.GetComponent<Text>();
		// Polled every 2 s, so values saved elsewhere appear without an event.
		base.InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		this.myText.text = PlayerPrefs.GetInt("Coins").ToString();
	}
}
public class SetEnergyBar : MonoBehaviour
{
	private Image EnergyBar;

	private void Start()
	{
		// InvokeRepeating only schedules the first call, so EnergyBar is assigned before
		// SetFillAmount runs. It refreshes every 3 s.
		base.InvokeRepeating("SetFillAmount", 0f, 3f);
		this.EnergyBar = base.GetComponent<Image>();
	}

	private void SetFillAmount()
	{
		// A missing key reads as 0, giving an empty bar. fillAmount is clamped to 0–1.
		this.EnergyBar.fillAmount = PlayerPrefs.GetFloat("Energy");
	}
}
public class SetLevelName : MonoBehaviour
{
	private Text myText;
	private void Start()
	{
		this.myText = base.GetComponent<Text>();
		this.myText.text = PlayerPrefs.GetString("LevelName");
	}
}
public class SetMissionObjective : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		this.myText = base.GetComponent<Text>();
		this.myText.text = PlayerPrefs.GetString("LevelObjective");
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
		this.myText = base.GetComponent<Text>();
		base.InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		this.myText.text = PlayerPrefs.GetInt("Money").ToString();
	}
}
public class SetRankText : MonoBehaviour
{
	private Text RankText;

	private void Start()
	{
		this.RankText = base.GetComponent<Text>();
		base.InvokeRepeating("SetText", 0f, 2f);
	}

	private void SetText()
	{
		// A missing key reads as 0, showing "Pilot Officer". Any value above 5, or below 0, falls
		// to the default.
		switch (PlayerPrefs.GetInt("Rank"))
		{
		case 0:
			this.RankText.text = "Pilot Officer";
			break;
		case 1:
			this.RankText.text = "Flying Officer";
			break;
		case 2:
			this.RankText.text = "Flight Lieutenant";
			break;
		case 3:
			this.RankText.text = "Squadron Leader";
			break;
		case 4:
			this.RankText.text = "Wing Commander";
			break;
		case 5:
			this.RankText.text = "Air Commodore";
			break;
		default:
			this.RankText.text = "Air Chief Marshal";
			break;
		}
	}
}
public class SetValueChallegesCom : MonoBehaviour
{
	private Text myText;

	private void Start()
	{
		this.myText = base.GetComponent<Text>();
	}

	public void Challenges()
	{
		// Keys are per mission. With MissionSelected 3 this reads CompletedChallenges3 and
		// TotalChallenges3. Missing keys show "0/0".
		this.myText.text = PlayerPrefs.GetInt("CompletedChallenges" + PlayerPrefs.GetInt("MissionSelected")).ToString() + "/" + PlayerPrefs.GetInt("TotalChallenges" + PlayerPrefs.GetInt("MissionSelected")).ToString();
	}
}
public class TaptoContinue : MonoBehaviour
{
	public static AsyncOperation async1;

	private void Start()
	{
		base.Invoke("LoadMenu", 5f);
	}

	public void LoadMenu()
	{
		// Loads the scene one build index after the current one, e.g. 0 → 1.
		TaptoContinue.async1 = Application.LoadLevelAsync(Application.loadedLevel + 1);
	}
}
