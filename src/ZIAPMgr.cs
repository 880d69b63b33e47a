/*
 * Buys coin packs and ad removal through Billing and grants them only when the callback reports
 * payment. Ad removal is saved at once and also pushed to ZAdsMgr, so it takes effect in the
 * running game.
 */
using UnityEngine;

public class ZIAPMgr : ZSingleton<ZIAPMgr>
{
	private const string REMOVE_ADS = "removeads";

	/// <summary>
	/// The item's coins are in its name: COIN_400 gives 400.
	/// </summary>
	public void PurchaseCoins(ZIAPItem item)
	{
		Billing.Purchase(item.ToString().ToLowerInvariant(), delegate(bool paid)
		{
			if (paid)
			{
				GameScene.instance.AddCoins(int.Parse(item.ToString().Substring(5)), true);
			}
		});
	}

	public void PurchaseRemoveAds()
	{
		Billing.Purchase(REMOVE_ADS, delegate(bool paid)
		{
			if (paid)
			{
				RemoveAds();
			}
		});
	}

	public void RestorePurchases()
	{
		// Restoring checks only the ad removal product; coin packs are not restored.
		if (Billing.Owns(REMOVE_ADS))
		{
			RemoveAds();
		}
	}

	private void RemoveAds()
	{
		PlayerPrefs.SetInt("Removeads", 1);
		PlayerPrefs.Save();
		ZSingleton<ZAdsMgr>.Instance.removeAds = 1;
	}
}
