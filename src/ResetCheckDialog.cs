/*
 * Second confirmation step of a reset. Init receives the points figure from ResetDialog. Yes
 * resets the app data, opens ResetCompDialog with that figure and closes this dialog.
 */
using UnityEngine;

public class ResetCheckDialog : DialogBase {
	public ResetCompDialog resetComp;
	private int getNp;

	public void Init(int np){
		base.Init();
		getNp = np;
	}

	public void OnPushYes(){
		Framework.Core.Instance.App.Reset();
		resetComp.Init(getNp);
		base.OnClose();
	}

	public void OnPushNo(){
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
	}
}
