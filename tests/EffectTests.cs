using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void RewardCoinsFlyToTheCounterAndTheLKeyPutsThemBack()
	{
		GameScene game = StartGame(false);
		RewardParticleForce force = RewardParticleForce.Instance;
		force.ActivateRewardsEffect(22);
		Assert.All(force.m_coinObj, c => Assert.True(c.activeSelf));
		Assert.True(force.m_objectParticle.GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(2.5f);
		Assert.Equal("22/100", game.m_textHit.text);
		Assert.All(force.m_coinObj, c => Assert.Equal(game.m_textHit.transform.position, c.transform.position));
		Key(KeyCode.L);
		Assert.All(force.m_coinObj, c => Assert.Equal(force.transform.position, c.transform.position));
	}

	[Fact]
	public void ATapParticleRisesFadesAndDisappears()
	{
		EmojiTapParticle particle = Make("tap", typeof(Image), typeof(EmojiTapParticle)).GetComponent<EmojiTapParticle>();
		particle.m_objectTarget = Make("target");
		Engine.Frame(F);
		particle.enableParticle(true);
		Engine.Run(0.2f);
		Assert.True(particle.transform.position.y > 0.3f);
		Engine.Run(0.3f);
		Assert.False(particle.gameObject.activeSelf);
		Assert.Equal(1f, particle.transform.position.y, 3);
	}

	[Fact]
	public void TheCameraShakesThenSettles()
	{
		ZCameraMgr camera = Make("camera", typeof(ZCameraMgr)).GetComponent<ZCameraMgr>();
		camera.transform.position = new Vector3(1f, 2f, -10f);
		Engine.Frame(F);
		camera.DoShake();
		Engine.Frame(F);
		Assert.NotEqual(new Vector3(1f, 2f, -10f), camera.transform.position);
		Engine.Run(0.3f);
		Assert.False(camera.Shaking);
		Assert.Equal(new Vector3(1f, 2f, -10f), camera.transform.position);
		Assert.Equal(Vector3.zero, camera.transform.eulerAngles);
	}

	static float Z(GameObject o) => (o.transform.localEulerAngles.z + 180f) % 360f - 180f;

	[Fact]
	public void TheRotatorSwingsBetweenThirtyAndMinusThirty()
	{
		GameObject o = Make("sign", typeof(Rotator));
		Engine.Run(1.01f);
		Assert.Equal(30f, Z(o), 1);
		Engine.Run(1.01f);
		Assert.Equal(-30f, Z(o), 1);
		Engine.Run(1f);
		Assert.Equal(30f, Z(o), 1);
	}

	static float Extreme(System.Func<float> value, float seconds, int sign)
	{
		float extreme = value();
		for (float t = 0f; t < seconds; t += F)
		{
			Engine.Frame(F);
			extreme = sign * value() > sign * extreme ? value() : extreme;
		}
		return extreme;
	}

	[Fact]
	public void ScalersAndHeartbeatsPulse()
	{
		GameObject enemy = Make("enemy", typeof(ZEnemyScaler));
		GameObject heart = Make("heart", typeof(ZHeartbeatAnim));
		Assert.Equal(1.3f, Extreme(() => heart.transform.localScale.x, 0.5f, 1), 2);
		Assert.Equal(0.6f, Extreme(() => enemy.transform.localScale.y, 0.6f, -1), 2);
		Assert.Equal(1f, Extreme(() => heart.transform.localScale.x, 1f, 1), 2);
		Assert.Equal(1.3f, Extreme(() => heart.transform.localScale.x, 0.6f, 1), 2);
		Assert.Equal(1f, Extreme(() => enemy.transform.localScale.y, 0.6f, 1), 2);
	}

	[Fact]
	public void BlinkersBlinkUntilTheAKeyAndFlyersFadeIn()
	{
		ZBlinker blinker = Make("blink", typeof(Image), typeof(ZBlinker)).GetComponent<ZBlinker>();
		blinker.m_isUnityUI = true;
		Engine.Run(1.05f);
		Assert.Equal(255f, blinker.GetComponent<Image>().color.a);
		Engine.Run(1f);
		Assert.Equal(0f, blinker.GetComponent<Image>().color.a);
		Key(KeyCode.A);
		Engine.Run(2f);
		Assert.Equal(0f, blinker.GetComponent<Image>().color.a);
		GameObject flyer = Make("flyer", typeof(SpriteRenderer));
		flyer.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		flyer.AddComponent<ZFlyAnimator>();
		Engine.Run(1f);
		Assert.Equal(0.5f, flyer.GetComponent<SpriteRenderer>().color.a, 1);
		Engine.Run(1.05f);
		Assert.Equal(1f, flyer.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void TheTutorialHandLoopsAndTheWaterMovesAndWraps()
	{
		TutorialHandAnimator hand = Make("hand", typeof(SpriteRenderer), typeof(TutorialHandAnimator)).GetComponent<TutorialHandAnimator>();
		hand.m_spriteDown = new Sprite();
		hand.m_spriteUp = new Sprite();
		hand.AnimateUpperRight(new Vector3(1f, 1f));
		Assert.Same(hand.m_spriteDown, hand.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(0.61f);
		Assert.Equal(new Vector3(4f, 9f), hand.transform.position);
		Assert.Same(hand.m_spriteUp, hand.GetComponent<SpriteRenderer>().sprite);
		Engine.Run(0.8f);
		Assert.Same(hand.m_spriteDown, hand.GetComponent<SpriteRenderer>().sprite);
		Assert.True(hand.transform.position.y < 3f);
		GameObject water = Make("water", typeof(ZWaterMover));
		water.transform.localPosition = new Vector3(-10.9f, 0f);
		Engine.Run(1f);
		Assert.InRange(water.transform.localPosition.x, 8.4f, 8.7f);
	}

	[Fact]
	public void ABeziersPointGoesByLength()
	{
		LTBezier curve = new LTBezier(Vector3.zero, Vector3.zero, Vector3.zero, new Vector3(4f, 0f), 0.01f);
		Assert.Equal(4f, curve.length, 2);
		Assert.Equal(Vector3.zero, curve.point(0f));
		Assert.Equal(2f, curve.point(0.5f).x, 1);
		Assert.Equal(1f, curve.point(0.25f).x, 1);
		Assert.Equal(4f, curve.point(1f).x, 2);
	}

	[Fact]
	public void SoundHandlersPlayARandomClipAtARandomVolume()
	{
		SFXHandler sounds = new SFXHandler { m_listAudio = new List<AudioClip> { new AudioClip { name = "a" }, new AudioClip { name = "b" } } };
		for (int i = 0; i < 20; i++) sounds.PlaySFX();
		Assert.Equal(new[] { "sound a", "sound b" }, Engine.Log.Distinct().OrderBy(l => l));
		Engine.Log.Clear();
		sounds.PlaySFXRandomPitch();
		string[] played = Engine.Log.Single().Split(' ');
		Assert.InRange(float.Parse(played[3]), 0.1f, 0.6f);
	}

	[Fact]
	public void AnAndroidMessageCompletesWithYesAndGoes()
	{
		MNAndroidMessage message = MNAndroidMessage.Create("Saved", "Your bird is ready");
		MNDialogResult? result = null;
		message.OnComplete = r => result = r;
		Assert.True(Logged("dialog: Saved: Your bird is ready [Ok]"));
		Engine.Answer(true);
		Engine.Frame(F);
		Assert.Equal(MNDialogResult.YES, result);
		Assert.Null(GameObject.Find("AndroidPopUp"));
	}
}
