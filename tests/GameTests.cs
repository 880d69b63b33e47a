/*
 * Drives the game scene end to end through SceneTest's helpers. Each test builds the scene with
 * StartGame and feeds it simulated accelerometer readings, key presses and dialog or ad answers.
 * It advances the clock with Engine.Run, then checks UI text, PlayerPrefs keys and what the fake
 * services recorded in Engine.Log, Analytics.Events and GameServices. Some tests set PlayerPrefs
 * before StartGame so the scene reads them on its first frame. A mid-test Engine.Reset with the
 * same data path restarts the game to check what survives in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void StartShowsTheSavedStateAndTheTutorial()
	{
		// Passing false skips DisclaimerAgree, so the tutorial and the disclaimer are both still
		// visible after the first frame.
		GameScene game = StartGame(false);
		Assert.Equal(1, PlayerPrefs.GetInt("birdbought0"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.True(Logged("ad banner"));
		Assert.True(GameServices.SignedIn);
		Assert.Equal("0/100", game.m_textHit.text);
		Assert.Equal("BEST 1", game.m_bestScoreTag.text);
		Assert.Equal("1s - 2s", game.m_textRangeDesc.text);
		Assert.True(game.m_objectTutorial.activeSelf && game.m_objectDisclaimer.activeSelf);
		Assert.True(game.m_objectTutorialHand1.activeSelf && !game.m_objectTutorialHand2.activeSelf);
		// Within 1.1 seconds the tutorial swaps its first hand image for the second.
		Engine.Run(1.1f);
		Assert.True(!game.m_objectTutorialHand1.activeSelf && game.m_objectTutorialHand2.activeSelf);
	}

	[Fact]
	public void ThrowsCountOnlyAfterTheDisclaimer()
	{
		GameScene game = StartGame(false);
		// Throw spends 0.1s at 3g, airSeconds at 0g, 0.1s at 2g and one frame at 1g. Before
		// DisclaimerAgree even a throw inside the window leaves the result text empty.
		Throw(1.2f);
		Assert.Equal(string.Empty, game.m_textScoreResult.text);
		game.DisclaimerAgree();
		Assert.False(game.m_objectDisclaimer.activeSelf);
		Throw(1.2f);
		Assert.Equal("SUCCESS!", game.m_textScoreResult.text);
	}

	[Fact]
	public void AThrowInTheWindowSucceedsAndLeadsToTheNextLevel()
	{
		GameScene game = StartGame();
		Throw(1.2f);
		// The score text is the measured air time with decimals, so a 1.2s free fall shows as
		// 1.something seconds.
		Assert.Matches(@"^1\.\d+s$", game.m_textScore.text);
		Assert.Equal("SUCCESS!", game.m_textScoreResult.text);
		// After 5.2 seconds the level has advanced to 2, is saved under Level, and the classic
		// leaderboard holds 1.
		Engine.Run(5.2f);
		Assert.Equal("LEVEL 2", game.m_textLevelIndicator.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, GameServices.Scores["leaderboard_classic"]);
	}

	[Fact]
	public void AThrowOutsideTheWindowFailsAndIsReadyTwoSecondsLater()
	{
		GameScene game = StartGame();
		// 0.2s of free fall lies outside level 1's "1s - 2s" window.
		Throw(0.2f);
		Assert.Equal("FAIL!", game.m_textScoreResult.text);
		// FAIL stays on screen for at least 1.8s and is cleared by 2.1s, and a fail leaves Level
		// at 1.
		Engine.Run(1.8f);
		Assert.Equal("FAIL!", game.m_textScoreResult.text);
		Engine.Run(0.3f);
		Assert.Equal(string.Empty, game.m_textScoreResult.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
	}

	/// <summary>Level L's window is its design's target ± tolerance, plus a second for each round of the list.</summary>
	[Theory]
	[InlineData(8, "1.5s - 2.5s", 0.8f, false)]
	[InlineData(8, "1.5s - 2.5s", 1.5f, true)]
	[InlineData(11, "2s - 2.5s", 1.5f, false)]
	public void CheckScoreJudgesByTheLevelsWindowAndWrapsPastTheLastLevel(int level, string window, float air, bool success)
	{
		// Level is set before StartGame so the first frame loads it. The 1.5 row lands on the
		// lower edge of level 8's window and still counts as a success.
		PlayerPrefs.SetInt("Level", level);
		GameScene game = StartGame();
		Assert.Equal(window, game.m_textRangeDesc.text);
		Throw(air);
		Assert.Equal(success ? "SUCCESS!" : "FAIL!", game.m_textScoreResult.text);
	}

	[Fact]
	public void AFailAfterLevelThreeShowsAnInterstitialWhenOneIsDue()
	{
		PlayerPrefs.SetInt("Level", 4);
		StartGame();
		// One minute and a half at a steady 1g passes before the failing throw, so the level-4
		// fail logs a video ad.
		Accel(1f, 91f);
		Throw(0.2f);
		Assert.True(Logged("ad video"));
	}

	[Fact]
	public void ChangeModeShowsTheModeAndItsLevelAndWraps()
	{
		// Level1 holds the hard mode's level. ChangeMode shows that level and saves Mode as 1, and
		// three calls in all lead back to classic at level 1.
		PlayerPrefs.SetInt("Level1", 6);
		GameScene game = StartGame();
		game.ChangeMode();
		Assert.Equal("HARD MODE", game.m_textModes.text);
		Assert.Equal("LEVEL 6", game.m_textLevelIndicator.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		game.ChangeMode();
		game.ChangeMode();
		Assert.Equal("CLASSIC MODE", game.m_textModes.text);
		Assert.Equal("LEVEL 1", game.m_textLevelIndicator.text);
	}

	[Fact]
	public void ScoreAddsInModeZeroAndCountsDownToASuccessInModeOne()
	{
		GameScene game = StartGame();
		// In mode 0, Score adds, giving "3" after Score(2). In mode 1 with Level1 at 2, each
		// Score(1) counts down, and reaching 0 logs level_complete for mode1 level 2.
		game.Score(2);
		Assert.Equal("3", game.m_textScore.text);
		PlayerPrefs.SetInt("Level1", 2);
		game.ChangeMode();
		game.Score(1);
		Assert.Equal("1", game.m_textScore.text);
		game.Score(1);
		Assert.Equal("0", game.m_textScore.text);
		Assert.Contains("level_complete mode1 2 0", Analytics.Events);
	}

	[Fact]
	public void DieShowsAMissWordSavesAndPostsOnceARound()
	{
		GameScene game = StartGame();
		game.AddCoins(7);
		// Die runs twice, yet the coins are saved as Hit, the best tag and leaderboard stay at 1,
		// and only one level_fail event is logged.
		game.Die();
		game.Die();
		Assert.Contains(game.m_textMiss.text, MissWords);
		Assert.Equal(7, PlayerPrefs.GetInt("Hit"));
		Assert.Equal("BEST 1", game.m_bestScoreTag.text);
		Assert.Equal(1, GameServices.Scores["leaderboard_classic"]);
		Assert.Single(Analytics.Events, e => e.StartsWith("level_fail"));
	}

	[Fact]
	public void ASuccessRewardFliesCoinsToTheCounter()
	{
		PlayerPrefs.SetInt("Level", 5);
		GameScene game = StartGame();
		// With one success per reward, the success that follows the F key pays a reward. The
		// celebration sound is logged within 3.6s, and by 6.1s the counter has gone from 3 to 13
		// and every flying coin is hidden again.
		ZRewardsMgr.instance.m_successesPerReward = 1;
		game.AddCoins(3);
		Assert.Equal("3/100", game.m_textHit.text);
		Key(KeyCode.F);
		Engine.Run(3.6f);
		Assert.True(Logged("sound m_audioCelebrate"));
		Engine.Run(2.5f);
		Assert.Equal("13/100", game.m_textHit.text);
		Assert.All(RewardParticleForce.Instance.m_coinObj, c => Assert.False(c.activeSelf));
	}

	[Fact]
	public void ShopAndCoinPagesSlideInAndOut()
	{
		GameScene game = StartGame();
		game.ShowShop();
		Engine.Run(1.1f);
		Assert.True(game.m_objectShop.activeSelf && ShopScene.instance.m_objectShopPage.activeSelf);
		// The shown shop sits at y 13, and a second ShowIAP slides it back to -900. Escape then
		// closes an open shop without logging quit.
		Assert.Equal(13f, game.m_objectShop.transform.localPosition.y);
		game.ShowIAP();
		Engine.Run(1.1f);
		Assert.True(ShopScene.instance.m_objectIAPPage.activeSelf && !ShopScene.instance.m_objectShopPage.activeSelf);
		game.ShowIAP();
		Engine.Run(1.1f);
		Assert.Equal(-900f, game.m_objectShop.transform.localPosition.y);
		game.ShowShop();
		Engine.Run(1.1f);
		Key(KeyCode.Escape);
		Engine.Run(1.1f);
		Assert.False(game.m_objectShop.activeSelf);
		Assert.False(Logged("quit"));
	}

	[Fact]
	public void BirdsAreBoughtWithCoinsAtARisingPrice()
	{
		GameScene game = StartGame();
		game.ShowShop();
		// With no coins UseBird(1) buys nothing. With 350 it buys bird 1, leaving 250 and changing
		// the counter's right-hand number to 200.
		game.UseBird(1);
		Assert.Equal(0, PlayerPrefs.GetInt("birdbought1"));
		game.AddCoins(350);
		game.UseBird(1);
		Assert.Equal("250/200", game.m_textHit.text);
		Assert.Equal(1, PlayerPrefs.GetInt("birdbought1"));
		Assert.True(game.m_listShopBirds[1].objectImage.activeSelf);
		// BuyBird on a bird already owned spends nothing and closes the shop within 1.1s.
		// BuyBall(0) then brings the coins to 0, so ball 1 stays unbought.
		game.BuyBird(1);
		Engine.Run(1.1f);
		Assert.False(game.m_objectShop.activeSelf);
		Assert.Equal("250/200", game.m_textHit.text);
		game.BuyBall(0);
		Assert.Equal("0/200", game.m_textHit.text);
		game.BuyBall(1);
		Assert.Equal(0, PlayerPrefs.GetInt("ballbought1"));
	}

	[Fact]
	public void FifteenBirdsUnlockTheirAchievement()
	{
		GameScene game = StartGame();
		game.AddCoins(100000);
		// Birds 1 to 13 plus bird 0, which the first start marks bought, make fourteen; bird 14 is
		// the fifteenth and unlocks the achievement.
		for (int i = 1; i < 14; i++) game.BuyBird(i);
		Assert.Empty(GameServices.Achievements);
		game.BuyBird(14);
		Assert.Contains("ACHIEVEMENT_BIRDS_ID", GameServices.Achievements);
	}

	[Fact]
	public void PurchasesGoToTheStoreWhichAnswersUnpaid()
	{
		GameScene game = StartGame();
		// By default the store answers unpaid, so neither coins nor Removeads are granted and the
		// restore finds nothing owned.
		game.BuyCoins(1000);
		game.RemoveAds();
		game.RestoreAds();
		Assert.True(Logged("purchase coin_1000: unpaid") && Logged("purchase removeads: unpaid") && Logged("restore removeads: not owned"));
		Assert.Equal("0/100", game.m_textHit.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Removeads"));
	}

	[Fact]
	public void APaidPurchaseIsGrantedAndRemovedAdsStayOff()
	{
		GameScene game = StartGame();
		// Paid is made to accept every product. The 5000 coins are credited, RestoreAds sets
		// removeAds to 1, and after a restart no banner is logged.
		Billing.Paid = product => true;
		game.BuyCoins(5000);
		Assert.Equal("5000/100", game.m_textHit.text);
		game.RestoreAds();
		Assert.Equal(1, ZSingleton<ZAdsMgr>.Instance.removeAds);
		game.ShowAdPopup("Coins?", "Watch an ad");
		Assert.False(Engine.Answer(true));
		Engine.Reset(Application.persistentDataPath);
		StartGame();
		Assert.False(Logged("ad banner"));
	}

	[Fact]
	public void ARewardedVideoThatEndsContinuesTheLevel()
	{
		GameScene game = StartGame();
		// Answering yes plays a rewarded video, and a Finished result sets the level text to
		// Continue and logs skip_complete.
		game.ShowRewardedAdPopup("Continue?", "Watch an ad to continue!");
		Assert.True(Logged("dialog: Continue?: Watch an ad to continue! [Yes] [No]"));
		Engine.Answer(true);
		Assert.True(Logged("ad rewardedVideo"));
		Advertisement.End(ShowResult.Finished);
		Assert.Equal("Continue", game.m_textLevel.text);
		Assert.Contains("skip_complete", Analytics.Events);
	}

	[Theory]
	[InlineData(false, ShowResult.Finished)]
	[InlineData(true, ShowResult.Skipped)]
	[InlineData(true, ShowResult.Failed)]
	public void ANoOrAnUnfinishedVideoSetsTheLevelUpAgain(bool yes, ShowResult result)
	{
		GameScene game = StartGame();
		game.ShowRewardedAdPopup("Continue?", "Watch an ad to continue!");
		// A no, or a Skipped or Failed video, sets the level up again within 1.1s. The events are
		// cleared first so the level_start checked is the new one.
		Engine.Answer(yes);
		if (yes) Advertisement.End(result);
		Analytics.Events.Clear();
		Engine.Run(1.1f);
		Assert.Contains("level_start mode0 1 0", Analytics.Events);
		Assert.Equal("LEVEL", game.m_textLevel.text);
	}

	[Fact]
	public void TheAdPopupAndTheVideoButtonShowTheRewardedVideo()
	{
		GameScene game = StartGame();
		game.ShowAdPopup("Coins?", "Watch an ad");
		// The popup's yes logs exactly one rewarded video. ShowRewardedVideo followed by Finished
		// then continues the level.
		Engine.Answer(true);
		Assert.Single(Engine.Log, "ad rewardedVideo");
		game.ShowRewardedVideo();
		Advertisement.End(ShowResult.Finished);
		Assert.Equal("Continue", game.m_textLevel.text);
	}

	[Fact]
	public void LinksAndGameServiceScreensOpen()
	{
		GameScene game = StartGame();
		game.OpenLeaderboard();
		game.OpenAchievements();
		game.LikeUs();
		game.RateUs();
		game.MoreGames();
		game.FollowUs();
		Assert.True(Logged("show leaderboard leaderboard_classic") && Logged("show achievements"));
		// The last path segment of each opened URL matches the four link calls, in call order.
		Assert.Equal(new[] { "likeus", "rateus", "moregames", "followus" }, Engine.Log.Where(l => l.StartsWith("open url")).Select(l => l.Split('/').Last()));
	}

	[Fact]
	public void AScreenshotIsSharedWithItsText()
	{
		GameScene game = StartGame();
		game.ShareScreenshotWithText("my best");
		// A single 0.1s run is enough for the share activity to start. It carries the text, a file
		// URI to the screenshot in persistentDataPath, and the PNG type.
		Engine.Run(0.1f);
		string share = Engine.Log.Single(l => l.StartsWith("start activity"));
		Assert.Contains("EXTRA_TEXT=my best", share);
		Assert.Contains("file://" + Application.persistentDataPath + "/" + game.ScreenshotName, share);
		Assert.Contains("type=image/png", share);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SharePhotoAsksForStorageThenShares(bool allow)
	{
		GameScene game = StartGame();
		game.SharePhoto();
		Assert.True(Logged("dialog: allow WRITE_EXTERNAL_STORAGE?"));
		// Whichever way the storage prompt is answered, a share with #mygame starts and
		// share_button is logged.
		Engine.Answer(allow);
		Engine.Run(0.1f);
		Assert.Contains(Engine.Log, l => l.StartsWith("start activity") && l.Contains("EXTRA_TEXT=#mygame"));
		Assert.Contains("share_button", Analytics.Events);
	}

	[Fact]
	public void NothingPlaysWhilePausedAndResumeGoesOn()
	{
		GameScene game = StartGame();
		// While paused, the A key and a throw change neither coins nor result. After Resume, A
		// sets the coins to 10000 and F leads to level 2.
		Engine.Pause();
		Key(KeyCode.A);
		Throw(1.2f);
		Assert.Equal("0/100", game.m_textHit.text);
		Assert.Equal(string.Empty, game.m_textScoreResult.text);
		game.Resume();
		Key(KeyCode.A);
		Assert.Equal("10000/100", game.m_textHit.text);
		Key(KeyCode.F);
		Engine.Run(5.2f);
		Assert.Equal("LEVEL 2", game.m_textLevelIndicator.text);
		// Hit is written directly before Escape logs quit, and after the restart the counter reads
		// the saved value.
		PlayerPrefs.SetInt("Hit", 10010);
		Key(KeyCode.Escape);
		Assert.True(Logged("quit"));
		Engine.Reset(Application.persistentDataPath);
		Assert.Equal("10010/100", StartGame().m_textHit.text);
	}
}
