/*
 * Shows rewarded videos through Unity Ads and adds RewardCoins to the Coins value in PlayerPrefs
 * when one is watched to the end. ShowRewardVideo shows a placement only once the service reports
 * it ready. HandleShowResult, set as the result callback, ignores skipped or failed views.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos; one watched to the end adds RewardCoins.
/// </summary>
public class UnityAdsController : MonoBehaviour
{
	public static UnityAdsController instance;

	public string gameId;
	public int RewardCoins;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Advertisement.Initialize(gameId);
	}

	public void ShowRewardVideo(string placement)
	{
		if (Advertisement.IsReady(placement))
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show(placement, options);
		}
		else
		{
			Debug.Log("Rewarded video " + placement + " is not ready");
		}
	}

	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + RewardCoins);
		}
	}
}
