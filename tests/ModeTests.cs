/*
 * Tests for the game's mode components (emoji grid, kicked can, flipped bottle, pooping character,
 * enemies, checkers, ball, projectile and cake), driven through the SceneTest helpers. Each test
 * builds the scene with StartGame(false), so the disclaimer is never agreed. It then makes bare
 * objects with Make and delivers collisions with Hit and trigger entries with SendMessage, and
 * advances time with Engine.Frame or Engine.Run before checking score text, logs and physics
 * state. The fields m_can, m_scoreZone, m_dieZone and m_character are filled by the builder
 * helpers, and xUnit makes a new instance per test, so they never carry over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests : SceneTest
{
	/// <summary>
	/// The clip's name is what appears in the engine log once the sound plays, as the "sound plop"
	/// check after Poop shows.
	/// </summary>
	static SFXHandler Sounds(string name) => new SFXHandler { m_listAudio = new List<AudioClip> { new AudioClip { name = name } } };

	/// <summary>
	/// The same string serves as both the name and the tag, and the components are added before the
	/// tag is set.
	/// </summary>
	static GameObject Tagged(string tag, params System.Type[] components)
	{
		GameObject o = Make(tag, components);
		o.tag = tag;
		return o;
	}

	/// <summary>
	/// A death is read from the miss text showing one of SceneTest's MissWords, not from any state
	/// field.
	/// </summary>
	static bool Died(GameScene game) => MissWords.Contains(game.m_textMiss.text);

	/// <summary>A grid of emoji buttons, its list filled as the scene holds it.</summary>
	static EmojiGridHandler Grid()
	{
		// Three buttons are parented under the grid, and their heartbeat, rotator and blinker
		// components start disabled so nothing animates until a test asks for it.
		EmojiGridHandler grid = Make("grid", typeof(EmojiGridHandler)).GetComponent<EmojiGridHandler>();
		grid.m_listEmojiHandler = new List<EmojiHandler>();
		for (int i = 0; i < 3; i++)
		{
			GameObject button = Make("emoji " + i, typeof(Image), typeof(Button), typeof(ZHeartbeatAnim), typeof(ZRotator), typeof(ZBlinker));
			button.transform.parent = grid.transform;
			button.GetComponent<ZHeartbeatAnim>().enabled = button.GetComponent<ZRotator>().enabled = button.GetComponent<ZBlinker>().enabled = false;
			// The list is filled in child order, and the first test expects button values 0, 1 and
			// 2 to follow that order.
			grid.m_listEmojiHandler.Add(button.AddComponent<EmojiHandler>());
		}
		// One 1/60 s frame is run so tests see the grid after its first frame, with the button
		// values already set.
		Engine.Frame(F);
		return grid;
	}

	[Fact]
	public void EmojiButtonsNumberInTheGridsOrderAndATapGoesToTheGame()
	{
		GameScene game = StartGame(false);
		EmojiGridHandler grid = Grid();
		EmojiHandler[] buttons = grid.m_listEmojiHandler.ToArray();
		Assert.Equal(new[] { 0, 1, 2 }, buttons.Select(b => b.m_buttonValue));
		Assert.Equal(3, grid.m_listEmojiHandler.Count);
		// Tapping button 0 sets the score text to "2" and plays the blood particles; tapping
		// button 2 leaves the score at "2" and makes the die sound the last log line.
		buttons[0].GetComponent<Button>().onClick.Invoke();
		Assert.Equal("2", game.m_textScore.text);
		Assert.True(game.m_objectParticleBlood.GetComponent<ParticleSystem>().isPlaying);
		buttons[2].GetComponent<Button>().onClick.Invoke();
		Assert.Equal("2", game.m_textScore.text);
		Assert.Equal("sound m_audioDie", Engine.Log.Last());
		Sprite smiley = new Sprite();
		// The test pins that index 4 reaches the second button's image; keep this mapping if
		// ChangeImage changes.
		grid.ChangeImage(4, smiley);
		Assert.Same(smiley, buttons[1].GetComponent<Image>().sprite);
	}

	[Fact]
	public void EmojiEffectsScaleTurnAndReset()
	{
		StartGame(false);
		EmojiHandler emoji = Grid().m_listEmojiHandler[0];
		// ScaleIn starts at half scale and is back to one within 0.5 s.
		emoji.ScaleIn();
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), emoji.transform.localScale);
		Engine.Run(0.5f);
		Assert.Equal(Vector3.one, emoji.transform.localScale);
		emoji.AddScaleEffect();
		emoji.AddRotationEffect();
		Engine.Run(0.1f);
		Assert.True(emoji.transform.localScale.x > 1f);
		// The expected angle wraps speed times 0.11 into 0 to 360 with 0.01 tolerance; for
		// example, speed -50 gives (-5.5 + 360) % 360 = 354.5.
		float speed = emoji.GetComponent<ZRotator>().speed.z;
		Assert.InRange(speed, -100f, 99f);
		Assert.Equal((speed * 0.11f + 360f) % 360f, emoji.transform.localEulerAngles.z, 0.01f);
		// After 0.5 s the reset leaves scale at one and rotation at zero, even though both effects
		// were running.
		emoji.ResetEffects();
		Engine.Run(0.5f);
		Assert.Equal(Vector3.one, emoji.transform.localScale);
		Assert.Equal(Vector3.zero, emoji.transform.eulerAngles);
	}

	GameObject m_can;
	GameObject m_scoreZone;
	GameObject m_dieZone;

	KChicken Kicker()
	{
		// The zones are not linked to the can; tests deliver their trigger entries by SendMessage
		// with the can's collider.
		m_can = Make("can", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(KCan));
		m_can.GetComponent<KCan>().m_sfxCan = Sounds("clank");
		m_scoreZone = Make("score zone", typeof(KScoreChecker));
		m_dieZone = Make("die zone", typeof(KDieChecker));
		KChicken chicken = Make("chicken", typeof(KChicken)).GetComponent<KChicken>();
		chicken.m_objectCan = m_can;
		return chicken;
	}

	/// <summary>
	/// Zeroing both velocities and making the body kinematic stops physics from moving the can, so
	/// a test can put it at rest in a chosen z angle.
	/// </summary>
	void Land(float angle)
	{
		Rigidbody2D body = m_can.GetComponent<Rigidbody2D>();
		body.velocity = Vector2.zero;
		body.angularVelocity = 0f;
		body.isKinematic = true;
		m_can.transform.localEulerAngles = new Vector3(0f, 0f, angle);
	}

	[Fact]
	public void AKickedCanThatRestsInTheScoreZoneScoresOnce()
	{
		GameScene game = StartGame(false);
		// Kick(500, 45, 0) moves the game state to KICKED and gives the can a rightward velocity
		// above 1.
		Kicker().Kick(500f, 45f, 0f);
		Assert.Equal(KGAME_STATE.KICKED, game.m_ekState);
		Assert.True(m_can.GetComponent<Rigidbody2D>().velocity.x > 1f);
		Engine.Run(1f);
		// Entering the score zone alone does not score: "0s" stays until the can lies at 90
		// degrees and half a second passes.
		m_scoreZone.SendMessage("OnTriggerEnter2D", m_can.GetComponent<BoxCollider2D>());
		Assert.Equal("0s", game.m_textScore.text);
		Land(90f);
		Engine.Run(0.5f);
		Assert.Equal("2", game.m_textScore.text);
	}

	/// <summary>At rest means still, or slow and lying on a side; then the zones decide.</summary>
	[Theory]
	[InlineData(true, false, 0f, 0f, "score")]
	[InlineData(true, true, 0f, 0f, "die")]
	[InlineData(true, false, 0.5f, 45f, "rolling")]
	[InlineData(true, false, 0.5f, 180f, "score")]
	public void KCanDecidesAtRestByItsZones(bool inScoreZone, bool inDieZone, float speed, float angle, string result)
	{
		// Rows, in order: still in the score zone scores; in both zones dies without scoring;
		// speed 0.5 at 45 degrees is still rolling, so neither happens; the same speed at 180
		// degrees scores.
		GameScene game = StartGame(false);
		Kicker().Kick(500f, 45f, 0f);
		Engine.Run(1f);
		if (inScoreZone) m_scoreZone.SendMessage("OnTriggerEnter2D", m_can.GetComponent<BoxCollider2D>());
		if (inDieZone) m_dieZone.SendMessage("OnTriggerEnter2D", m_can.GetComponent<BoxCollider2D>());
		Land(angle);
		// The speed is set after Land because Land zeroes the velocity.
		m_can.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0f);
		Engine.Frame(F);
		// Only "score" turns the text to "2"; "rolling" and "die" both keep "0s".
		Assert.Equal(result == "score" ? "2" : "0s", game.m_textScore.text);
		Assert.Equal(result == "die", Died(game));
	}

	[Fact]
	public void ADieTaggedHitEndsTheKick()
	{
		GameScene game = StartGame(false);
		Kicker().Kick(500f, 45f, 0f);
		// A Die-tagged hit shows a death, freezes the can as kinematic and moves the state to
		// RESULT.
		Hit(m_can, Tagged("Die"));
		Assert.True(Died(game) && m_can.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(KGAME_STATE.RESULT, game.m_ekState);
	}

	WaterBottle Bottle()
	{
		WaterBottle bottle = Make("bottle", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(WaterBottle)).GetComponent<WaterBottle>();
		// Reset is called before the bottle is handed out, so each test starts from whatever state
		// Reset sets.
		bottle.Reset();
		return bottle;
	}

	static GameObject Platform(int number)
	{
		GameObject platform = Make("platform " + number, typeof(PlatformObject));
		platform.GetComponent<PlatformObject>().currentNumber = number;
		return platform;
	}

	[Fact]
	public void AFlippedBottleLandsOnAHigherPlatformScoresAndResets()
	{
		GameScene game = StartGame(false);
		WaterBottle bottle = Bottle();
		Rigidbody2D body = bottle.GetComponent<Rigidbody2D>();
		// Flip disables the collider; after 0.25 s it is enabled again and the body is no longer
		// kinematic.
		bottle.Flip();
		Assert.False(bottle.GetComponent<BoxCollider2D>().enabled);
		Engine.Run(0.25f);
		Assert.True(bottle.GetComponent<BoxCollider2D>().enabled && !body.isKinematic);
		GameObject platform = Platform(2);
		// The platform is marked moving and tweened toward x = 5 over 10 s; its x is read after
		// one frame of that movement.
		platform.GetComponent<PlatformObject>().isMoving = PlatformObject.PLATFORMMOVE.MOVING;
		LeanTween.moveX(platform, 5f, 10f);
		Engine.Frame(F);
		float platformX = platform.transform.position.x;
		body.angularVelocity = 100f;
		body.velocity = new Vector2(2f, -4f);
		bottle.transform.localEulerAngles = Vector3.zero;
		// Landing on platform 2 sets isFlipped to 2 and halves the motion: spin 100 becomes 50 and
		// velocity (2, -4) becomes (1, -2).
		Hit(bottle.gameObject, platform);
		Assert.Equal(2, bottle.isFlipped);
		Assert.Equal(50f, body.angularVelocity);
		Assert.Equal(new Vector2(1f, -2f), body.velocity);
		// The next frame scores "2", resets isFlipped to 0 and makes the body kinematic.
		Engine.Frame(F);
		Assert.Equal("2", game.m_textScore.text);
		Assert.Equal(0, bottle.isFlipped);
		Assert.True(body.isKinematic);
		// After 0.5 s the platform's x still equals the value read before the landing, so the
		// landing stopped its tween.
		Engine.Run(0.5f);
		Assert.Equal(platformX, platform.transform.position.x);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void OnlyAPlatformAboveTheLevelCounts(int platform, bool counts)
	{
		// With no level stored in this test's prefs, platform 1 leaves isFlipped at 1 and shows a
		// death, while platform 2 sets it to 2.
		GameScene game = StartGame(false);
		WaterBottle bottle = Bottle();
		bottle.Flip();
		Hit(bottle.gameObject, Platform(platform));
		Assert.Equal(counts ? 2 : 1, bottle.isFlipped);
		Assert.Equal(!counts, Died(game));
		// The same rule holds through WaterBottleChecker, which reaches the bottle even though the
		// test never links the two.
		WaterBottleChecker checker = Make("checker", typeof(WaterBottleChecker)).GetComponent<WaterBottleChecker>();
		bottle.isFlipped = 1;
		Hit(checker.gameObject, Platform(platform));
		Assert.Equal(counts ? 2 : 1, bottle.isFlipped);
	}

	/// <summary>Up to level 7 a spin under 60 lands, up to 40 under 10, above under 5; the tilt must stay within 20 degrees.</summary>
	[Theory]
	[InlineData(1, 50f, 30f, false)]
	[InlineData(8, 30f, 0f, false)]
	[InlineData(8, 8f, 350f, true)]
	[InlineData(41, 8f, 0f, false)]
	public void ABottleLandsWithinTheLevelsLimits(int level, float spin, float tilt, bool lands)
	{
		// The level is stored before StartGame so the scene reads it.
		PlayerPrefs.SetInt("Level", level);
		GameScene game = StartGame(false);
		WaterBottle bottle = Bottle();
		bottle.isFlipped = 2;
		bottle.GetComponent<Rigidbody2D>().isKinematic = false;
		bottle.GetComponent<Rigidbody2D>().angularVelocity = spin;
		bottle.transform.localEulerAngles = new Vector3(0f, 0f, tilt);
		// Traced rows: level 1 fails on a 30-degree tilt; level 8 fails on spin 30 (limit 10);
		// level 8 lands with spin 8 and tilt 350, which is 10 degrees the other way, and scores
		// "9"; level 41 fails on spin 8 (limit 5).
		Engine.Frame(F);
		Assert.Equal(lands ? (level + 1).ToString() : "0s", game.m_textScore.text);
	}

	[Fact]
	public void TheBottleCollectsCoinsAndDiesOnDieHits()
	{
		GameScene game = StartGame(false);
		WaterBottle bottle = Bottle();
		GameObject coin = Tagged("Coin");
		// The Coin trigger hides the coin and sets the hit text to "1/100".
		bottle.gameObject.SendMessage("OnTriggerEnter2D", coin.AddComponent<CircleCollider2D>());
		Assert.False(coin.activeSelf);
		Assert.Equal("1/100", game.m_textHit.text);
		// Gravity 8 gives angular drag 1; gravity 6 gives drag 0.4 and gravity scale 6.
		bottle.SetGravity(8f);
		Assert.Equal(1f, bottle.GetComponent<Rigidbody2D>().angularDrag);
		bottle.SetGravity(6f);
		Assert.Equal(0.4f, bottle.GetComponent<Rigidbody2D>().angularDrag);
		Assert.Equal(6f, bottle.GetComponent<Rigidbody2D>().gravityScale);
		// A Die-tagged hit sets isFlipped to 3 and shows a death.
		Hit(bottle.gameObject, Tagged("Die"));
		Assert.Equal(3, bottle.isFlipped);
		Assert.True(Died(game));
	}

	[Fact]
	public void AnyHitOnTheScoreCheckerEndsTheRun()
	{
		GameScene game = StartGame(false);
		// The other object has no tag and no components, so the score checker ends the run on any
		// hit at all.
		Hit(Make("floor", typeof(WaterBottleScoreChecker)), Make("bottle"));
		Assert.True(Died(game));
	}

	MTCharacter m_character;

	MTCharacter Character(GameObject poop = null)
	{
		// The prefab is deactivated and added to ZObjectMgr's prefab list under the name "poop",
		// the name Spawn2D is given below.
		poop = poop ?? Make("poop", typeof(BoxCollider2D), typeof(Rigidbody2D));
		poop.SetActive(false);
		ZSingleton<ZObjectMgr>.Instance.m_listPrefabs.Add(poop);
		m_character = Make("character", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(MTCharacter)).GetComponent<MTCharacter>();
		m_character.m_spriteObject = Make("sprite", typeof(Animator));
		m_character.m_objectParticle = Make("particle", typeof(ParticleSystem));
		m_character.m_objectParticleChar = Make("feathers", typeof(ParticleSystem));
		m_character.m_rootParticle = Make("particle root");
		m_character.m_prefabPoop = poop;
		m_character.m_rootPoop = Make("poop root");
		m_character.m_objectHairRoot = Make("hair root");
		m_character.m_sfxPoopSpawn = Sounds("plop");
		m_character.m_sfxPoopDie = Sounds("splat");
		Engine.Frame(F);
		return m_character;
	}

	[Fact]
	public void TheCharacterPoopsFromItsPoolOfTwenty()
	{
		StartGame(false);
		MTCharacter character = Character();
		character.m_objectHairRoot.transform.position = new Vector3(1f, 2f);
		character.Poop();
		// Single finds the only collider under the poop root, which is the spawned poop; it sits
		// at the hair root's position, is not kinematic, and the plop sound was logged.
		GameObject poop = Object.FindObjectsOfType<BoxCollider2D>().Single(c => c.transform.parent == character.m_rootPoop.transform).gameObject;
		Assert.Equal(new Vector3(1f, 2f), poop.transform.position);
		Assert.False(poop.GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(Logged("sound plop"));
		// The 19 further spawns all return other objects, so the pool of twenty is used up; the
		// next Poop reuses the first poop and moves it to the new hair-root position.
		for (int i = 1; i < 20; i++) Assert.NotSame(poop, ZSingleton<ZObjectMgr>.Instance.Spawn2D("poop", Vector3.zero));
		character.m_objectHairRoot.transform.position = new Vector3(3f, 4f);
		character.Poop();
		Assert.Equal(new Vector3(3f, 4f), poop.transform.position);
	}

	[Fact]
	public void TheCharacterMovesWithinItsBounds()
	{
		StartGame(false);
		MTCharacter character = Character();
		Rigidbody2D body = character.GetComponent<Rigidbody2D>();
		// Traced path: Run for 2 s gives state RUN, rightward velocity and x above -6.5; Swoop
		// gives velocity (0, -22) after one frame; SwoopUp for 1.5 s ends in RUNSTRAIGHT;
		// PoopRun(3) for 3 s ends with y between 2.5 and 3.5 and the body still.
		character.Run();
		Engine.Run(2f);
		Assert.Equal(MTCHAR_STATES.RUN, character.m_currentState);
		Assert.True(body.velocity.x > 0f && character.transform.position.x > -6.5f);
		character.Swoop();
		Engine.Frame(F);
		Assert.Equal(new Vector2(0f, -22f), body.velocity);
		character.SwoopUp();
		Engine.Run(1.5f);
		Assert.Equal(MTCHAR_STATES.RUNSTRAIGHT, character.m_currentState);
		character.PoopRun(3f);
		Engine.Run(3f);
		Assert.InRange(character.transform.position.y, 2.5f, 3.5f);
		Assert.Equal(Vector2.zero, body.velocity);
	}

	/// <summary>A hit just behind the enemy's head, by the way it moves, is a headshot.</summary>
	[Theory]
	[InlineData(1f, 0.3f, true)]
	[InlineData(-1f, -0.3f, true)]
	[InlineData(1f, -0.3f, false)]
	public void AnEnemyHitScoresOneOrTwoForAHeadshot(float direction, float offset, bool headshot)
	{
		GameScene game = StartGame(false);
		MTCharacter character = Character();
		GameObject enemy = Tagged("Enemy", typeof(MTEnemy));
		enemy.GetComponent<MTEnemy>().m_moveDirection = direction;
		// The enemy sits at character x minus offset, so with direction 1 and offset 0.3 it is 0.3
		// to the left; it scores 3 with the headshot sound when offset and direction share a sign,
		// and 2 otherwise.
		enemy.transform.position = new Vector3(character.transform.position.x - offset, 0f);
		Hit(character.gameObject, enemy);
		Assert.Equal(headshot ? "3" : "2", game.m_textScore.text);
		Assert.Equal(headshot, Logged("sound m_audioHeadshot"));
		// Every row ends in SWOOPUP, headshot or not.
		Assert.Equal(MTCHAR_STATES.SWOOPUP, character.m_currentState);
	}

	[Fact]
	public void TheCharacterDiesResetsAndSucceeds()
	{
		GameScene game = StartGame(false);
		MTCharacter character = Character();
		Hit(character.gameObject, Tagged("Die"));
		Assert.True(Died(game));
		// Die freezes the body, disables the collider, plays the sprite animator and the feather
		// particles; Reset undoes the physics changes and sets POOPRUN.
		character.Die();
		Assert.True(character.GetComponent<Rigidbody2D>().isKinematic && !character.GetComponent<CircleCollider2D>().enabled);
		Assert.True(character.m_spriteObject.GetComponent<Animator>().playback);
		Assert.True(character.m_objectParticleChar.GetComponent<ParticleSystem>().isPlaying);
		character.Reset();
		Assert.True(!character.GetComponent<Rigidbody2D>().isKinematic && character.GetComponent<CircleCollider2D>().enabled);
		Assert.Equal(MTCHAR_STATES.POOPRUN, character.m_currentState);
		character.Success();
		Assert.Equal(MTCHAR_STATES.SUCCESS, character.m_currentState);
	}

	[Fact]
	public void CheckersHideEnemiesAndMarkHeadshots()
	{
		GameScene game = StartGame(false);
		GameObject checker = Make("bottom", typeof(DieChecker));
		GameObject enemy = Make("enemy", typeof(MTEnemy), typeof(BoxCollider2D));
		GameObject other = Make("rock", typeof(BoxCollider2D));
		// DieChecker hides an entering object that has MTEnemy and leaves one without it active.
		checker.SendMessage("OnTriggerEnter2D", enemy.GetComponent<BoxCollider2D>());
		checker.SendMessage("OnTriggerEnter2D", other.GetComponent<BoxCollider2D>());
		Assert.False(enemy.activeSelf);
		Assert.True(other.activeSelf);
		GameObject head = Make("head", typeof(HeadshotChecker));
		head.transform.position = new Vector3(2f, 3f);
		// An Arrow-tagged collider entering the head checker moves the perfect particles to the
		// checker's position and logs the headshot sound.
		head.SendMessage("OnTriggerEnter2D", Tagged("Arrow", typeof(BoxCollider2D)).GetComponent<BoxCollider2D>());
		Assert.Equal(new Vector3(2f, 3f), game.m_objectParticlePerfect.transform.position);
		Assert.True(Logged("sound m_audioHeadshot"));
	}

	[Fact]
	public void ALiveBirdEndsTheRoundOnce()
	{
		GameScene game = StartGame(false);
		GameObject checker = Make("checker", typeof(BirdChecker));
		Bird dead = Make("dead bird", typeof(Bird), typeof(BoxCollider2D)).GetComponent<Bird>();
		dead.m_isAlive = false;
		// A bird with m_isAlive false is ignored; the live bird, hit by collision, is hidden,
		// moved to the origin, and shows a death.
		checker.SendMessage("OnTriggerEnter2D", dead.GetComponent<BoxCollider2D>());
		Assert.True(dead.gameObject.activeSelf);
		Assert.False(Died(game));
		Bird bird = Make("bird", typeof(Bird)).GetComponent<Bird>();
		bird.transform.position = new Vector3(4f, 4f);
		Hit(checker, bird.gameObject);
		Assert.False(bird.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, bird.transform.position);
		Assert.True(Died(game));
	}

	[Fact]
	public void TheBallHitsOnlyWhileFallingAndCurves()
	{
		GameScene game = StartGame(false);
		Ball ball = Make("ball", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Ball)).GetComponent<Ball>();
		Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
		// With upward velocity the collider is off after one frame and back on after 0.5 s.
		body.velocity = new Vector2(0f, 3f);
		Engine.Frame(F);
		Assert.False(ball.GetComponent<CircleCollider2D>().enabled);
		Engine.Run(0.5f);
		Assert.True(ball.GetComponent<CircleCollider2D>().enabled);
		// Curve gives an x velocity above 1 within 0.5 s, and Reset then leaves that x velocity
		// unchanged over the next 0.5 s.
		ball.Curve();
		Engine.Run(0.5f);
		float x = body.velocity.x;
		Assert.True(x > 1f);
		ball.Reset();
		Engine.Run(0.5f);
		Assert.Equal(x, body.velocity.x);
		Hit(ball.gameObject, Tagged("Die"));
		Assert.True(Died(game));
	}

	[Fact]
	public void AProjectileEndsTheRoundOnADieHitUnlessResultsShow()
	{
		GameScene game = StartGame(false);
		GameObject arrow = Make("arrow", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(ProjectileChecker));
		// While the state is RESULTS a Die hit shows no death; an Enemy hit keeps the collider on;
		// a Die hit in IDLE shows a death and freezes the arrow.
		game.m_eState = GAME_STATE.RESULTS;
		Hit(arrow, Tagged("Die"));
		Assert.False(Died(game));
		game.m_eState = GAME_STATE.IDLE;
		Hit(arrow, Tagged("Enemy"));
		Assert.True(arrow.GetComponent<BoxCollider2D>().enabled);
		Hit(arrow, Tagged("Die"));
		Assert.True(Died(game));
		Assert.True(arrow.GetComponent<Rigidbody2D>().isKinematic && !arrow.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ACakeFreezesAtItsFirstHit()
	{
		// No scene is started: a hit by a bare object is enough to make the cake kinematic.
		Cake cake = Make("cake", typeof(Rigidbody2D), typeof(Cake)).GetComponent<Cake>();
		Hit(cake.gameObject, Make("plate"));
		Assert.True(cake.GetComponent<Rigidbody2D>().isKinematic);
	}
}
