// Stand-in for the Unity Ads service (UnityEngine.Advertisements), not the service: no ad is
// fetched or shown; it prints what was asked.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			System.Console.WriteLine("ad service initialized for " + appId);
		}

		/// <summary>Ready once initialized.</summary>
		public static bool isReady(string zoneId) { return isInitialized; }

		public static void Show() { System.Console.WriteLine("video ad shown"); }
	}
}
