// Stand-ins for the three ad networks, which are not rebuilt and reach no network: Unity Ads
// (UnityEngine.Advertisements), Audience Network (AudienceNetwork) and Heyzap. Each Show writes one
// line naming the network, the ad and where it shows; readiness is a flag that the example and
// the tests set.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Every ad line shown, for the tests to read.</summary>
public static class AdLog {
	public static readonly List<string> shown = new List<string> ();

	public static void Show (string line) {
		shown.Add (line);
		Console.WriteLine (line);
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready;
		/// <summary>What the viewer does with a rewarded video.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady () => ready;

		public static void Show (string zone, ShowOptions options = null) {
			AdLog.Show ("Unity Ads: " + zone + " video, full screen");
			options?.resultCallback (result);
		}
	}
}

namespace AudienceNetwork {
	public enum AdSize { BANNER_HEIGHT_50 }
	public enum AdPosition { TOP, BOTTOM }

	public class InterstitialAd {
		string id;
		public InterstitialAd (string placementId) { id = placementId; }
		public void Register (GameObject gameObject) {}
		public void LoadAd () {}
		public void Show () => AdLog.Show ("Audience Network: interstitial " + id + ", full screen");
	}

	public class AdView {
		string id;
		public bool disposed;
		public AdView (string placementId, AdSize size) { id = placementId; }
		public void Register (GameObject gameObject) {}
		public void LoadAd () {}
		public void Show (AdPosition position) => AdLog.Show ("Audience Network: banner " + id + " at " + position);
		public void Dispose () => disposed = true;
	}
}

namespace Heyzap {
	public static class HZInterstitialAd {
		public static bool available;
		public static bool IsAvailable () => available;
		public static void Show () => AdLog.Show ("Heyzap: interstitial, full screen");
	}
}
