using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test runs on an empty engine with a PlayerPrefs folder of its own; no script may throw.</summary>
public abstract class SceneTest : IDisposable
{
	protected const float F = 1f / 60f;
	protected static readonly string[] MissWords = { "Woo!", "Yo!", "Hey!", "Zup!", "Ye!", "Miss!", "Here", "Here!" };
	readonly string m_dataPath = Path.Combine(Path.GetTempPath(), "unity-game-tests", Guid.NewGuid().ToString());

	protected SceneTest() => Engine.Reset(m_dataPath);

	public void Dispose()
	{
		if (Directory.Exists(m_dataPath)) Directory.Delete(m_dataPath, true);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>The game's scene as example/ builds it, after its first frame.</summary>
	protected static GameScene StartGame(bool agree = true)
	{
		GameScene game = GameSceneBuilder.Build();
		Engine.Frame(F);
		if (agree) game.DisclaimerAgree();
		return game;
	}

	/// <summary>The phone thrown up, in the air for about airSeconds, and caught.</summary>
	protected static void Throw(float airSeconds)
	{
		Accel(3f, 0.1f);
		Accel(0f, airSeconds);
		Accel(2f, 0.1f);
		Accel(1f, F);
	}

	protected static void Accel(float g, float seconds)
	{
		Input.acceleration = new Vector3(0f, 0f, -g);
		Engine.Run(seconds, F);
	}

	protected static void Key(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame(F);
	}

	protected static void Hit(GameObject target, GameObject other) => target.SendMessage("OnCollisionEnter2D", new Collision2D(other));

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject o = new GameObject(name);
		foreach (Type t in components) o.AddComponent(t);
		return o;
	}

	protected static bool Logged(string line) => Engine.Log.Contains(line);
}
