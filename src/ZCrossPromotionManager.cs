/// <summary>
/// Holds only a flag for whether the cross-promotion is on screen.
/// </summary>
public class ZCrossPromotionManager : ZSingleton<ZCrossPromotionManager>
{
	public bool isCrossPromoVisible;
}
