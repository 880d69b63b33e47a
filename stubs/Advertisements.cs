// Stand-in for the ads plugin (UnityEngine.Advertisements): no ad is served. Showing one is logged,
// and the host, as the viewer, says how the ad that is showing ends.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static ShowOptions s_showing;

		/// <summary>Set by the host: whether the ad network has an ad ready.</summary>
		public static bool Ready = true;

		internal static void Reset()
		{
			Ready = true;
			s_showing = null;
		}

		public static bool IsReady(string placementId) => Ready;

		public static void Show(string placementId) => Show(placementId, null);

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Engine.Record("ad " + placementId);
			s_showing = showOptions;
		}

		/// <summary>The host: the ad that is showing ends so.</summary>
		public static void End(ShowResult result)
		{
			ShowOptions options = s_showing;
			s_showing = null;
			Engine.Record("ad ended: " + result);
			options?.resultCallback?.Invoke(result);
		}
	}
}
