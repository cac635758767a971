/*
 * Fills ten store entries with fixed coin and cash amounts and price labels when the scene starts,
 * and exposes button handlers that pass product ids to Purchaser.instance, request a rewarded
 * video from UnityAdsController.instance, or buy ad removal with saved currency. None of the
 * purchase handlers changes any balance here; only Remove_Ads reads and writes the Coins, Money
 * and RemoveAds PlayerPrefs keys. The displayed Item values come from Start alone and are not
 * linked to the product ids.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class StoreManager : MonoBehaviour
{ 
    /// <summary>
    /// Serializable so each Item's Text references show in the Inspector and can be assigned there;
    /// Start overwrites both int values whatever was set in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct Item
    {
        public Text ItemText;
        public int ItemCoinsValue;
        public int ItemCashValue;
        public Text Worth_text; // pirce shown in inapp store
    }

    /// <summary>
    /// Ten separate slots rather than an array, each configured by its own block in Start, so a new
    /// slot needs both a field and a block.
    /// </summary>
    public Item Item1;
    public Item Item2;
    public Item Item3;
    public Item Item4;
    public Item Item5;
    public Item Item6;
    public Item Item7;
    public Item Item8;
    public Item Item9;
    public Item Item10;
    // Start is called before the first frame update
    void Start()
    {
        // Each block sets the amounts, a hardcoded price label and a summary such as
        // "100Coins+0Cash" joined with no spaces; both Text references must be assigned in the
        // Inspector, or Start throws at that item and the later items stay unfilled.
        Item1.ItemCoinsValue = 100;
        Item1.ItemCashValue = 0;
        Item1.Worth_text.text = "1$";
        Item1.ItemText.text = Item1.ItemCoinsValue + "Coins+" + Item1.ItemCashValue + "Cash";

        Item2.ItemCoinsValue = 0;
        Item2.ItemCashValue = 10000;
        Item2.Worth_text.text = "1$";
        Item2.ItemText.text = Item2.ItemCoinsValue + "Coins+" + Item2.ItemCashValue + "Cash";

        Item3.ItemCoinsValue = 250;
        Item3.ItemCashValue = 0;
        Item3.Worth_text.text = "2$";
        Item3.ItemText.text = Item3.ItemCoinsValue + "Coins+" + Item3.ItemCashValue + "Cash";

        Item4.ItemCoinsValue = 0;
        Item4.ItemCashValue = 250000;
        Item4.Worth_text.text = "2$";
        Item4.ItemText.text = Item4.ItemCoinsValue + "Coins+" + Item4.ItemCashValue + "Cash";

        Item5.ItemCoinsValue = 400;
        Item5.ItemCashValue = 0;
        Item5.Worth_text.text = "3$";
        Item5.ItemText.text = Item5.ItemCoinsValue + "Coins+" + Item5.ItemCashValue + "Cash";

        Item6.ItemCoinsValue = 400;
        Item6.ItemCashValue = 400000;
        Item6.Worth_text.text = "5$";
        Item6.ItemText.text = Item6.ItemCoinsValue + "Coins+" + Item6.ItemCashValue + "Cash";

        Item7.ItemCoinsValue = 600;
        Item7.ItemCashValue = 600000;
        Item7.Worth_text.text = "8$";
        Item7.ItemText.text = Item7.ItemCoinsValue + "Coins+" + Item7.ItemCashValue + "Cash";

        Item8.ItemCoinsValue = 800;
        Item8.ItemCashValue = 800000;
        Item8.Worth_text.text = "10$";
        Item8.ItemText.text = Item8.ItemCoinsValue + "Coins+" + Item8.ItemCashValue + "Cash";

        Item9.ItemCoinsValue = 2000;
        Item9.ItemCashValue = 2000000;
        Item9.Worth_text.text = "15$";
        Item9.ItemText.text = Item9.ItemCoinsValue + "Coins+" + Item9.ItemCashValue + "Cash";

        Item10.ItemCoinsValue = 5000;
        Item10.ItemCashValue = 5000000;
        Item10.Worth_text.text = "20$";
        Item10.ItemText.text = Item10.ItemCoinsValue + "Coins+" + Item10.ItemCashValue + "Cash";
    }

    // in app buy coins mode on clicks
    public void Add_100_Coins()
    {
        // Only forwards the product id; no Coins or Money are credited in this class, so the
        // amount granted is not taken from Item1's values.
        Purchaser.instance.BuyProductID("100_coins_drone_strike_combat");
    }

    public void Add_10000_Cash()
    {
        Purchaser.instance.BuyProductID("1000_cash_drone_strike_combat");
    }

    public void Add_250_Coins()
    {
        Purchaser.instance.BuyProductID("250_coins_drone_strike_combat");
    }

    public void Add_250k_Cash()
    {
        Purchaser.instance.BuyProductID("250k_cash_drone_strike_combat");
    }

    public void Add_400_Coins()
    {
        Purchaser.instance.BuyProductID("400_coins_drone_strike_combat");
    }

    public void Add_400_400k_Coins_and_Money()
    {
        Purchaser.instance.BuyProductID("400_coins_400k_cash_drone");
    }

    public void Add_600_600k_Coins_and_Money()
    {
        Purchaser.instance.BuyProductID("600_coins_600k_cash_drone");
    }

    public void Add_800_800k_Coins_and_Money()
    {
        Purchaser.instance.BuyProductID("800_coins_800k_cash_drone");
    }

    public void Add_2000_2m_Coins_and_Money()
    {
        Purchaser.instance.BuyProductID("2000_coins_2m_cash_drone");
    }

    public void Add_5000_5m_Coins_and_Money()
    {
        Purchaser.instance.BuyProductID("5000_coins_5m_cash_drone");
    }

    public void RewardBtn()
    {
        // Passes the placement id "rewardedVideo"; no reward for watching is granted in this
        // class.
        UnityAdsController.instance.ShowRewardVideo("rewardedVideo");
    }


    public void Remove_Ads()
    {
        // Both costs must be met, read from PlayerPrefs: 150 Coins and 10000 Money, so 200 coins
        // with 9000 money fails.
        if (PlayerPrefs.GetInt("Coins") >= 150 && PlayerPrefs.GetInt("Money") >= 10000)
        {
            PlayerPrefs.SetInt("RemoveAds",1);
            // The deductions re-read the stored values, so 200 Coins and 12000 Money become 50 and
            // 2000.
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 150);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10000);
        }
        else
        {
            // When either balance is short nothing is deducted and the flag is stored as 0.
            PlayerPrefs.SetInt("RemoveAds",0);
        }
    }
}
