using UnityEngine;

public class InterstitialAdManager : SingletonMonoBehaviour<InterstitialAdManager>
{
	public bool isAdInit { get; private set; }

	public GameObject medRectClose;
	
	[SerializeField] private iMobileInterstitial imobileInterstitial;
	[SerializeField] private iMobileInterstitial imobileInterstitial_stageClear;
	[SerializeField] private iMobileBanner imobileBanner;
	[SerializeField] private iMobileMedRect imobileMedRect;

	private void Awake()
	{
		if (!existInstance())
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
				imobileInterstitial.Initialize();
				imobileInterstitial_stageClear.Initialize();
				imobileBanner.Initialize();
				imobileMedRect.Initialize();
				isAdInit = true;
			}
#endif
			DontDestroyOnLoad(gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Reload()
	{
		if (!isAdInit)
		{
#if UNITY_EDITOR
			isAdInit = true;
#else
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				isAdInit = false;
			}
			else
			{
				imobileBanner.Initialize(); 
				imobileMedRect.Initialize();
				isAdInit = true;
			}
#endif
		}
	}

	public void OnDispInterstitial()
	{
		imobileInterstitial.OnDispInterstitial();
	}

	public void OnDispInterstitialStageClear()
	{
		imobileInterstitial_stageClear.OnDispInterstitial();
	}
	
	public void OnDispBanner()
	{
		if (isAdInit)
		{
			imobileBanner.OnDispBanner(); 
		}
	}

	public void OnHideBanner()
	{
		imobileBanner.OnHideBanner();
	}

	public void OnDispMedRect()
	{
		if (isAdInit)
		{
			medRectClose.SetActive(true);
			imobileMedRect.OnDispMedRect();
		}
	}

	public void OnHideMedRect()
	{
		medRectClose.SetActive(false);
		imobileMedRect.OnHideMedRect();
	}
}
