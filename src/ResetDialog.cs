/*
 * First step of the reset chain. Init computes the points once and shows them, and Yes passes that
 * same value on to ResetCheckDialog, so every step shows the figure worked out before the reset.
 */
using UnityEngine;

public class ResetDialog : DialogBase {
	public UILabel label;
	public ResetCheckDialog resetCheck;
	private int getNp;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(){
		base.Init();
		getNp = Framework.Core.Instance.App.userData.CulcNaychiPoint();
		SetText(getNp);
	}

	public void OnPushYes(){
		resetCheck.Init(getNp);
		base.OnClose();
	}

	public void OnPushNo(){
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
	}

	public void SetText(int np){
		label.text = np.ToString();
	}
}
