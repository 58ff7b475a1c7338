/*
 * Loads i-mobile native ad data for two layouts and publishes it in static arrays that
 * GameMainAdManager reads by index. Start registers both ad spots with the Android ids, then waits
 * until both receive callbacks have fired. isNativeLoaded is true only once both arrays have
 * arrived. Reload sends the requests again only if they were never sent and the network is
 * reachable.
 */
using Framework;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class iMobileID
{
	public string PID;
	public string MID;
	public string SID;
}

[Serializable]
public class NativeID
{
	public iMobileID android;
	public iMobileID ios;
}

public class NativeAdManager : SingletonMonoBehaviour<NativeAdManager>
{
	private const int NATIVE_RECT_NUM = 3; //Native広告スクリプトが貼り付けられた数
	private const int NATIVE_WIDE_NUM = 4; //NativeWide広告スクリプトが貼り付けられた数

	public bool isAdInit { get; private set; }
	/// <summary>
	/// True only after both receive callbacks have run; GameMainAdManager.Reload waits on this.
	/// </summary>
	public bool isNativeLoaded
	{
		get { return isRectLoaded && isWideLoaded; }
	}
	public NativeID nativeRectId;
	public NativeID nativeWideId;
	private bool isRectLoaded;
	private bool isWideLoaded;
	
	/// <summary>
	/// Static so other classes can read them without the instance; each is null until its callback
	/// runs, then replaced by the latest array.
	/// </summary>
	public static IMobileNativeAdObject[] nativeRectObj;
	public static IMobileNativeAdObject[] nativeWideObj;

	private void Awake()
	{
		// Flags are reset and the object kept across scene loads only when existInstance() is
		// false.
		if (!existInstance())
		{
			isRectLoaded = false;
			isWideLoaded = false;
			isAdInit = false;
			DontDestroyOnLoad(gameObject);
		}
	}

	// Use this for initialization
	private IEnumerator Start()
	{
		// When offline at start, nothing is requested and isAdInit stays false, so Reload can try
		// later.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			yield break;
		}

		// Only the android ids are used, whatever the platform.
		InitNative(nativeRectId.android.PID,nativeRectId.android.MID, nativeRectId.android.SID);
		InitNativeWide(nativeWideId.android.PID,nativeWideId.android.MID, nativeWideId.android.SID);
		isAdInit = true;
		
		// Keeps the coroutine alive until both loads have reported; nothing runs after the loop.
		while (!isRectLoaded || !isWideLoaded)
		{
			yield return null;
		}
	}

	public void Reload()
	{
		// isAdInit is set as soon as the requests are sent, not when data arrives, so Reload never
		// repeats a request that is still loading.
		if (Application.internetReachability == NetworkReachability.NotReachable || isAdInit) return;
		InitNative(nativeRectId.android.PID,nativeRectId.android.MID, nativeRectId.android.SID);
		InitNativeWide(nativeWideId.android.PID,nativeWideId.android.MID, nativeWideId.android.SID);
		isAdInit = true;
	}
    
	public void InitNative(string PID, string MID, string SID)
	{
		IMobileSdkAdsUnityPlugin.registerInline(PID, MID, SID);
		IMobileSdkAdsUnityPlugin.start(SID);

		IMobileNativeAdParams paramItem = new IMobileNativeAdParams();
		paramItem.requestAdCount = NATIVE_RECT_NUM;
		paramItem.nativeImageGetFlag = true;

		// Runs when the SDK returns ads; the array replaces the previous one.
		Action<IMobileNativeAdObject[]> receiveCallback = delegate(IMobileNativeAdObject[] adArray)
		{
			nativeRectObj = adArray;
			isRectLoaded = true;
		};

		IMobileSdkAdsUnityPlugin.getNativeAdData(SID, paramItem, receiveCallback, true);
	}

	public void InitNativeWide(string PID, string MID, string SID)
	{
		IMobileSdkAdsUnityPlugin.registerInline(PID, MID, SID);
		IMobileSdkAdsUnityPlugin.start(SID);

		IMobileNativeAdParams paramItem = new IMobileNativeAdParams();
		paramItem.requestAdCount = NATIVE_WIDE_NUM;
		paramItem.nativeImageGetFlag = true;

		Action<IMobileNativeAdObject[]> receiveCallback = delegate(IMobileNativeAdObject[] adArray)
		{
			nativeWideObj = adArray;
			isWideLoaded = true;
		};

		IMobileSdkAdsUnityPlugin.getNativeAdData(SID, paramItem, receiveCallback, true);
	}
}
