/// <summary>
/// Forwards sign-in, score reports, achievement unlocks and the leaderboard and achievement screens
/// to GameServices. It keeps no state, and it names each leaderboard by its identifier string.
/// </summary>
public class ZPlatformCenterMgr : ZSingleton<ZPlatformCenterMgr>
{
	public void Login()
	{
		GameServices.SignIn();
	}

	public void PostScore(int score, string leaderboard)
	{
		GameServices.ReportScore(leaderboard, score);
	}

	public void PostUnlockAchievement(string achievement)
	{
		GameServices.Unlock(achievement);
	}

	public void ShowLeaderboardUI(string leaderboard)
	{
		GameServices.Show("leaderboard " + leaderboard);
	}

	public void OpenAchievements()
	{
		GameServices.Show("achievements");
	}
}
