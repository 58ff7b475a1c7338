/*
 * Last step of the reset chain: it shows the points figure it was given. OK hides the banner,
 * resets the statistics data and closes.
 */
using UnityEngine;

public class ResetCompDialog : DialogBase {
	public UILabel npLabel;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(int np){
		base.Init();
		SetText(np);
	}

	private void SetText(int np){
		npLabel.text = np.ToString();
	}

	public void OnPushOK(){
		InterstitialAdManager.Instance.OnHideBanner();
		Framework.Core.Instance.App.statisticsData.Reset();

		base.OnClose();
	}
}
