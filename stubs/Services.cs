// Stand-ins for the services behind the project's own managers: billing (ZIAPMgr), game services
// (ZPlatformCenterMgr) and analytics (ZAnalytics). No service is reached: each keeps and logs what
// it is given. The store answers every purchase unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	/// <summary>The store's answer for a product: unpaid. Only code among the tests may change it.</summary>
	public static Func<string, bool> Paid = product => false;

	public static void Purchase(string product, Action<bool> done)
	{
		bool paid = Paid(product);
		Engine.Record("purchase " + product + ": " + (paid ? "paid" : "unpaid"));
		done(paid);
	}

	public static bool Owns(string product)
	{
		bool paid = Paid(product);
		Engine.Record("restore " + product + ": " + (paid ? "owned" : "not owned"));
		return paid;
	}
}

public static class GameServices
{
	public static bool SignedIn { get; private set; }
	public static readonly Dictionary<string, int> Scores = new Dictionary<string, int>();
	public static readonly HashSet<string> Achievements = new HashSet<string>();

	internal static void Reset()
	{
		SignedIn = false;
		Scores.Clear();
		Achievements.Clear();
	}

	public static void SignIn()
	{
		SignedIn = true;
		Engine.Record("signed in");
	}

	public static void ReportScore(string leaderboard, int score)
	{
		Scores[leaderboard] = score;
		Engine.Record("score " + score + " on " + leaderboard);
	}

	public static void Unlock(string achievement)
	{
		Achievements.Add(achievement);
		Engine.Record("achievement " + achievement);
	}

	public static void Show(string screen) => Engine.Record("show " + screen);
}

public static class Analytics
{
	public static readonly List<string> Events = new List<string>();

	public static void LogEvent(string name, params object[] values)
	{
		string e = name + (values.Length > 0 ? " " + string.Join(" ", values) : string.Empty);
		Events.Add(e);
		Engine.Record("event " + e);
	}
}
