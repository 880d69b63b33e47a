/// <summary>
/// Sends named game events to Analytics, one method per event. The events cover level start, fail
/// and complete with the mode, the level and the attempts or score, coins earned and held, coins
/// spent in the shop, character completion and taps on menu buttons. Each method only forwards its
/// arguments under a fixed event name, so it keeps no state and needs no particular call order.
/// </summary>
public class ZAnalytics : ZSingleton<ZAnalytics>
{
	public void SendLevelStart(string mode, int level, int attempts)
	{
		Analytics.LogEvent("level_start", mode, level, attempts);
	}

	public void SendLevelFail(string mode, int level, int score)
	{
		Analytics.LogEvent("level_fail", mode, level, score);
	}

	public void SendLevelComplete(string mode, int level, int attempts)
	{
		Analytics.LogEvent("level_complete", mode, level, attempts);
	}

	public void SendEarnCoinsEvent(string source, int coins)
	{
		Analytics.LogEvent("earn_coins", source, coins);
	}

	public void SendCurrentCoins(int coins)
	{
		Analytics.LogEvent("current_coins", coins);
	}

	public void SendSpendShopItemEvent(string item, int price)
	{
		Analytics.LogEvent("spend_coins", item, price);
	}

	public void SendCharComplete(string item, int count)
	{
		Analytics.LogEvent("char_complete", item, count);
	}

	public void SendSkipComplete()
	{
		Analytics.LogEvent("skip_complete");
	}

	public void SendShopButton()
	{
		Analytics.LogEvent("shop_button");
	}

	public void SendShareButton()
	{
		Analytics.LogEvent("share_button");
	}

	public void SendRateUsButton()
	{
		Analytics.LogEvent("rateus_button");
	}

	public void SendRestoreIAPButton()
	{
		Analytics.LogEvent("restore_iap_button");
	}

	public void SendMoreGamesButton()
	{
		Analytics.LogEvent("moregames_button");
	}

	public void SendModesButton()
	{
		Analytics.LogEvent("modes_button");
	}

	public void SendNoAdsButton()
	{
		Analytics.LogEvent("noads_button");
	}
}
