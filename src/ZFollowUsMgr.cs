/// <summary>
/// Shares a screenshot through GameScene with the hashtag from ZGameMgr.
/// </summary>
public class ZFollowUsMgr : ZSingleton<ZFollowUsMgr>
{
	public void Share()
	{
		GameScene.instance.ShareScreenshotWithText(ZGameMgr.instance.GAME_HASHTAG);
	}
}
