/*
 * Same pattern as the banner with the MEDRECT ad type. Initialize registers the Android spot,
 * shows it at AlignPos and ValignPos, hides it at once and stores the returned id. OnDispMedRect
 * and OnHideMedRect toggle that id.
 */
using System;

[Serializable]
public class iMobileMedRect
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

	private void InitBanner(string PID, string MID, string SID)
	{
		IMobileSdkAdsUnityPlugin.registerInline(PID, MID, SID);
		IMobileSdkAdsUnityPlugin.start(SID);

		// Showing and then hiding keeps one created view, whose visibility the display methods
		// switch, instead of creating a new view each time.
		openAdId = IMobileSdkAdsUnityPlugin.show(SID, IMobileSdkAdsUnityPlugin.AdType.MEDRECT, AlignPos, ValignPos, true);
		OnHideMedRect();
	}
	
	public void OnDispMedRect()
	{
		IMobileSdkAdsUnityPlugin.setVisibility(openAdId, true);
	}
	
	public void OnHideMedRect()
	{
		IMobileSdkAdsUnityPlugin.setVisibility(openAdId, false);
	}
}
