/*
 * Offers a missile unlock stored in PlayerPrefs. On Start, a drone selection below 4 without a
 * saved MessileLock of 1 opens the purchase menu, and every other case gets the missile button.
 * The two buy methods spend 10 coins or 10000 money, or open the store when the balance is too
 * low.
 */
using UnityEngine;

public class Level33Manager : MonoBehaviour {


	public Menu StoreMenu;
	public Menu BuyTargetmessileMenu;

	public GameObject MessileBtn;

	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("DroneSelected")<4)
		{
			if(PlayerPrefs.GetInt("MessileLock")!=1)
			{
				BuyTargetmessileMenu.gameObject.SetActive(true);
			}
			else
			{
				MessileBtn.SetActive(true);
			}
		}
		else
		{
			MessileBtn.SetActive(true);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void BuyMessileCoins()
	{
		if(PlayerPrefs.GetInt("Coins")<10)
		{
			StoreMenu.gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("MessileLock",1);
			MessileBtn.SetActive(true);
			// With 25 coins the balance becomes 15. A balance of exactly 10 passes the check and
			// drops to 0.
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")-10);

		}

	}


	public void BuyMessileMoney()
	{
		if(PlayerPrefs.GetInt("Money")<10000)
		{
			StoreMenu.gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("MessileLock",1);
			MessileBtn.SetActive(true);
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-10000);
			
		}
		
	}






}
