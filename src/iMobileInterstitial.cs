/*
 * Serializable settings for one i-mobile full-screen ad. Initialize registers and starts the
 * Android spot, and OnDispInterstitial shows the ad by the same spot id. The iosId values are not
 * read.
 */
using System;

[Serializable]
public class iMobileInterstitial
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

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Initialize()
	{
		InitInterstitial(androId.PID, androId.MID, androId.SID);
	}

	void InitInterstitial(string PID, string MID, string SID)
	{
		//アプリ起動時にインタースティシャル広告データの取得を開始
		IMobileSdkAdsUnityPlugin.registerFullScreen(PID, MID, SID);
		IMobileSdkAdsUnityPlugin.start(SID);
	}

	public void OnDispInterstitial()
	{
		// Shows by the androId spot id, so Initialize must have run for this object first.
		IMobileSdkAdsUnityPlugin.show(androId.SID);
	}

}
