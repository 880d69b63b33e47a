// The engine's part that the scene file plays in Unity: builds the game's scene in code, every
// object and value that GameScene and its managers use.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GameSceneBuilder
{
	/// <summary>
	/// The index of a mode names its leaderboard save key, and the same list becomes m_listModes,
	/// so modes and leaderboards line up by index.
	/// </summary>
	static readonly string[] Modes = { "CLASSIC", "HARD", "ENDLESS" };

	public static GameScene Build()
	{
		// AddComponent wakes a script at once here, so ZGameMgr's Awake sets ZGameMgr.instance
		// before any later line reads it.
		ZGameMgr game = new GameObject("ZGameMgr").AddComponent<ZGameMgr>();
		game.m_listLeaderboard = new List<ZGameMgr.Leaderboard>();
		for (int i = 0; i < Modes.Length; i++)
		{
			// saveName is "Level" for the first mode and "Level1", "Level2" after it;
			// leaderboardAndroid lowercases the mode, as in "leaderboard_hard".
			game.m_listLeaderboard.Add(new ZGameMgr.Leaderboard { name = Modes[i], saveName = i == 0 ? "Level" : "Level" + i, leaderboardAndroid = "leaderboard_" + Modes[i].ToLowerInvariant() });
		}
		game.LIKEUS_URL_ANDROID = "https://example.com/likeus";
		game.RATEUS_URL_ANDROID = "https://example.com/rateus";
		game.MOREGAMES_URL_ANDROID = "https://example.com/moregames";
		game.FOLLOWUS_URL_ANDROID = "https://example.com/followus";
		game.GAME_HASHTAG = "#mygame";

		GameScene scene = new GameObject("GameScene").AddComponent<GameScene>();
		// Each public instance field of GameScene typed GameObject, AudioClip or a Component gets
		// a fresh object named after the field; other fields keep their defaults until they are
		// set below.
		foreach (FieldInfo f in typeof(GameScene).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue(scene, new GameObject(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(scene, new AudioClip { name = f.Name });
			else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(scene, new GameObject(f.Name).AddComponent(f.FieldType));
		}
		// The loop above made these as bare GameObjects, so the particle systems must be added
		// after it.
		foreach (GameObject o in new[] { scene.m_objectParticleBlood, scene.m_objectParticlePerfect, scene.m_objectHitParticle, scene.m_objectPerfectSuccess })
		{
			o.AddComponent<ParticleSystem>();
		}
		scene.m_colorTextSuccess = new Color(0f, 1f, 0f);
		scene.m_listModes = new List<string>(Modes);
		// Sixteen prices, 100 to 1600 in steps of 100, as many as the shop birds built below.
		scene.m_listPrices = new List<int> { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600 };
		scene.m_listButtons = new List<GameObject> { new GameObject("play button") };
		scene.m_listLeftObjects = new List<GameObject>();
		scene.m_listRightObjects = new List<GameObject>();
		scene.m_listBirds = new List<GameObject>();
		// A level's target seconds and tolerance; each round of the list adds a second.
		scene.m_listLevelDesign = new List<Vector3>
		{
			new Vector3(1f, 0.5f), new Vector3(1.5f, 0.5f), new Vector3(2f, 0.5f), new Vector3(1.25f, 0.25f),
			new Vector3(1.75f, 0.25f), new Vector3(1f, 0.25f), new Vector3(2f, 0.25f), new Vector3(1.5f, 0.125f)
		};

		GameObject shop = scene.m_objectShop;
		// The shop starts 900 below and hidden, the same closed state that ShopScene.Back tweens
		// it to.
		shop.transform.localPosition = new Vector3(0f, -900f);
		shop.SetActive(false);
		// ShopScene has its own root object, so hiding the shop leaves it active.
		ShopScene shopScene = new GameObject("ShopScene").AddComponent<ShopScene>();
		shopScene.m_objectShopPage = Child(shop, "shop page");
		shopScene.m_objectIAPPage = Child(shop, "coins page");
		shopScene.m_textCoins = Child(shop, "m_textShopCoins").AddComponent<Text>();
		scene.m_listShopBirds = new List<ShopBird>();
		for (int i = 0; i < 16; i++)
		{
			// Each bird image sits under the shop page, so it is shown only while the shop and
			// that page are active.
			scene.m_listShopBirds.Add(new ShopBird { objectImage = Child(shopScene.m_objectShopPage, "bird " + i) });
		}

		ZRewardsMgr rewards = new GameObject("ZRewardsMgr").AddComponent<ZRewardsMgr>();
		rewards.m_objectShopButton = new GameObject("shop button");
		RewardParticleForce force = new GameObject("RewardParticleForce").AddComponent<RewardParticleForce>();
		force.m_objectParticle = Child(force.gameObject, "confetti");
		force.m_objectParticle.AddComponent<ParticleSystem>();
		force.m_objectParticle2 = Child(force.gameObject, "sparkles");
		force.m_objectParticle2.AddComponent<ParticleSystem>();
		force.m_audioCelebrate = new AudioClip { name = "m_audioCelebrate" };
		for (int i = 0; i < 5; i++)
		{
			GameObject coin = new GameObject("coin " + i);
			// With gravityScale 0 the body step adds no gravity, so a coin moves only by the
			// velocity it is given.
			coin.AddComponent<Rigidbody2D>().gravityScale = 0f;
			coin.AddComponent<EmojiRewardParticle>().m_objectTarget = scene.m_textHit.gameObject;
			coin.SetActive(false);
			force.m_coinObj.Add(coin);
		}
		return scene;
	}

	/// <summary>
	/// The parent setter keeps the world position, so a child made under the shop at (0, -900) gets
	/// localPosition (0, 900) and stays at the world origin.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
