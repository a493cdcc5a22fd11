// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: it prints what was asked and
// reaches no ad network.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId)
		{
			Initialize (gameId, false);
		}

		public static void Initialize (string gameId, bool testMode)
		{
			Console.WriteLine ("Advertisement.Initialize " + gameId + (testMode ? " in test mode" : ""));
		}

		public static void Show ()
		{
			Console.WriteLine ("Advertisement.Show: an ad is asked for");
		}
	}
}
