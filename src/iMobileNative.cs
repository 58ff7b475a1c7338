/*
 * Shows one native ad in a panel. Initialize copies the ad's title, description and sponsor text,
 * each behind a PR marker, and its image into whichever slots are assigned. It then stores the ad,
 * marks it loaded and shows the object. On each frame Update hands the stored ad to
 * IMobileNativeAdObject.CheckClickListener, and OnClickAd forwards a click to it. The
 * imobileSdkAds methods take string messages, and only the failure one reads its argument.
 */
using UnityEngine;

/// <summary>
/// アイモバで作ったpackageの専用スクリプト
/// </summary>
public class iMobileNative : MonoBehaviour {

	[System.Serializable]
	public class iMobileNativeParam
	{
		public UILabel AdTitle;
		public UILabel AdDescription;
		public UILabel AdSponcered;
		public UITexture AdImage;
		public GameObject AdEventObj;
	}
    public iMobileNativeParam nativeParam;

    public GameObject mAdFrame;
	/// <summary>
	/// Set only by Initialize and never cleared here, so OnDisp does nothing until an ad has
	/// arrived.
	/// </summary>
	public bool isAdLoaded;

    /// <summary>
    /// Null until Initialize runs; calling OnClickAd before then throws a NullReferenceException.
    /// </summary>
    IMobileNativeAdObject currentNativeAdDataForGameObject;

    /// <summary>
    /// Codes arrive as the second comma-separated field of the failure message; no member has the
    /// value 0.
    /// </summary>
    public enum RESPONCE
    {
        PERMISSION_ERRORS =	1,  // 広告取得リクエストが上限に達した
        DATA_DEFICIENCIES = 2,  // エラー発生(広告データの取得に失敗)
        IS_NOT_CONNECTED = 3,   // エラー発生(広告サーバーに接続できない)
        NETWORK_ERROR = 4,      // エラー発生(サーバー側のエラー)
        UNKNOWN_ERROR = 5,      // エラー発生(無効な広告枠登録ID／未知のエラー)
        DURING_THE_ADVERTISING_ACQUISITION = 6, // エラー発生（広告表示を失敗）
        ADVERTISEMENT_BROKEN = 7,   // エラー発生(広告データの破損)
        AD_DISPLAY_TIME_OUT = 8,    // 広告データ広告取得に失敗（タイムアウト）
        PERMISSION_ERROR = 9,   // エラー発生(IMobileSdkAdsSdkListener.Error)
    }

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () {
	}

	void Start () {

	}

	void Update () {
        IMobileNativeAdObject.CheckClickListener(currentNativeAdDataForGameObject);
	}

	/// <summary>
	/// Initialize
	/// </summary>
	/// <param name="nativeAdData">Native ad data.</param>
	public void Initialize(IMobileNativeAdObject nativeAdData){
		//広告枠に合わせて取り出して表示を更新
		if (nativeParam.AdTitle != null) {
			nativeParam.AdTitle.text = "［PR］ "+nativeAdData.AdTitle;
		}

		if (nativeParam.AdDescription != null) {
			nativeParam.AdDescription.text = "［PR］ "+nativeAdData.AdDescription;
		}

		if (nativeParam.AdSponcered != null) {
			nativeParam.AdSponcered.text = "［PR］ "+nativeAdData.AdSponserd;
		}

		// The ad frame is turned on only when an image slot is assigned.
		if (nativeParam.AdImage != null) {
			nativeParam.AdImage.mainTexture = nativeAdData.AdImage;

			mAdFrame.SetActive (true);
		}

		currentNativeAdDataForGameObject = nativeAdData;
		isAdLoaded = true;

		OnDisp ();
	}

	/// <summary>
	/// Raises the click ad event.
	/// </summary>
	public void OnClickAd(){
		currentNativeAdDataForGameObject.onSendClickEvent();
	}

	/// <summary>
	/// Ons the disp.
	/// </summary>
	public void OnDisp(){
		if (!gameObject.activeSelf && isAdLoaded) {
			gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Ons the hide.
	/// </summary>
	public void OnHide(){
		if (gameObject.activeSelf) {
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// アドセンスポットロードOKで受ける、GameObject名で命名。
	/// </summary>
	void imobileSdkAdsSpotDidReady(string value) {
	}


	/// <summary>
	/// アドセンスポット表示OKで受ける、GameObject名で命名。
	/// </summary>
	void imobileSdkAdsSpotDidShow(string value) {
	}


	/// <summary>
	/// アドセンスポットクリックOKで受ける、GameObject名で命名。
	/// </summary>
	void imobileSdkAdsSpotDidClick(string value) {
	}


	/// <summary>
	/// アドセンスポット閉じるタップで受ける、GameObject名で命名。
	/// </summary>
	void imobileSdkAdsSpotDidClose(string value) {
	}


	/// <summary>
	/// プリロード不成立で受ける、GameObject名で命名。
	/// 引数はスポットIDとエラーコード
	/// </summary>
    void imobileSdkAdsSpotDidFail(string spotIdAndFailReason) {

        // The message format is "spotId,code": "spot,3" gives id "spot" and IS_NOT_CONNECTED. A
        // message with no comma throws IndexOutOfRangeException and a non-numeric code throws
        // FormatException. A number outside 1–9 casts without error and matches no case.
        string id = spotIdAndFailReason.Split(',') [0];
        RESPONCE value = (RESPONCE)(int.Parse(spotIdAndFailReason.Split(',') [1]));
        switch (value) {

        case RESPONCE.PERMISSION_ERRORS:

            break;
        case RESPONCE.DATA_DEFICIENCIES:

            break;
        case RESPONCE.IS_NOT_CONNECTED:

            break;
        case RESPONCE.NETWORK_ERROR:

            break;
        case RESPONCE.UNKNOWN_ERROR:

            break;
        case RESPONCE.DURING_THE_ADVERTISING_ACQUISITION:

            break;
        case RESPONCE.ADVERTISEMENT_BROKEN:

            break;
        case RESPONCE.AD_DISPLAY_TIME_OUT:

            break;
        case RESPONCE.PERMISSION_ERROR:

            break;
        }
    }
}
