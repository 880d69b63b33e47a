/*
 * Detects a toss of the device from its accelerometer, times the airtime, and checks it against a
 * time window that depends on the level; around that it runs the coin shop, ads, sharing and mode
 * switching. Update drives a throw state machine (waiting, rising, apex, falling, cooldown). On
 * landing, CheckScore compares the rounded airtime with the window built from m_listLevelDesign. A
 * hit runs Success and then a chain of delayed calls that raises the level and calls SetupLevel; a
 * miss starts a short cooldown. Coins, owned birds, mode, attempts and each mode's level live in
 * PlayerPrefs, and SetupLevel reloads the level from the current mode's leaderboard save key, so
 * that key must be written before SetupLevel runs. Three state fields each gate different input:
 * m_eState gates Success, m_eeState the emoji buttons, and m_ekState Die and Score; SetupLevel
 * resets all three.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameScene : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake so other scripts can reach the running scene; Start itself reads
	/// m_listModes through it.
	/// </summary>
	public static GameScene instance;

	/// <summary>
	/// Target local X for m_listLeftObjects when ShowHomeUI slides them back in; starts at -999.
	/// </summary>
	private float m_currentLeftGroupPosition = -999;

	private float m_currentRightGroupPosition = -999;

	/// <summary>
	/// While true, Update returns right after the keyboard checks, so no throw is timed and the ad
	/// cooldowns do not run down; DisclaimerAgree clears it.
	/// </summary>
	private bool m_isDisclaimer = true;

	/// <summary>
	/// Appended after the "balance/next price" text each time the coin labels are rebuilt.
	/// </summary>
	private string m_stringSuffix = string.Empty;

	public List<ShopBird> m_listShopBirds;

	public GameObject m_objectWatchVideo;

	/// <summary>
	/// Round state for emoji input: OnButtonDown ignores presses in RESULT and applies the
	/// wrong-press penalty only in INGAME.
	/// </summary>
	public EGAME_STATE m_eeState;

	/// <summary>
	/// Guards Die and Score: once it is RESULT both do nothing until SetupLevel sets IDLE.
	/// </summary>
	public KGAME_STATE m_ekState;

	public GameObject m_objectParticle;

	public GameObject m_objectParticleBlood;

	public GameObject m_objectParticlePerfect;

	public GameObject m_prefabEnemy;

	public GameObject m_objectTarget;

	public GameObject m_objectMiss;

	public GameObject m_objectSuccess;

	public GameObject m_objectTutorial;

	public GameObject m_objectTutorialTitle;

	public GameObject m_objectTopBar;

	public GameObject m_objectHitParticle;

	public GameObject m_objectHitBow;

	public GameObject m_objectEarned;

	public GameObject m_objectTextTutorial;

	public GameObject m_objectNoInternet;

	public GameObject m_objectReadyUnlock;

	public GameObject m_objectShopScreen;

	public GameObject m_objectHeadshot;

	public GameObject m_objectBottle;

	public GameObject m_objectTutorialHand1;

	public GameObject m_objectTutorialHand2;

	public GameObject m_objectPerfectSuccess;

	public GameObject m_objectCurrency;

	public List<GameObject> m_listButtons;

	public Image m_imageTopBar;

	public Image m_imageBackground;

	public AudioClip m_audioShoot;

	public AudioClip m_audioDie;

	public AudioClip m_audioMiss;

	public AudioClip m_audioMiss1;

	public AudioClip m_audioMiss2;

	public AudioClip m_audioMiss3;

	public AudioClip m_audioMiss4;

	public AudioClip m_audioMiss5;

	public AudioClip m_audioSuccess;

	public AudioClip m_audioBow;

	public AudioClip m_audioButton;

	public AudioClip m_audioHeadshot;

	public AudioClip m_audioCatch;

	public AudioClip m_audioBuy;

	public AudioClip m_audioScore;

	public AudioClip m_audioCoin;

	public AudioClip m_audioTimer;

	public AudioClip m_audioKick;

	public AudioClip m_audioThrow;

	public Color m_colorTextCorrect;

	public Color m_colorTextMiss;

	public Color m_colorTextSuccess;

	public Text m_textScore;

	public Text m_textLevel;

	public Text m_textHit;

	public Text m_textHit2;

	public Text m_textMiss;

	public Text m_textMessage;

	public Text m_textModes;

	public Text m_textModes2;

	public Text m_textTries2;

	public Text m_bestScoreTag;

	public Text m_textScoreResult;

	/// <summary>
	/// Bird prices in buying order: GetCurrentShopPrice returns the entry at
	/// m_currentPurchaseCount, so each bird bought moves the price to the next entry.
	/// </summary>
	public List<int> m_listPrices;

	public List<string> m_listModes;

	public GameObject m_objectTutorialArrow;

	/// <summary>
	/// Guards Success: it acts only while this is not RESULTS, and SetupLevel sets it back to IDLE
	/// as its last step.
	/// </summary>
	public GAME_STATE m_eState;

	public List<GameObject> m_listGrids;

	public List<GameObject> m_listEnemies;

	public List<GameObject> m_listLeftObjects;

	public List<GameObject> m_listRightObjects;

	/// <summary>
	/// Per-level window: x is the centre and y the half-width in seconds; level n uses entry n %
	/// Count, shifted later by n / Count seconds (see CheckScore).
	/// </summary>
	public List<Vector3> m_listLevelDesign;

	public Text m_textLevelIndicator;

	public Text m_textRangeDesc;

	public GameObject m_objectCoin;

	private int m_isWatchVideo;

	private Vector3 m_startPosition;

	private Vector2 m_positionTouch;

	private int m_currentHighscore;

	private int m_currentLevel;

	/// <summary>
	/// Starts equal to the level (SetupLevel, ResetScore); mode 0 counts up from it and mode 1
	/// counts down towards 0.
	/// </summary>
	private int m_currentScore;

	private int m_currentAds;

	/// <summary>
	/// Coin balance, saved under the "Hit" key and shown as balance/next price.
	/// </summary>
	private int m_currentHits;

	private int m_currentMode;

	private int m_currentBird;

	/// <summary>
	/// Number of birds bought so far; indexes m_listPrices, saved under "currentPurchaseCount".
	/// </summary>
	private int m_currentPurchaseCount;

	private int m_currentAttempts;

	/// <summary>
	/// Value m_currentDownTime is reset to in SetupLevel.
	/// </summary>
	private float DEFAULT_DOWN_TIME = 45;

	private int m_currentWrongSpriteValue;

	private int m_currentRightSpriteValue;

	private int m_currentMaxGridSize;

	private float m_previousPosition;

	private int rewardedSource;

	/// <summary>
	/// Set to 60 in Start and 120 by ShowContinueRoutine; counts down by scaled time in Update.
	/// </summary>
	private float m_currentIncentifiedAdsTime;

	private float m_currentDirectionTime;

	/// <summary>
	/// Seconds until an interstitial may follow a failed throw; counts down by scaled time in
	/// Update, starts at 90 and is reset to 60 by CheckScore or 90 by ShowGameReward.
	/// </summary>
	private float m_currentAdsTime;

	/// <summary>
	/// Airtime in real seconds: Update adds unscaled delta time, so the 1.1 time scale set in Awake
	/// does not stretch it.
	/// </summary>
	private float m_currentThrowTime;

	private bool m_isSuccess;

	private bool m_countdown;

	private int m_randomizedSmiley;

	public GameObject m_objectDisclaimer;

	public GameObject m_objectFloorObject;

	private float m_currentRotation;

	private int m_currentFlipNumber;

	private int numberofflips;

	private bool isCheckFlip;

	private float m_currentNotMovingChecker;

	/// <summary>
	/// Throw state: 0 waiting, 1 rising, 2 at apex, 3 falling, 4 cooldown after a fail, 99 after a
	/// success. State 99 has no case in Update, so the machine stays parked until SetupLevel sets
	/// 0.
	/// </summary>
	private int m_isThrowingState;

	/// <summary>
	/// Airtime at the moment the rise ended; only logged when the throw lands.
	/// </summary>
	private float m_currentApexTime;

	private float m_currentInitialTime;

	private float m_currentInBetweenModes;

	/// <summary>
	/// Time spent in cooldown state 4, reset by CheckScore on a fail.
	/// </summary>
	private float m_currentDelayTime;

	public GameObject m_objectCamera;

	private bool isChangeModeFromButton;

	private string m_screenshotText;

	public string ScreenshotName = "archereagle_screenshot.png";

	private string m_screenshotPath;

	public GameObject m_objectShop;

	public List<GameObject> m_listBirds;

	public BoxCollider2D m_bottleCollider;

	private GameObject m_objectCurrentGrid;

	private Sprite m_currentWrong;

	private Sprite m_currentRight;

	/// <summary>
	/// Button value that OnButtonDown accepts as the correct emoji.
	/// </summary>
	private int m_currentCorrectButton;

	public List<Vector2> m_listEmojiCombinations;

	/// <summary>
	/// Reset to DEFAULT_DOWN_TIME by SetupLevel; a wrong emoji press during a round takes 5 off it.
	/// </summary>
	private float m_currentDownTime;

	private int m_currentCoinLevel;

	public GameObject m_objectEndlessTable;

	public GameObject m_objectEndlessReverseTable;

	public GameObject m_objectFreeRangeTable;

	/// <summary>
	/// Runs before Start and seeds defaults for the PlayerPrefs keys the rest of the class reads,
	/// leaving any existing value untouched.
	/// </summary>
	private void Awake()
	{
		instance = this;
		// Caps rendering at 60 frames per second; Update's per-frame work, including the
		// accelerometer checks, follows that rate.
		Application.targetFrameRate = 60;
		if (!PlayerPrefs.HasKey("Hit"))
		{
			PlayerPrefs.SetInt("Hit", 0);
		}
		if (!PlayerPrefs.HasKey("Mode"))
		{
			PlayerPrefs.SetInt("Mode", 0);
		}
		if (!PlayerPrefs.HasKey("Removeads"))
		{
			PlayerPrefs.SetInt("Removeads", 0);
		}
		if (!PlayerPrefs.HasKey("currentBird"))
		{
			PlayerPrefs.SetInt("currentBird", 0);
		}
		if (!PlayerPrefs.HasKey("currentPurchaseCount"))
		{
			PlayerPrefs.SetInt("currentPurchaseCount", 0);
		}
		if (!PlayerPrefs.HasKey("attempts"))
		{
			PlayerPrefs.SetInt("attempts", 0);
		}
		if (!PlayerPrefs.HasKey("achievement_onetries"))
		{
			PlayerPrefs.SetInt("achievement_onetries", 0);
		}
		// Bird slots 0 to 31: slot 0 is owned from the first launch and the rest start unowned;
		// keys that already exist are skipped, so purchases survive restarts.
		for (int i = 0; i < 32; i++)
		{
			if (i == 0)
			{
				if (!PlayerPrefs.HasKey("birdbought" + i))
				{
					PlayerPrefs.SetInt("birdbought" + i, 1);
				}
			}
			else if (!PlayerPrefs.HasKey("birdbought" + i))
			{
				PlayerPrefs.SetInt("birdbought" + i, 0);
			}
		}
		LoadBirdsBought();
		// Writes the seeded defaults to storage at once instead of waiting for a later save.
		PlayerPrefs.Save();
		// Enabled here in Awake, before Start calls into these managers (ShowBanner, Login,
		// RequestInterstitial).
		ZSingleton<ZAudioMgr>.Instance.enabled = true;
		ZSingleton<ZAdsMgr>.Instance.enabled = true;
		ZSingleton<ZIAPMgr>.Instance.enabled = true;
		ZSingleton<ZPlatformCenterMgr>.Instance.enabled = true;
		ZSingleton<ZNotificationMgr>.Instance.enabled = true;
		m_isDisclaimer = true;
		// Game time runs at 1.1 times real time: throw timing uses unscaled time, while the
		// cooldown and the ad timers use scaled time.
		Time.timeScale = 1.1f;
	}

	/// <summary>
	/// Hides the disclaimer and clears m_isDisclaimer, so Update starts reading the accelerometer
	/// from the next frame.
	/// </summary>
	public void DisclaimerAgree()
	{
		m_objectDisclaimer.SetActive(false);
		m_isDisclaimer = false;
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	private bool m_animateIn = true;

	private void Start()
	{
		if (!PlayerPrefs.HasKey("Level"))
		{
			PlayerPrefs.SetInt("Level", 1);
		}
		// The bottom banner is requested only while the remove-ads flag is 0 or less.
		if (PlayerPrefs.GetInt("Removeads") <= 0)
		{
			ZSingleton<ZAdsMgr>.Instance.ShowBanner(BANNER_TYPE.BOTTOM_BANNER);
		}
		// Each entry in m_listModes gets an "Attempts<i>" counter, created at 0 only if missing.
		for (int i = 0; i < instance.m_listModes.Count; i++)
		{
			if (PlayerPrefs.HasKey("Attempts" + i))
			{
				continue;
			}
			PlayerPrefs.SetInt("Attempts" + i, 0);
		}
		ZSingleton<ZPlatformCenterMgr>.Instance.Login();
		m_currentPurchaseCount = PlayerPrefs.GetInt("currentPurchaseCount");
		m_currentHits = PlayerPrefs.GetInt("Hit");
		UpdateCoinBar(m_currentHits);
		m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
		m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
		m_currentBird = PlayerPrefs.GetInt("currentBird");
		// The saved mode indexes ZGameMgr's leaderboard list here and in SetupLevel, so it must be
		// less than that list's Count.
		m_currentMode = PlayerPrefs.GetInt("Mode");
		m_currentAttempts = PlayerPrefs.GetInt("attempts");
		m_currentIncentifiedAdsTime = 60f;
		m_currentDirectionTime = 0.1f;
		m_textModes.text = "TRIES 0";
		m_textModes2.text = "TRIES 0";
		m_currentCoinLevel = 0;
		m_bestScoreTag.text = "BEST " + PlayerPrefs.GetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName);
		m_objectWatchVideo.SetActive(false);
		LoadData();
		// SetupLevel loads this mode's saved level and resets the throw state. It runs before the
		// lines below, so m_eState ends as START and not the IDLE that SetupLevel leaves.
		SetupLevel();
		m_currentAds = 2;
		m_isWatchVideo = 0;
		ZSingleton<ZAdsMgr>.Instance.RequestInterstitial();
		m_objectPerfectSuccess.SetActive(false);
		// No interstitial can follow a failed throw during the first 90 scaled seconds.
		m_currentAdsTime = 90f;
		m_eState = GAME_STATE.START;
		m_ekState = KGAME_STATE.START;
		AnimateHand1();
	}

	/// <summary>
	/// AnimateHand1 and AnimateHand2 schedule each other one second apart, so the two hand images
	/// keep alternating with nothing in this class stopping them.
	/// </summary>
	private void AnimateHand1()
	{
		m_objectTutorialHand1.SetActive(true);
		m_objectTutorialHand2.SetActive(false);
		LeanTween.delayedCall(1f, AnimateHand2);
	}

	private void AnimateHand2()
	{
		m_objectTutorialHand1.SetActive(false);
		m_objectTutorialHand2.SetActive(true);
		LeanTween.delayedCall(1f, AnimateHand1);
	}

	/// <summary>
	/// Adds one attempt overall and, for modes 0, 3, 4 and 7, one for the mode. A bonus coin comes
	/// on every 50th attempt (50, 100, 150 and so on). From 100 attempts on, the attempts
	/// achievement is posted again on each call.
	/// </summary>
	private void IncreaseAttempts()
	{
		m_currentAttempts++;
		PlayerPrefs.SetInt("attempts", m_currentAttempts);
		if (m_currentAttempts > 10 && m_currentAttempts % 50 == 0)
		{
			AddCoins(1);
		}
		if (m_currentAttempts >= 100)
		{
			ZSingleton<ZPlatformCenterMgr>.Instance.PostUnlockAchievement("ACHIEVEMENT_ATTEMPTS_ID");
		}
		// Only these four modes show a tries count; the others blank the label.
		if (m_currentMode == 0 || m_currentMode == 3 || m_currentMode == 4 || m_currentMode == 7)
		{
			int modeAttempts = PlayerPrefs.GetInt("Attempts" + m_currentMode);
			PlayerPrefs.SetInt("Attempts" + m_currentMode, modeAttempts + 1);
			if (m_currentAttempts == 0)
			{
				m_textTries2.text = "TRIES 0";
			}
			else
			{
				m_textTries2.text = "TRIES " + (modeAttempts + 1);
			}
		}
		else
		{
			m_textTries2.text = string.Empty;
		}
	}

	/// <summary>
	/// Verdict for a landed throw, called from Update's falling state with the airtime already
	/// rounded to hundredths.
	/// </summary>
	private void CheckScore()
	{
		// Level n uses entry e = m_listLevelDesign[n % Count] and offset k = n / Count (integer
		// division), and the throw succeeds when e.x + k - e.y <= time <= e.x + k + e.y, with both
		// bounds included. Example: with 10 entries, level 13 and entry 3 = (2, 0.3), k is 1 and
		// the window is 2.7 s to 3.3 s, so 2.95 s succeeds and 3.31 s fails.
		if (m_currentThrowTime >= m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].x + Mathf.FloorToInt(m_currentLevel / m_listLevelDesign.Count) - m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].y && m_currentThrowTime <= m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].x + Mathf.FloorToInt(m_currentLevel / m_listLevelDesign.Count) + m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].y)
		{
			Success();
			m_textScoreResult.text = "SUCCESS!";
			// Clear before Play restarts the burst from the start even if the last one is still
			// playing.
			m_objectPerfectSuccess.GetComponent<ParticleSystem>().Clear();
			m_objectPerfectSuccess.SetActive(true);
			m_objectPerfectSuccess.GetComponent<ParticleSystem>().Play();
			// Parks the machine in 99 so no new throw is read until SetupLevel runs after the
			// success sequence.
			m_isThrowingState = 99;
		}
		else
		{
			m_textScoreResult.text = "FAIL!";
			// Starts the cooldown in state 4; m_currentDelayTime is zeroed so it counts from this
			// frame.
			m_isThrowingState = 4;
			m_currentDelayTime = 0f;
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioDie);
			// An interstitial needs all three: level above 3, the cooldown run out, and an ad
			// loaded. Showing one restarts the cooldown at 60 s.
			if (m_currentLevel > 3 && m_currentAdsTime <= 0f && ZSingleton<ZAdsMgr>.Instance.IsInterstitialAvailable())
			{
				ZSingleton<ZAdsMgr>.Instance.ShowInsterstitial();
				m_currentAds = 0;
				m_currentAdsTime = 60f;
			}
		}
	}

	/// <summary>
	/// Reads keys and, after the disclaimer, times the throw from the accelerometer each frame,
	/// then runs the ad timers down.
	/// </summary>
	private void Update()
	{
		// While paused nothing runs, including the ad timers.
		if (ZGameMgr.instance.isPause)
		{
			return;
		}
		// Key A adds 10000 coins and key F calls Success directly; both are read before the
		// disclaimer check.
		if (Input.GetKeyDown(KeyCode.A))
		{
			AddCoins(10000);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// With the cross-promotion showing, Escape ends the whole frame early, so throw timing
			// and the timers are skipped for that frame.
			if (ZSingleton<ZCrossPromotionManager>.Instance.isCrossPromoVisible)
			{
				return;
			}
			// Escape closes the shop when it is open; otherwise it quits the app.
			if (m_objectShop.activeSelf)
			{
				ShopScene.instance.Back();
				ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
			}
			else
			{
				Application.Quit();
			}
		}
		if (Input.GetKeyDown(KeyCode.F))
		{
			Success();
		}
		if (m_isDisclaimer)
		{
			return;
		}
		m_currentThrowTime += Time.unscaledDeltaTime;
		// Airtime keeps growing while the cross-promotion is showing, but no state changes until
		// it is hidden.
		if (!ZSingleton<ZCrossPromotionManager>.Instance.isCrossPromoVisible)
		{
			switch (m_isThrowingState)
			{
			case 0:
				// Input.acceleration is measured in g, about 1 at rest; a reading over 2.5 g
				// counts as the launch. The timers restart here, so airtime is measured from the
				// launch frame.
				if (Input.acceleration.magnitude > 2.5f)
				{
					m_isThrowingState = 1;
					Debug.Log("1 Throw Up, Magnitude : " + Input.acceleration.magnitude);
					m_currentThrowTime = 0f;
					m_currentApexTime = 0f;
					m_currentInitialTime = 0f;
					m_objectTutorial.SetActive(false);
					m_currentNotMovingChecker = 0f;
				}
				else
				{
					// While waiting, the timer is held at 0 every frame, so idle time never counts
					// towards a throw.
					m_currentThrowTime = 0f;
					m_textScore.text = m_currentThrowTime + "s";
					m_objectTutorial.SetActive(true);
					m_textScoreResult.text = string.Empty;
					m_currentNotMovingChecker = 0f;
				}
				break;
			case 1:
				// A reading of 1 g or less after the launch is taken as the end of the rise, and
				// the airtime so far is kept as the apex time.
				if (Input.acceleration.magnitude <= 1.0)
				{
					m_isThrowingState = 2;
					Debug.Log("2 Apex  : " + m_currentThrowTime);
					m_currentApexTime = m_currentThrowTime;
					m_currentInBetweenModes = 0f;
				}
				// Only the label is rounded to two decimals here; the stored airtime keeps its
				// full value.
				m_textScore.text = string.Empty + (float)Math.Round(m_currentThrowTime, 2) + "s";
				break;
			case 2:
				// A reading above 1.5 g after the apex counts as the start of the fall.
				if (Input.acceleration.magnitude > 1.5)
				{
					m_isThrowingState = 3;
					Debug.Log("3 Falling");
					m_currentInBetweenModes = 0f;
				}
				m_textScore.text = string.Empty + (float)Math.Round(m_currentThrowTime, 2) + "s";
				break;
			case 3:
				// Back to 1 g or less counts as the catch. The state is set to 0 first because
				// CheckScore then overwrites it with 4 or 99. The airtime is rounded to hundredths
				// before the check, so the window test uses the value the player sees.
				if (Input.acceleration.magnitude <= 1.0)
				{
					Debug.Log("Start : " + m_currentApexTime);
					Debug.Log("End : " + (m_currentThrowTime - m_currentApexTime));
					m_isThrowingState = 0;
					m_currentThrowTime = (float)Math.Round(m_currentThrowTime, 2);
					m_textScore.text = m_currentThrowTime + "s";
					Debug.Log("3 End Throw Time : " + m_currentThrowTime);
					CheckScore();
					m_currentInBetweenModes = 0f;
				}
				else
				{
					m_currentThrowTime = (float)Math.Round(m_currentThrowTime, 2);
					m_textScore.text = m_currentThrowTime + "s";
				}
				break;
			case 4:
				// m_currentDelayTime grows by scaled time, so the 2 s cooldown lasts about 1.82
				// real seconds at time scale 1.1.
				if (m_currentDelayTime >= 2f)
				{
					m_isThrowingState = 0;
					m_currentThrowTime = 0f;
					m_textScore.text = m_currentThrowTime + "s";
				}
				else
				{
					m_currentDelayTime += Time.deltaTime;
				}
				m_currentNotMovingChecker = 0f;
				break;
			}
		}
		// The ad cooldowns run down in scaled time on every frame that gets this far, whether or
		// not the throw machine ran.
		m_currentAdsTime -= Time.deltaTime;
		m_currentIncentifiedAdsTime -= Time.deltaTime;
	}

	private void LoadData()
	{
	}

	/// <summary>
	/// Moves the shared hit particle to the given world position, restarts it and plays the catch
	/// sound.
	/// </summary>
	public void Hit(Vector3 position)
	{
		m_objectHitParticle.GetComponent<ParticleSystem>().Clear();
		m_objectHitParticle.transform.position = position;
		m_objectHitParticle.SetActive(true);
		m_objectHitParticle.GetComponent<ParticleSystem>().Play();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCatch);
	}

	/// <summary>
	/// Same as Hit, but uses the perfect particle and the headshot sound.
	/// </summary>
	public void HitHeadshot(Vector3 position)
	{
		m_objectParticlePerfect.GetComponent<ParticleSystem>().Clear();
		m_objectParticlePerfect.transform.position = position;
		m_objectParticlePerfect.SetActive(true);
		m_objectParticlePerfect.GetComponent<ParticleSystem>().Play();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioHeadshot);
	}

	private void HitHeadshotRoutine()
	{
	}

	/// <summary>
	/// Ends a round once: after the first call m_ekState is RESULT, and later calls do nothing
	/// until SetupLevel sets it back to IDLE.
	/// </summary>
	public void Die()
	{
		if (m_ekState != KGAME_STATE.RESULT)
		{
			m_objectWatchVideo.SetActive(false);
			StopCoroutine("whileTest");
			ZSingleton<ZAnalytics>.Instance.SendLevelFail("mode" + m_currentMode, m_currentLevel, m_currentScore);
			// Range(0, 9) returns 0 to 8; 7 and 8 both reach the default, so "Here!" comes up
			// twice as often as each other text.
			switch (UnityEngine.Random.Range(0, 9))
			{
			case 0:
				m_textMiss.text = "Woo!";
				break;
			case 1:
				m_textMiss.text = "Yo!";
				break;
			case 2:
				m_textMiss.text = "Hey!";
				break;
			case 3:
				m_textMiss.text = "Zup!";
				break;
			case 4:
				m_textMiss.text = "Ye!";
				break;
			case 5:
				m_textMiss.text = "Miss!";
				break;
			case 6:
				m_textMiss.text = "Here";
				break;
			default:
				m_textMiss.text = "Here!";
				break;
			}
			m_currentCoinLevel = 0;
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioDie);
			m_ekState = KGAME_STATE.RESULT;
			m_eeState = EGAME_STATE.RESULT;
			PlayerPrefs.SetInt("Hit", m_currentHits);
			m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			m_bestScoreTag.gameObject.SetActive(true);
			m_bestScoreTag.text = "BEST " + PlayerPrefs.GetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName);
			m_currentAds++;
			// Posts the stored best for this mode, not m_currentScore.
			ZSingleton<ZPlatformCenterMgr>.Instance.PostScore(PlayerPrefs.GetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName), ZGameMgr.instance.m_listLeaderboard[m_currentMode].leaderboardAndroid);
		}
	}

	/// <summary>
	/// Offers a rewarded video through the native dialog and sets m_currentIncentifiedAdsTime to
	/// 120.
	/// </summary>
	private void ShowContinueRoutine()
	{
		ShowRewardedAdPopup("Continue?", "Watch an ad to continue!");
		m_currentIncentifiedAdsTime = 120f;
	}

	/// <summary>
	/// Pulses the ready-to-unlock badge and calls SetupLevel 1.505 s later.
	/// </summary>
	private void ShowShopAvailable()
	{
		m_objectReadyUnlock.SetActive(true);
		LeanTween.scale(m_objectReadyUnlock, m_objectReadyUnlock.transform.localScale + new Vector3(0.2f, 0.2f, 0.2f), 0.2f).setLoopCount(2).setLoopPingPong()
			.setEase(LeanTweenType.easeInOutCubic);
		LeanTween.delayedCall(1.505f, SetupLevel);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// Shows the reward and schedules SetupLevel 2 s later.
	/// </summary>
	private void ShowReward()
	{
		LeanTween.delayedCall(2f, SetupLevel);
		ZRewardsMgr.instance.ShowReward();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public int GetMode()
	{
		return m_currentMode;
	}

	/// <summary>
	/// Ignored once the round is in RESULT. Mode 0 adds to the score. Mode 1 subtracts and calls
	/// Success once the score reaches 0 or less: level 3 starts the score at 3, so the third point
	/// succeeds. Other modes only refresh the label.
	/// </summary>
	public void Score(int score)
	{
		if (m_ekState != KGAME_STATE.RESULT)
		{
			if (m_currentMode == 0)
			{
				m_currentScore += score;
			}
			if (m_currentMode == 1)
			{
				m_currentScore -= score;
				if (m_currentScore <= 0)
				{
					Success();
				}
			}
			m_textScore.text = string.Empty + m_currentScore;
			// Any scored point resets this mode's tries counter to 0.
			PlayerPrefs.SetInt("Attempts" + m_currentMode, 0);
			m_objectWatchVideo.SetActive(false);
			// Cancelling the last pulse and resetting the scale to 0.8 first keeps quick points
			// from stacking growth; each pulse goes from 0.8 to 1.0 and back.
			LeanTween.cancel(m_textScore.gameObject);
			m_textScore.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			LeanTween.scale(m_textScore.gameObject, m_textScore.gameObject.transform.localScale + new Vector3(0.2f, 0.2f, 0.2f), 0.05f).setLoopCount(2).setLoopPingPong()
				.setEase(LeanTweenType.easeInOutCubic);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioScore);
		}
	}

	/// <summary>
	/// Guarded by m_eState, so only the first success in a round counts. The level is not raised
	/// here: SuccessRoutine2 runs 3.5 s later and SuccessRoutine3 1.5 s after that.
	/// </summary>
	private void Success()
	{
		if (m_eState != GAME_STATE.RESULTS)
		{
			ZSingleton<ZAnalytics>.Instance.SendEarnCoinsEvent("mode" + m_currentMode, m_currentLevel);
			ZSingleton<ZAnalytics>.Instance.SendLevelComplete("mode" + m_currentMode, m_currentLevel, m_currentAttempts);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioDie);
			m_objectParticle.SetActive(true);
			StopCoroutine("whileTest");
			LeanTween.delayedCall(3.5f, SuccessRoutine2);
			m_eState = GAME_STATE.RESULTS;
			m_currentAttempts++;
			PlayerPrefs.SetInt("attempts", m_currentAttempts);
			PlayerPrefs.SetInt("Hit", m_currentHits);
			m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSuccess);
			ZSingleton<ZAnalytics>.Instance.SendCurrentCoins(m_currentHits);
			ZSingleton<ZPlatformCenterMgr>.Instance.PostScore(PlayerPrefs.GetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName), ZGameMgr.instance.m_listLeaderboard[m_currentMode].leaderboardAndroid);
			// In mode 1, every bird is given a velocity of 10 units per second to the left.
			if (m_currentMode == 1)
			{
				foreach (GameObject bird in m_listBirds)
				{
					bird.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
				}
			}
			// Mode 3's success flag stays set until SetupLevel clears it.
			if (m_currentMode == 3)
			{
				m_isSuccess = true;
			}
			m_currentAds++;
		}
	}

	/// <summary>
	/// Asks only when ads are not removed and the "rewardedVideo" placement is ready. YES shows the
	/// video with no result callback, so its outcome never reaches AdCallbackhanler.
	/// </summary>
	public void ShowAdPopup(string title, string message)
	{
		if (ZSingleton<ZAdsMgr>.Instance.removeAds <= 0 && Advertisement.IsReady("rewardedVideo"))
		{
			MobileNativeDialog mobileNativeDialog = new MobileNativeDialog(title, message);
			mobileNativeDialog.OnComplete += OnShowAdPopUpClose;
		}
	}

	private void OnShowAdPopUpClose(MNDialogResult result)
	{
		switch (result)
		{
		case MNDialogResult.YES:
			Advertisement.Show("rewardedVideo");
			break;
		case MNDialogResult.NO:
			break;
		}
	}

	/// <summary>
	/// Shows the rewarded video with AdCallbackhanler attached: a finished video continues the
	/// level, while skipped or failed sets the level up again after 1 s.
	/// </summary>
	public void ShowRewardedVideo()
	{
		ShowOptions showOptions = new ShowOptions();
		showOptions.resultCallback = AdCallbackhanler;
		Advertisement.Show("rewardedVideo", showOptions);
		m_objectWatchVideo.SetActive(false);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public void ShowRewardedAdPopup(string title, string message)
	{
		MobileNativeDialog mobileNativeDialog = new MobileNativeDialog(title, message);
		mobileNativeDialog.OnComplete += OnShowRewardedAdPopUpClose;
	}

	/// <summary>
	/// Any answer other than YES sets the level up again after 1 s.
	/// </summary>
	private void OnShowRewardedAdPopUpClose(MNDialogResult result)
	{
		switch (result)
		{
		case MNDialogResult.YES:
		{
			ShowOptions showOptions = new ShowOptions();
			showOptions.resultCallback = AdCallbackhanler;
			Advertisement.Show("rewardedVideo", showOptions);
			break;
		}
		default:
			LeanTween.delayedCall(1f, SetupLevel);
			break;
		}
	}

	private void AdCallbackhanler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			ContinueLevel();
			break;
		case ShowResult.Skipped:
			LeanTween.delayedCall(1f, SetupLevel);
			break;
		case ShowResult.Failed:
			LeanTween.delayedCall(1f, SetupLevel);
			break;
		}
	}

	/// <summary>
	/// Shows the current level number, then hands on to SuccessRoutine2 after 1 s.
	/// </summary>
	private void SuccessRoutine()
	{
		m_textLevel.text = "Level";
		m_textLevelIndicator.text = "LEVEL " + m_currentLevel;
		LeanTween.delayedCall(1f, SuccessRoutine2);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// Shows the next level number 1.5 s before it takes effect, and from level 2 up shows the
	/// success reward when ZRewardsMgr allows it.
	/// </summary>
	private void SuccessRoutine2()
	{
		m_textLevelIndicator.text = "LEVEL " + (m_currentLevel + 1);
		LeanTween.delayedCall(1.5f, SuccessRoutine3);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		if (m_currentLevel > 1 && ZRewardsMgr.instance.WillShowRewardSuccess())
		{
			ZRewardsMgr.instance.ShowRewardSuccess();
		}
	}

	private void SuccessRoutine3()
	{
		m_objectSuccess.SetActive(false);
		m_currentLevel++;
		ResetScore();
		// The raised level is saved under the mode's leaderboard key before SetupLevel, because
		// SetupLevel reloads the level from that key through RefreshMode; in the other order the
		// level would drop back to its old value.
		PlayerPrefs.SetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName, m_currentLevel);
		SetupLevel();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	private void ScoreRoutine()
	{
	}

	/// <summary>
	/// Mode 2 reports the score in place of the level.
	/// </summary>
	public int GetLevel()
	{
		if (m_currentMode == 2)
		{
			return m_currentScore;
		}
		return m_currentLevel;
	}

	/// <summary>
	/// Loops forever, logging every 1.8 to 2.2 s; Die and Success stop it by name.
	/// </summary>
	private IEnumerator whileTest()
	{
		do
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(1.8f, 2.2f));
			Debug.Log("while test working");
		}
		while (true);
	}

	/// <summary>
	/// Scores a point when the pressed button's value matches m_currentCorrectButton. Presses are
	/// ignored once the round is in RESULT.
	/// </summary>
	public void OnButtonDown(EmojiHandler buttonObject)
	{
		Debug.Log("Button Down : " + buttonObject.GetComponent<EmojiHandler>().m_buttonValue);
		Debug.Log("Current Correct Down : " + m_currentCorrectButton);
		if (m_eeState != EGAME_STATE.RESULT)
		{
			buttonObject.ScaleIn();
			m_objectParticleBlood.transform.position = buttonObject.transform.position;
			if (m_currentCorrectButton == buttonObject.GetComponent<EmojiHandler>().m_buttonValue)
			{
				// On the first correct press of a round, the tutorial, no-internet and best-score
				// overlays are hidden and the round moves to INGAME.
				if (m_eeState != EGAME_STATE.INGAME)
				{
					m_objectNoInternet.gameObject.SetActive(false);
					m_objectTextTutorial.gameObject.SetActive(false);
					m_bestScoreTag.gameObject.SetActive(false);
				}
				Score(1);
				m_objectParticleBlood.GetComponent<ParticleSystem>().Play();
				m_eeState = EGAME_STATE.INGAME;
			}
			else
			{
				// A wrong press costs 5 s only during a round; before the first correct press it
				// only plays the sound.
				if (m_eeState == EGAME_STATE.INGAME)
				{
					m_currentDownTime -= 5f;
				}
				ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioDie);
			}
		}
	}

	public void Play()
	{
	}

	/// <summary>
	/// Moves to the next mode and wraps to 0 after the last leaderboard entry; with 8 entries, mode
	/// 7 goes to 0. The mode is saved, and SetupLevel loads the saved level for the new mode.
	/// isChangeModeFromButton is true only while this call runs.
	/// </summary>
	public void ChangeMode()
	{
		isChangeModeFromButton = true;
		m_currentMode++;
		if (m_currentMode >= ZGameMgr.instance.m_listLeaderboard.Count)
		{
			m_currentMode = 0;
		}
		RefreshMode();
		ZSingleton<ZAnalytics>.Instance.SendModesButton();
		m_textModes.text = ZGameMgr.instance.m_listLeaderboard[m_currentMode].name + " MODE";
		m_textModes2.text = ZGameMgr.instance.m_listLeaderboard[m_currentMode].name + " MODE";
		PlayerPrefs.SetInt("Mode", m_currentMode);
		ResetModeText();
		SetupLevel();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		isChangeModeFromButton = false;
	}

	/// <summary>
	/// Modes 1, 2, 5 and 6 label the counter "Highscore"; all other modes use "LEVEL".
	/// </summary>
	private void ResetModeText()
	{
		if (m_currentMode == 0)
		{
			m_textLevel.text = "LEVEL";
		}
		else if (m_currentMode == 1)
		{
			m_textLevel.text = "Highscore";
		}
		else if (m_currentMode == 2 || m_currentMode == 5 || m_currentMode == 6)
		{
			m_textLevel.text = "Highscore";
		}
		else
		{
			m_textLevel.text = "LEVEL";
		}
	}

	public void RemoveAds()
	{
		ZSingleton<ZIAPMgr>.Instance.PurchaseRemoveAds();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendNoAdsButton();
	}

	public void FollowUs()
	{
		Application.OpenURL(ZGameMgr.instance.FOLLOWUS_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// The old file is deleted first so that ScreenshotWriteCheck can treat the file appearing as
	/// the end of the new capture, which Unity writes later and not during this call.
	/// </summary>
	public void ShareScreenshotWithText(string text)
	{
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		m_screenshotText = text;
		m_screenshotPath = Application.persistentDataPath + "/" + ScreenshotName;
		File.Delete(m_screenshotPath);
		Application.CaptureScreenshot(ScreenshotName);
		// Started by name so that ShareScreenshotRoutine can stop it with
		// StopCoroutine("ScreenshotWriteCheck").
		StartCoroutine("ScreenshotWriteCheck");
	}

	/// <summary>
	/// Polls every 0.5 s for the screenshot at persistentDataPath/ScreenshotName and starts the
	/// share once the file exists.
	/// </summary>
	private IEnumerator ScreenshotWriteCheck()
	{
		do
		{
			if (File.Exists(m_screenshotPath))
			{
				// ShareScreenshotRoutine stops this coroutine, and the stop takes effect at the
				// yield that follows, so the share starts once.
				ShareScreenshotRoutine();
				yield return null;
			}
			else
			{
				yield return new WaitForSeconds(0.5f);
			}
		}
		while (true);
	}

	private void ShareScreenshotRoutine()
	{
		StartCoroutine(AndroidShare(m_screenshotText, m_screenshotPath, string.Empty, ZGameMgr.instance.GAME_HASHTAG));
		StopCoroutine("ScreenshotWriteCheck");
	}

	private IEnumerator AndroidShare(string shareText, string imagePath, string url, string subject = "")
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
		currentActivity.Call("startActivity", jChooser);
		yield break;
	}

	public void Share(string shareText, string imagePath, string url, string subject = "")
	{
	}

	/// <summary>
	/// Shares at once if storage write permission is already held; otherwise it asks for it and
	/// shares in both the granted and the denied callback.
	/// </summary>
	public void SharePhoto()
	{
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
		{
			ZSingleton<ZFollowUsMgr>.Instance.Share();
			ZSingleton<ZAnalytics>.Instance.SendShareButton();
		}
		else
		{
			UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, delegate
			{
				ZSingleton<ZFollowUsMgr>.Instance.Share();
				ZSingleton<ZAnalytics>.Instance.SendShareButton();
			}, delegate
			{
				ZSingleton<ZFollowUsMgr>.Instance.Share();
				ZSingleton<ZAnalytics>.Instance.SendShareButton();
			});
		}
	}

	public void OpenLeaderboard()
	{
		ZSingleton<ZPlatformCenterMgr>.Instance.ShowLeaderboardUI(ZGameMgr.instance.m_listLeaderboard[m_currentMode].leaderboardAndroid);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public void LikeUs()
	{
		Application.OpenURL(ZGameMgr.instance.LIKEUS_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// Toggles the shop panel: when it sits at local Y 13 and already shows the bird shop, it
	/// slides down to -900; otherwise it slides up to 13. The panel is rebuilt and switched to SHOP
	/// on every call.
	/// </summary>
	public void ShowShop(bool p_isUnlocked = false)
	{
		if (m_objectShop.transform.localPosition.y == 13f && ShopScene.instance.GetShopType() == SHOP_TYPE.SHOP)
		{
			LeanTween.cancel(m_objectShop);
			LeanTween.moveLocalY(m_objectShop.gameObject, -900f, 0.5f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic);
		}
		else
		{
			LeanTween.cancel(m_objectShop);
			LeanTween.moveLocalY(m_objectShop.gameObject, 13f, 0.5f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic);
		}
		ShopScene.instance.SetupScene(p_isUnlocked, false);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ShopScene.instance.ChangeMode(SHOP_TYPE.SHOP);
		ZSingleton<ZAnalytics>.Instance.SendShopButton();
		m_eState = GAME_STATE.START;
	}

	/// <summary>
	/// Same toggle for the coin store, but ignored while a round is INGAME.
	/// </summary>
	public void ShowIAP()
	{
		if (m_eeState != EGAME_STATE.INGAME)
		{
			if (m_objectShop.transform.localPosition.y == 13f && ShopScene.instance.GetShopType() == SHOP_TYPE.IAP)
			{
				LeanTween.cancel(m_objectShop);
				LeanTween.moveLocalY(m_objectShop.gameObject, -900f, 0.5f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic);
			}
			else
			{
				LeanTween.cancel(m_objectShop);
				LeanTween.moveLocalY(m_objectShop.gameObject, 13f, 0.5f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic);
			}
			ShopScene.instance.SetupScene(false, false);
			ShopScene.instance.ChangeMode(SHOP_TYPE.IAP);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
			ZSingleton<ZAnalytics>.Instance.SendShopButton();
			m_eState = GAME_STATE.START;
		}
	}

	public void RateUs()
	{
		Application.OpenURL(ZGameMgr.instance.RATEUS_URL_ANDROID);
		ZSingleton<ZAnalytics>.Instance.SendRateUsButton();
	}

	/// <summary>
	/// Maps the button value to a store item: 100 requests COIN_400, and 1000, 3000 and 5000
	/// request the items with those numbers; any other value only plays the click.
	/// </summary>
	public void BuyCoins(int p_item)
	{
		switch (p_item)
		{
		case 100:
			ZSingleton<ZIAPMgr>.Instance.PurchaseCoins(ZIAPItem.COIN_400);
			break;
		case 1000:
			ZSingleton<ZIAPMgr>.Instance.PurchaseCoins(ZIAPItem.COIN_1000);
			break;
		case 3000:
			ZSingleton<ZIAPMgr>.Instance.PurchaseCoins(ZIAPItem.COIN_3000);
			break;
		case 5000:
			ZSingleton<ZIAPMgr>.Instance.PurchaseCoins(ZIAPItem.COIN_5000);
			break;
		}
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	public void Resume()
	{
		ZGameMgr.instance.Resume();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// index is the amount added, and a negative value subtracts; the balance is saved and both
	/// labels and the bar are rebuilt.
	/// </summary>
	public void AddCoins(int index, bool playSound = false)
	{
		m_currentHits += index;
		PlayerPrefs.SetInt("Hit", m_currentHits);
		m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
		m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
		UpdateCoinBar(m_currentHits);
		if (playSound)
		{
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCoin);
		}
	}

	/// <summary>
	/// Works out the balance as a fraction of the next price: 30 coins against a price of 120 gives
	/// 0.25. Any balance above the price gives 100.
	/// </summary>
	public void UpdateCoinBar(float p_totalCoins)
	{
		float fillAmount = 0f;
		if (p_totalCoins > GetCurrentShopPrice())
		{
			fillAmount = 100f;
		}
		else
		{
			fillAmount = remapValue(p_totalCoins, 0f, GetCurrentShopPrice(), 0f, 1f);
		}
	}

	/// <summary>
	/// Shows the shop button, then runs ShowShopAvailable 1 s later.
	/// </summary>
	private void AddCoinRoutine()
	{
		ZRewardsMgr.instance.ShowShopButton(true);
		LeanTween.delayedCall(1f, ShowShopAvailable);
	}

	public void RestoreAds()
	{
		ZSingleton<ZIAPMgr>.Instance.RestorePurchases();
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendRestoreIAPButton();
	}

	public void MoreGames()
	{
		Application.OpenURL(ZGameMgr.instance.MOREGAMES_URL_ANDROID);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendMoreGamesButton();
	}

	/// <summary>
	/// This check needs only the balance to reach the next price; BuyBird checks again and also
	/// needs the bird to be unowned. With too few coins, an owned bird closes the shop and an
	/// unowned one only clicks. m_eState becomes IDLE in every case.
	/// </summary>
	public void UseBird(int count)
	{
		if (m_currentHits >= GetCurrentShopPrice())
		{
			BuyBird(count);
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioBuy);
		}
		else if (PlayerPrefs.GetInt("birdbought" + count) == 1)
		{
			ShopScene.instance.Back();
		}
		else
		{
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		}
		m_eState = GAME_STATE.IDLE;
	}

	/// <summary>
	/// Turns on the shop image at index m_currentBird and turns off every other one.
	/// </summary>
	private void SetupBird()
	{
		int index = 0;
		foreach (ShopBird shopBird in m_listShopBirds)
		{
			if (index == m_currentBird)
			{
				shopBird.objectImage.SetActive(true);
			}
			else
			{
				shopBird.objectImage.SetActive(false);
			}
			index++;
		}
	}

	/// <summary>
	/// m_listPrices must have an entry at the current purchase count; each bird bought raises the
	/// count by one.
	/// </summary>
	public int GetCurrentShopPrice()
	{
		return m_listPrices[m_currentPurchaseCount];
	}

	public void LoadBirdsBought()
	{
	}

	/// <summary>
	/// Buys a bird only when the balance covers the current price and the bird is unowned. The
	/// purchase is saved at once; an owned bird closes the shop, and otherwise only the click
	/// plays.
	/// </summary>
	public void BuyBird(int count)
	{
		if (m_currentHits >= m_listPrices[m_currentPurchaseCount] && PlayerPrefs.GetInt("birdbought" + count) == 0)
		{
			m_currentHits -= m_listPrices[m_currentPurchaseCount];
			PlayerPrefs.SetInt("Hit", m_currentHits);
			PlayerPrefs.SetInt("birdbought" + count, 1);
			ZSingleton<ZAnalytics>.Instance.SendSpendShopItemEvent("birdbought" + count, m_listPrices[m_currentPurchaseCount]);
			ZSingleton<ZAnalytics>.Instance.SendCharComplete("char", m_currentPurchaseCount);
			// The count is raised after paying, so the labels rebuilt below already show the next
			// bird's price.
			m_currentPurchaseCount++;
			PlayerPrefs.SetInt("currentPurchaseCount", m_currentPurchaseCount);
			PlayerPrefs.Save();
			m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			ShopScene.instance.SetupScene(true, true);
			int index = 0;
			int birdsBought = 0;
			// Counts owned birds over the length of m_listShopBirds; from 15 on, the birds
			// achievement is posted on every purchase.
			foreach (ShopBird shopBird in m_listShopBirds)
			{
				if (PlayerPrefs.GetInt("birdbought" + index) == 1)
				{
					birdsBought++;
				}
				index++;
			}
			UpdateCoinBar(m_currentHits);
			if (birdsBought >= 15)
			{
				ZSingleton<ZPlatformCenterMgr>.Instance.PostUnlockAchievement("ACHIEVEMENT_BIRDS_ID");
			}
		}
		else if (PlayerPrefs.GetInt("birdbought" + count) == 1)
		{
			ShopScene.instance.Back();
		}
		else
		{
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		}
	}

	public void OpenAchievements()
	{
		ZSingleton<ZPlatformCenterMgr>.Instance.OpenAchievements();
	}

	/// <summary>
	/// Flat price of 250, tracked under "ballbought" keys. It does not advance
	/// m_currentPurchaseCount, so bird prices are unchanged.
	/// </summary>
	public void BuyBall(int count)
	{
		if (m_currentHits >= 250 && PlayerPrefs.GetInt("ballbought" + count) == 0)
		{
			m_currentHits -= 250;
			PlayerPrefs.SetInt("Hit", m_currentHits);
			PlayerPrefs.SetInt("ballbought" + count, 1);
			ZSingleton<ZAnalytics>.Instance.SendSpendShopItemEvent("ballbought" + count, 250);
			ZSingleton<ZAnalytics>.Instance.SendCharComplete("ball", m_currentPurchaseCount);
			m_textHit.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			m_textHit2.text = m_currentHits + "/" + GetCurrentShopPrice() + m_stringSuffix;
			ShopScene.instance.SetupScene(true, false);
		}
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}

	/// <summary>
	/// Loads this mode's saved level and resets the score to match it.
	/// </summary>
	private void RefreshMode()
	{
		m_currentLevel = PlayerPrefs.GetInt(ZGameMgr.instance.m_listLeaderboard[m_currentMode].saveName);
		ResetScore();
	}

	/// <summary>
	/// Resets pooled objects, the timers and the throw state, reloads the current mode's level, and
	/// refreshes the labels for a new attempt.
	/// </summary>
	public void SetupLevel()
	{
		ZSingleton<ZObjectMgr>.Instance.ResetAll();
		m_currentDownTime = DEFAULT_DOWN_TIME;
		m_eeState = EGAME_STATE.START;
		// The tilt tutorial shows for levels 4 and below.
		if (m_currentLevel <= 4)
		{
			m_objectTutorial.SetActive(true);
		}
		else
		{
			m_objectTutorial.SetActive(false);
		}
		m_isThrowingState = 0;
		m_textScoreResult.text = string.Empty;
		RefreshMode();
		ResetModeText();
		m_textScore.text = "0s";
		m_textLevelIndicator.text = "LEVEL " + m_currentLevel;
		m_currentScore = m_currentLevel;
		m_currentThrowTime = 0f;
		Debug.Log("SETUP LEVEL : " + Mathf.FloorToInt(m_currentLevel / m_listLevelDesign.Count));
		// Shows the same window that CheckScore tests, as "low s - high s": with 10 entries, level
		// 13 and entry (2, 0.3), it reads 2.7s - 3.3s.
		m_textRangeDesc.text = m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].x - m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].y + Mathf.FloorToInt(m_currentLevel / m_listLevelDesign.Count) + "s - " + (m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].x + m_listLevelDesign[m_currentLevel % m_listLevelDesign.Count].y + Mathf.FloorToInt(m_currentLevel / m_listLevelDesign.Count)) + "s";
		m_objectTextTutorial.gameObject.SetActive(true);
		m_textHit.gameObject.SetActive(true);
		m_objectReadyUnlock.SetActive(false);
		m_objectParticle.SetActive(false);
		m_objectEarned.SetActive(false);
		m_objectNoInternet.SetActive(false);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		m_ekState = KGAME_STATE.IDLE;
		if (m_currentMode == 3)
		{
			m_isSuccess = false;
		}
		ZSingleton<ZAnalytics>.Instance.SendLevelStart("mode" + m_currentMode, m_currentLevel, m_currentAttempts);
		PlayerPrefs.Save();
		// The tries label is blank when the counter is 0; as in IncreaseAttempts, only modes 0, 3,
		// 4 and 7 show it.
		if (m_currentMode == 0 || m_currentMode == 3 || m_currentMode == 4 || m_currentMode == 7)
		{
			int modeAttempts = PlayerPrefs.GetInt("Attempts" + m_currentMode);
			if (modeAttempts == 0)
			{
				m_textTries2.text = string.Empty;
			}
			else
			{
				m_textTries2.text = "TRIES " + modeAttempts;
			}
		}
		else
		{
			m_textTries2.text = string.Empty;
		}
		// Set last, so Success is accepted again only after everything above has been reset.
		m_eState = GAME_STATE.IDLE;
	}

	/// <summary>
	/// Shows the home buttons and the top bar. When m_animateIn is false, it also slides the left
	/// and right groups to their stored X positions over 0.8 s and sets the flag back to true.
	/// </summary>
	public void ShowHomeUI()
	{
		foreach (GameObject button in m_listButtons)
		{
			button.gameObject.SetActive(true);
		}
		m_objectTopBar.SetActive(true);
		if (!m_animateIn)
		{
			foreach (GameObject button in m_listButtons)
			{
				button.gameObject.SetActive(true);
			}
			foreach (GameObject leftObject in m_listLeftObjects)
			{
				LeanTween.moveLocal(leftObject, new Vector3(m_currentLeftGroupPosition, leftObject.transform.localPosition.y, leftObject.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
			}
			foreach (GameObject rightObject in m_listRightObjects)
			{
				LeanTween.moveLocal(rightObject, new Vector3(m_currentRightGroupPosition, rightObject.transform.localPosition.y, rightObject.transform.localPosition.z), 0.8f).setEase(LeanTweenType.easeOutQuint);
			}
			m_animateIn = true;
		}
		m_eState = GAME_STATE.START;
	}

	/// <summary>
	/// One step per 20 levels, capped at 2, with 3 from level 100 on: level 19 gives 0, 45 gives 2
	/// and 100 gives 3.
	/// </summary>
	private int GetCameraLevel()
	{
		int cameraLevel = Mathf.FloorToInt(m_currentLevel * 1f / 20f);
		if (cameraLevel >= 2)
		{
			cameraLevel = 2;
		}
		if (m_currentLevel >= 100)
		{
			cameraLevel = 3;
		}
		return cameraLevel;
	}

	/// <summary>
	/// Runs after a finished rewarded video: it clears pooled objects and resumes on the same level
	/// and score, with "Continue" shown in place of the level label.
	/// </summary>
	private void ContinueLevel()
	{
		ZSingleton<ZObjectMgr>.Instance.ResetAll();
		m_listButtons[0].SetActive(true);
		m_textLevel.text = "Continue";
		m_textScore.text = string.Empty + m_currentScore;
		m_textLevel.color = m_colorTextSuccess;
		m_objectSuccess.SetActive(false);
		m_textHit.gameObject.SetActive(true);
		m_objectParticle.SetActive(false);
		m_objectTarget.SetActive(false);
		m_objectTutorial.SetActive(true);
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
		ZSingleton<ZAnalytics>.Instance.SendSkipComplete();
		m_animateIn = true;
		m_eState = GAME_STATE.START;
	}

	/// <summary>
	/// Puts the score back to the current level and shows it.
	/// </summary>
	private void ResetScore()
	{
		m_textLevel.text = "Level";
		m_currentScore = m_currentLevel;
		m_textScore.text = string.Empty + m_currentScore;
	}

	/// <summary>
	/// Linear map from one range onto another: remapValue(30, 0, 120, 0, 1) gives 0.25. If p_to1
	/// equals p_from1 the float division by zero gives infinity or NaN.
	/// </summary>
	private float remapValue(float p_value, float p_from1, float p_to1, float p_from2, float p_to2)
	{
		return (p_value - p_from1) / (p_to1 - p_from1) * (p_to2 - p_from2) + p_from2;
	}

	/// <summary>
	/// Range(0, 6) returns 0 to 5, so each of the six miss clips is equally likely.
	/// </summary>
	private void PlayRandomMissSfx()
	{
		switch (UnityEngine.Random.Range(0, 6))
		{
		case 0:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss);
			break;
		case 1:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss1);
			break;
		case 2:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss2);
			break;
		case 3:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss3);
			break;
		case 4:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss4);
			break;
		case 5:
			ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioMiss5);
			break;
		}
	}

	/// <summary>
	/// Reports level minus score as coins earned, and shows an interstitial under the same rule as
	/// CheckScore but with a 90 s cooldown. From level 3 up it shows the success reward when
	/// allowed. The tutorial shows only while the watch-video button is hidden.
	/// </summary>
	private void ShowGameReward()
	{
		ZSingleton<ZAnalytics>.Instance.SendEarnCoinsEvent("mode" + m_currentMode, m_currentLevel - m_currentScore);
		if (m_currentLevel > 3 && m_currentAdsTime <= 0f && ZSingleton<ZAdsMgr>.Instance.IsInterstitialAvailable())
		{
			ZSingleton<ZAdsMgr>.Instance.ShowInsterstitial();
			m_currentAds = 0;
			m_currentAdsTime = 90f;
		}
		if (m_currentLevel > 2 && ZRewardsMgr.instance.WillShowRewardSuccess())
		{
			ZRewardsMgr.instance.ShowRewardSuccess();
		}
		if (m_objectWatchVideo.activeSelf)
		{
			m_objectTutorial.gameObject.SetActive(false);
		}
		else
		{
			m_objectTutorial.gameObject.SetActive(true);
		}
		ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioButton);
	}
}
