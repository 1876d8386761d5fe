// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), which can't be had here: only what the
// ads script uses. There is no ad network: after Initialize every placement is ready, a show is
// printed and ends at once, and the shown placement is ready again on the next frame.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;
		internal static readonly HashSet<string> shown=new HashSet<string>();

		public static bool isShowing => false;

		public static void Initialize(string gameId)
		{
			initialized=true;
		}

		public static bool IsReady(string placementId="default")
		{
			return initialized && !shown.Contains(placementId);
		}

		public static void Show(string placementId="default")
		{
			Debug.Log("Unity Ads shows "+placementId);
			shown.Add(placementId);
			Engine.Later(() => shown.Remove(placementId));
		}
	}
}
