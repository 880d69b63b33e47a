/*
 * Shows banner and video ads through the ads plugin unless ads are removed. Awake reads that
 * setting from the saved "Removeads" value, and ZIAPMgr can raise it later.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ZAdsMgr : ZSingleton<ZAdsMgr>
{
	public int removeAds;

	private bool m_isInterstitialLoaded;

	private void Awake()
	{
		removeAds = PlayerPrefs.GetInt("Removeads");
	}

	public void ShowBanner(BANNER_TYPE type)
	{
		if (removeAds <= 0 && Advertisement.IsReady("banner"))
		{
			Advertisement.Show("banner");
		}
	}

	public void RequestInterstitial()
	{
		m_isInterstitialLoaded = Advertisement.IsReady("video");
	}

	public bool IsInterstitialAvailable()
	{
		return removeAds <= 0 && m_isInterstitialLoaded;
	}

	public void ShowInsterstitial()
	{
		if (IsInterstitialAvailable())
		{
			Advertisement.Show("video");
			// A video is shown only if the last check found one ready, so the check is made again
			// right after showing.
			RequestInterstitial();
		}
	}
}
