// Stand-ins for the outside libraries the game's scripts use: the tk2d 2D toolkit's components,
// the CNJoystick on-screen joystick, the GameAnalytics service (each event is written to standard
// output, nothing more), Unity Ads and MoPub (ad services with no network: a video ad fails at
// once, an interstitial request loads a blank one at once) and Tapjoy's event types.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour { }
public class tk2dUIItem : MonoBehaviour { }

public class tk2dSprite : MonoBehaviour {
	public Color color;
}

public class tk2dClippedSprite : tk2dSprite {
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dUIProgressBar : MonoBehaviour {
	float value;
	public float Value { get => value; set => this.value = Math.Clamp(value, 0, 1); }
}

/// <summary>Enable and Disable switch the joystick's input on and off.</summary>
public class CNJoystick : MonoBehaviour {
	public void Enable() => enabled = true;
	public void Disable() => enabled = false;
}

public class MoPubManager {
	public enum INTERSTITIAL_STATES { NOT_LOADED, LOADED }
	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE;
}

public static class MoPub {
	public static void RequestInterstitialAd(string adUnitId) => MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.LOADED;

	public static void ShowInterstitialAd(string adUnitId) {
		Console.WriteLine("interstitial ad shown: " + adUnitId);
		MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.NOT_LOADED;
	}
}

public class TapjoyEvent { }
public class TapjoyEventRequest { }

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public static class GameAnalytics {
		public static void NewDesignEvent(string eventName) => Console.WriteLine("analytics: " + eventName);
		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
			Console.WriteLine($"analytics: {status} {progression01}:{progression02}:{progression03} {score}");
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static void Show(string zoneId, ShowOptions options) => options.resultCallback(ShowResult.Failed);
	}
}
