/*
 * Checks the store's packs, paid and unpaid purchases, the rewarded video, ad removal and the
 * in-level missile-lock purchase. Store gives every StoreManager.Item field two labels, adds a
 * Purchaser and an ad controller with a 25-coin reward, and steps a frame so they start. Buttons
 * are pressed by method name through reflection. The billing side answers not paid unless
 * UnityPurchasing.ApproveNextPurchase is called just before, so each paid press is approved on its
 * own.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Scene
{
	/// <summary>
	/// StoreManager method names in pack order. Index i matches Item(i+1) in
	/// PaidPackAddsItsCoinsAndCash.
	/// </summary>
	static readonly string[] Buttons =
	{
		"Add_100_Coins", "Add_10000_Cash", "Add_250_Coins", "Add_250k_Cash", "Add_400_Coins", "Add_400_400k_Coins_and_Money",
		"Add_600_600k_Coins_and_Money", "Add_800_800k_Coins_and_Money", "Add_2000_2m_Coins_and_Money", "Add_5000_5m_Coins_and_Money"
	};

	static StoreManager Store()
	{
		StoreManager store = Add<StoreManager>();
		// Every public Item field gets new labels so the labels filled at start can be read.
		foreach (var field in typeof(StoreManager).GetFields().Where(f => f.FieldType == typeof(StoreManager.Item)))
			field.SetValue(store, new StoreManager.Item { ItemText = Add<Text>(), Worth_text = Add<Text>() });
		Add<Purchaser>();
		Add<UnityAdsController>().RewardCoins = 25;
		Engine.Step(Engine.FrameTime);
		return store;
	}

	/// <summary>
	/// GetMethod finds a public method by name. A misspelled name gives null, and Invoke then
	/// throws.
	/// </summary>
	static void Press(StoreManager store, string button) { typeof(StoreManager).GetMethod(button).Invoke(store, null); }

	[Fact]
	public void StartFillsThePackLabels()
	{
		StoreManager store = Store();
		// Item text joins coins and cash, e.g. pack 6 must show 400Coins+400000Cash at 5$.
		Assert.Equal(new[] { "100Coins+0Cash", "1$", "400Coins+400000Cash", "5$", "5000Coins+5000000Cash", "20$" },
			new[] { store.Item1.ItemText.text, store.Item1.Worth_text.text, store.Item6.ItemText.text, store.Item6.Worth_text.text,
				store.Item10.ItemText.text, store.Item10.Worth_text.text });
	}

	[Fact]
	public void PaidPackAddsItsCoinsAndCash()
	{
		StoreManager store = Store();
		StoreManager.Item[] items = { store.Item1, store.Item2, store.Item3, store.Item4, store.Item5, store.Item6, store.Item7, store.Item8, store.Item9, store.Item10 };
		for (int i = 0; i < Buttons.Length; i++)
		{
			// Coins and money are read before each press. Each must then grow by exactly that
			// item's values.
			int coins = PlayerPrefs.GetInt("Coins"), money = PlayerPrefs.GetInt("Money");
			UnityPurchasing.ApproveNextPurchase();
			Press(store, Buttons[i]);
			Assert.Equal(coins + items[i].ItemCoinsValue, PlayerPrefs.GetInt("Coins"));
			Assert.Equal(money + items[i].ItemCashValue, PlayerPrefs.GetInt("Money"));
		}
	}

	[Fact]
	public void PurchaseNotPaidChangesNothing()
	{
		StoreManager store = Store();
		// Without approval every press fails, and both totals stay at the 0 a missing key reads.
		foreach (string button in Buttons)
			Press(store, button);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void RewardVideoAddsItsReward()
	{
		PlayerPrefs.SetInt("Coins", 5);
		// The 5 saved coins plus the 25-coin reward set in Store give 30.
		Store().RewardBtn();
		Assert.Equal(30, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void RemoveAdsTakesCoinsAndMoneyTogetherOrNothing()
	{
		StoreManager store = Store();
		// Removing ads costs 150 coins and 10000 money, so 200 and 10000 leave 50 and 0. With 9000
		// money nothing is taken even though the coins would do.
		PlayerPrefs.SetInt("Coins", 200);
		PlayerPrefs.SetInt("Money", 10000);
		store.Remove_Ads();
		Assert.Equal(new[] { 1, 50, 0 }, new[] { PlayerPrefs.GetInt("RemoveAds"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Money") });

		PlayerPrefs.SetInt("Coins", 200);
		PlayerPrefs.SetInt("Money", 9000);
		store.Remove_Ads();
		Assert.Equal(new[] { 0, 200, 9000 }, new[] { PlayerPrefs.GetInt("RemoveAds"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Money") });
	}

	[Fact]
	public void MissileLockIsBoughtForCoinsOrMoney()
	{
		Level33Manager level = Level<Level33Manager>();
		Engine.Step(Engine.FrameTime);
		// With no drone saved, the buy-lock menu shows and the missile button stays hidden.
		Assert.True(level.BuyTargetmessileMenu.gameObject.activeSelf);
		Assert.False(level.MessileBtn.activeSelf);

		// Buying with coins costs 10, so 25 leaves 15 and MessileLock is saved as 1.
		PlayerPrefs.SetInt("Coins", 25);
		level.BuyMessileCoins();
		Assert.True(level.MessileBtn.activeSelf);
		Assert.Equal(new[] { 1, 15 }, new[] { PlayerPrefs.GetInt("MessileLock"), PlayerPrefs.GetInt("Coins") });

		// Buying with money takes all 10000 and must leave the store menu closed.
		PlayerPrefs.SetInt("Money", 10000);
		level.BuyMessileMoney();
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Assert.False(level.StoreMenu.gameObject.activeSelf);
	}

	[Fact]
	public void MissileLockShortOfFundsOpensTheStore()
	{
		// Drone 4 has the missile lock without buying, so the button shows and the buy menu stays
		// hidden.
		PlayerPrefs.SetInt("DroneSelected", 4);
		Level33Manager level = Level<Level33Manager>();
		Engine.Step(Engine.FrameTime);
		Assert.True(level.MessileBtn.activeSelf);
		Assert.False(level.BuyTargetmessileMenu.gameObject.activeSelf);

		// 9 coins and 9999 money each fall one short. Both buys open the store, which is closed in
		// between so the second opening is seen, and nothing is changed.
		PlayerPrefs.SetInt("Coins", 9);
		PlayerPrefs.SetInt("Money", 9999);
		level.BuyMessileCoins();
		Assert.True(level.StoreMenu.gameObject.activeSelf);
		level.StoreMenu.gameObject.SetActive(false);
		level.BuyMessileMoney();
		Assert.True(level.StoreMenu.gameObject.activeSelf);
		Assert.Equal(new[] { 0, 9, 9999 }, new[] { PlayerPrefs.GetInt("MessileLock"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Money") });
	}
}
