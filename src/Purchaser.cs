/*
 * Sells ten consumable store packs through Unity IAP and adds their coins and cash to PlayerPrefs.
 * Start registers every ID in ProductIDs and starts initialisation, and OnInitialized keeps the
 * controller that BuyProductID needs. A purchase asked for before then, or for an unknown ID, is
 * only logged. When a purchase completes, ProcessPurchase finds the StoreManager in the scene and
 * maps the product's index in ProductIDs to the Item of the same number. instance holds the
 * Purchaser whose Awake ran last.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP store listener: initialises billing with StoreManager's ten packs, and adds the coins
/// and cash of the pack that a completed purchase bought.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
	public static Purchaser instance;

	// In the order of StoreManager's Item1 to Item10.
	public static readonly string[] ProductIDs =
	{
		"100_coins_drone_strike_combat", "1000_cash_drone_strike_combat", "250_coins_drone_strike_combat",
		"250k_cash_drone_strike_combat", "400_coins_drone_strike_combat", "400_coins_400k_cash_drone",
		"600_coins_600k_cash_drone", "800_coins_800k_cash_drone", "2000_coins_2m_cash_drone", "5000_coins_5m_cash_drone"
	};

	private IStoreController m_StoreController;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (string id in ProductIDs)
		{
			builder.AddProduct(id, ProductType.Consumable);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyProductID(string productId)
	{
		Product product = m_StoreController == null ? null : m_StoreController.products.WithID(productId);
		if (product != null)
		{
			m_StoreController.InitiatePurchase(product);
		}
		else
		{
			Debug.Log("BuyProductID: FAIL. Not initialized, or no product " + productId);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		StoreManager store = (StoreManager)FindObjectOfType(typeof(StoreManager));
		StoreManager.Item[] items = { store.Item1, store.Item2, store.Item3, store.Item4, store.Item5, store.Item6, store.Item7, store.Item8, store.Item9, store.Item10 };
		// IndexOf gives the bought ID's position in ProductIDs. For example, the third ID (index
		// 2) picks store.Item3, whose ItemCoinsValue and ItemCashValue are added below.
		StoreManager.Item item = items[System.Array.IndexOf(ProductIDs, args.purchasedProduct.definition.id)];
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + item.ItemCoinsValue);
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + item.ItemCashValue);
		// Returning Complete tells Unity IAP the purchase has been handled, so the consumable is
		// not delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
	}
}
