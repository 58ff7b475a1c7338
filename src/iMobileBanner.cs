/*
 * Serializable settings for one i-mobile banner. Initialize registers the Android spot, shows the
 * banner at the chosen alignment and hides it at once. It keeps the returned ad id, which
 * OnDispBanner and OnHideBanner use to toggle visibility. Only the androId values are read.
 */
using System;
using UnityEngine;

[Serializable]
public class iMobileBanner
{
	[Serializable]
	public class iMobileID
	{
		public string PID;
		public string MID;
		public string SID;
	}
	
	public iMobileID androId;
	public iMobileID iosId;

	public IMobileSdkAdsUnityPlugin.AdAlignPosition AlignPos;
	public IMobileSdkAdsUnityPlugin.AdValignPosition ValignPos;

	private int openAdId;

	public void Initialize()
	{
		InitBanner(androId.PID, androId.MID, androId.SID);
	}

	void InitBanner(string PID, string MID, string SID)
	{
		IMobileSdkAdsUnityPlugin.registerInline(PID, MID, SID);
		IMobileSdkAdsUnityPlugin.start(SID);

		// The view is created once here; the display methods only switch the visibility of this
		// id.
		openAdId = IMobileSdkAdsUnityPlugin.show(SID, IMobileSdkAdsUnityPlugin.AdType.BANNER, AlignPos, ValignPos, true);
		OnHideBanner();
	}

	public void OnDispBanner()
	{
		IMobileSdkAdsUnityPlugin.setVisibility(openAdId, true);
	}
	
	public void OnHideBanner()
	{
		IMobileSdkAdsUnityPlugin.setVisibility(openAdId, false);
	}
}
