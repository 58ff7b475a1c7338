using System.Collections;
using System.Linq;
using UnityEngine;

public class GameMainAdManager : SingletonMonoBehaviour<GameMainAdManager>
{
	public bool isAdInit { get; private set; }

	[SerializeField] private iMobileNative[] imobileNative;
	[SerializeField]	private iMobileNativeWide[] imobileNativeWide;    

	private void Awake()
	{
#if UNITY_EDITOR
		isAdInit = true;
#else
		isAdInit = false;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			isAdInit = false;
		}
		else
		{
			InitNative();
			InitNativeWide();
		}
#endif
	}
	void Start () {
	}

	public IEnumerator Reload()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable || isAdInit) yield break;
		while (!NativeAdManager.Instance.isNativeLoaded) yield return null;
		InitNative();
		InitNativeWide();
	}
    
	public void InitNative()
	{
		foreach (var item in imobileNative.Select((n, i) => new {n, i}))
		{
			var adObject = NativeAdManager.nativeRectObj[item.i];
			if (adObject != null)
			{
				item.n.Initialize(adObject); 
			}
		}
	}

	public void InitNativeWide()
	{
		foreach (var item in imobileNativeWide.Select((n, i) => new {n, i}))
		{
			var adObject = NativeAdManager.nativeWideObj[item.i];
			if (adObject != null)
			{
				item.n.Initialize(adObject); 
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnDispNative()
	{
		foreach (var native in imobileNative)
		{
			native.OnDisp(); 
		}
	}

	public void OnHideNative()
	{
		foreach (var native in imobileNative)
		{
			native.OnHide(); 
		}
	}

	public void OnDispNativeWide()
	{
		foreach (var native in imobileNativeWide)
		{
			native.OnDisp(); 
		}
	}

	public void OnHideNativeWide()
	{
		foreach (var native in imobileNativeWide)
		{
			native.OnHide(); 
		}
	}
}
