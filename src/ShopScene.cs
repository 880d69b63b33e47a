/*
 * Drives the shop screen. ChangeMode shows the bird page or the coins page and then shows the
 * shop. SetupScene fills in the saved coin count and which birds are bought. Back slides the shop
 * down and hides it. Each method reaches the shop object and the bird list through
 * GameScene.instance, so that GameScene must exist before any of them runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScene : MonoBehaviour
{
	public static ShopScene instance;

	public GameObject m_objectShopPage;

	public GameObject m_objectIAPPage;

	public Text m_textCoins;

	private SHOP_TYPE m_shopType;

	private void Awake()
	{
		instance = this;
	}

	public SHOP_TYPE GetShopType()
	{
		return m_shopType;
	}

	/// <summary>
	/// Shows the shop on the page of that type.
	/// </summary>
	public void ChangeMode(SHOP_TYPE type)
	{
		m_shopType = type;
		m_objectShopPage.SetActive(type == SHOP_TYPE.SHOP);
		m_objectIAPPage.SetActive(type == SHOP_TYPE.IAP);
		GameScene.instance.m_objectShop.SetActive(true);
	}

	/// <summary>
	/// Shows the coins and which birds are bought, as saved.
	/// </summary>
	public void SetupScene(bool isUnlocked, bool isBird)
	{
		// The coin count is read from the "Hit" key.
		m_textCoins.text = string.Empty + PlayerPrefs.GetInt("Hit");
		for (int i = 0; i < GameScene.instance.m_listShopBirds.Count; i++)
		{
			GameScene.instance.m_listShopBirds[i].objectImage.SetActive(PlayerPrefs.GetInt("birdbought" + i) == 1);
		}
	}

	public void Back()
	{
		GameObject shop = GameScene.instance.m_objectShop;
		LeanTween.cancel(shop);
		LeanTween.moveLocalY(shop, -900f, 0.5f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic).setOnComplete(delegate
		{
			shop.SetActive(false);
		});
	}
}
