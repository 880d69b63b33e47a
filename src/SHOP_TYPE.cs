/// <summary>
/// The shop's two pages: the bird shop and the page for buying coins.
/// </summary>
public enum SHOP_TYPE
{
	SHOP,
	IAP
}
