// Stand-in for the Chartboost SDK's Unity binding, not the SDK: there is no ad network here. It records
// what it is asked, each also in Host.log, and puts no ad on screen, so no impression is ever visible.
using UnityEngine;

namespace Chartboost {
	public static class CBBinding {
		public static bool started, paused;
		public static int interstitials;

		public static void init (string appId, string appSignature) {
			started = true;
			Host.log.Add ("ad sdk started for " + appId);
		}

		public static void pause (bool paused) {
			CBBinding.paused = paused;
			Host.log.Add ("ad sdk " + (paused ? "paused" : "resumed"));
		}

		public static void destroy () {
			started = false;
			Host.log.Add ("ad sdk shut down");
		}

		public static void showInterstitial (string location) {
			interstitials++;
			Host.log.Add ("ad interstitial asked");
		}

		public static bool isImpressionVisible () { return false; }
	}
}
