/*
 * Shows or hides the shop button and plays the coin reward effect with m_rewardCoins through
 * RewardParticleForce. The success count is kept only in memory.
 */
using UnityEngine;

public class ZRewardsMgr : MonoBehaviour
{
	public static ZRewardsMgr instance;

	public GameObject m_objectShopButton;

	public int m_rewardCoins = 10;

	public int m_successesPerReward = 3;

	private int m_currentSuccesses;

	private void Awake()
	{
		instance = this;
	}

	public void ShowShopButton(bool isShown)
	{
		m_objectShopButton.SetActive(isShown);
	}

	/// <summary>
	/// Counts the successes; every m_successesPerReward-th one is rewarded.
	/// </summary>
	public bool WillShowRewardSuccess()
	{
		m_currentSuccesses++;
		// With 3 per reward, calls 1 and 2 return false and call 3 returns true. A value of 0
		// makes the modulo throw.
		return m_currentSuccesses % m_successesPerReward == 0;
	}

	public void ShowRewardSuccess()
	{
		ShowReward();
	}

	public void ShowReward()
	{
		RewardParticleForce.Instance.ActivateRewardsEffect(m_rewardCoins);
	}
}
