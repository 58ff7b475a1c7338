// Stands in for the i-mobile ads SDK's Unity plugin: IMobileSdkAdsUnityPlugin (spots registered, banners
// and full-screen ads shown, native ad data), IMobileNativeAdParams and IMobileNativeAdObject. No network:
// each call says what was asked on one line, and native ads come back blank (no text, a blank picture).
using System;
using System.Collections.Generic;
using UnityEngine;

public class IMobileSdkAdsUnityPlugin {
	public enum AdType { BANNER = 0, MEDRECT = 1 }
	public enum AdAlignPosition { LEFT, CENTER, RIGHT }
	public enum AdValignPosition { BOTTOM, TOP, MIDDLE }

	// What each ad view shows; a view's id is its index + 1.
	static readonly List<string> views = new List<string>();

	public static void registerInline(string partnerId, string mediaId, string spotId) {
		Console.WriteLine("[ads] i-mobile register inline spot " + spotId + " (partner " + partnerId + ", media " + mediaId + ")");
	}

	public static void registerFullScreen(string partnerId, string mediaId, string spotId) {
		Console.WriteLine("[ads] i-mobile register full screen spot " + spotId + " (partner " + partnerId + ", media " + mediaId + ")");
	}

	public static void start(string spotId) {
		Console.WriteLine("[ads] i-mobile start spot " + spotId);
	}

	public static int show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, bool sizeAdjust) {
		views.Add((adType == AdType.BANNER ? "banner" : "medium rectangle") + " spot " + spotId);
		Console.WriteLine("[ads] i-mobile show " + views[views.Count - 1] + " at " + valignPosition + " " + alignPosition + " (view " + views.Count + ")");
		return views.Count;
	}

	public static void show(string spotId) {
		Console.WriteLine("[ads] i-mobile show full screen spot " + spotId);
	}

	public static void setVisibility(int adViewId, bool visible) {
		string view = adViewId >= 1 && adViewId <= views.Count ? views[adViewId - 1] : "unknown";
		Console.WriteLine("[ads] i-mobile " + (visible ? "shown " : "hidden ") + view + " (view " + adViewId + ")");
	}

	/// <summary>Hands the callback the number of native ads asked for, at once.</summary>
	public static void getNativeAdData(string spotId, IMobileNativeAdParams nativeAdParams, Action<IMobileNativeAdObject[]> callBack, bool flag) {
		IMobileNativeAdObject[] ads = new IMobileNativeAdObject[Math.Max(0, nativeAdParams.requestAdCount)];
		for (int i = 0; i < ads.Length; i++) ads[i] = new IMobileNativeAdObject(spotId, nativeAdParams.nativeImageGetFlag);
		Console.WriteLine("[ads] i-mobile native ads spot " + spotId + ": " + ads.Length + " given");
		if (callBack != null) callBack(ads);
	}
}

public class IMobileNativeAdParams {
	public int requestAdCount;
	public bool nativeImageGetFlag;
}

public class IMobileNativeAdObject {
	readonly string spotId;

	public string AdTitle { get; private set; } = "";
	public string AdDescription { get; private set; } = "";
	public string AdSponserd { get; private set; } = "";
	public Texture2D AdImage { get; private set; }

	internal IMobileNativeAdObject(string spotId, bool withImage) {
		this.spotId = spotId;
		if (withImage) AdImage = new Texture2D(1, 1);
	}

	public void onSendClickEvent() {
		Console.WriteLine("[ads] i-mobile native ad clicked spot " + spotId);
	}

	/// <summary>Clicks reach this stand-in only through onSendClickEvent, so none is ever pending here.</summary>
	public static void CheckClickListener(IMobileNativeAdObject adObject) { }
}
