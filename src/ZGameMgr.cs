/*
 * Holds the game-wide settings: a leaderboard per mode, the store and social links, the hashtag
 * and a pause flag. Awake publishes the instance. An app pause raises the flag, and only Resume
 * lowers it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZGameMgr : MonoBehaviour
{
	[Serializable]
	public class Leaderboard
	{
		public string name;

		public string saveName;

		public string leaderboardAndroid;
	}

	public static ZGameMgr instance;

	public bool isPause;

	public List<Leaderboard> m_listLeaderboard;

	public string LIKEUS_URL_ANDROID;

	public string RATEUS_URL_ANDROID;

	public string MOREGAMES_URL_ANDROID;

	public string FOLLOWUS_URL_ANDROID;

	public string GAME_HASHTAG;

	private void Awake()
	{
		instance = this;
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			isPause = true;
		}
	}

	public void Resume()
	{
		isPause = false;
	}
}
