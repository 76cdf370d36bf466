using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share static state (PlayerPrefs, the loaded scene), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a new save with no ad ready, and loads the example's scenes.</summary>
public abstract class Play {
	protected Play () {
		PlayerPrefs.DeleteAll ();
		Advertisement.ready = false;
		Advertisement.result = ShowResult.Finished;
		HZInterstitialAd.available = false;
		AdLog.shown.Clear ();
		main_UI.isFromNext = false;
		Scenes.register ();
	}

	/// <summary>Loads the scene and runs its first frame, in which its scripts start.</summary>
	protected static void open (string scene) {
		Engine.Load (scene);
		Engine.Frame ();
	}

	protected static string text (GameObject label) => label.GetComponent<UnityEngine.UI.Text> ().text;
}
