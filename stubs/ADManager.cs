// Stand-in for the game's ad and share service, which is not rebuilt: each call only writes its name
// and argument through Debug.Log.
using UnityEngine;

namespace UnityEngine.Advertisements {
}

public static class ADManager {
	public static bool showInterstitial;

	public static void ShowBannerNative (int position) { Debug.Log ("ADManager.ShowBannerNative " + position); }
	public static void HideBannerNative () { Debug.Log ("ADManager.HideBannerNative"); }
	public static void ShowBannerStandard (int position) { Debug.Log ("ADManager.ShowBannerStandard " + position); }
	public static void HideBannerStandard () { Debug.Log ("ADManager.HideBannerStandard"); }
	public static void BackPress () { Debug.Log ("ADManager.BackPress"); }
	public static void ShareURL () { Debug.Log ("ADManager.ShareURL"); }
	public static void MoreGameDortaRa () { Debug.Log ("ADManager.MoreGameDortaRa"); }
	public static void Failed () { Debug.Log ("ADManager.Failed"); }
	public static void Paused () { Debug.Log ("ADManager.Paused"); }
	public static void Cleared () { Debug.Log ("ADManager.Cleared"); }
}
