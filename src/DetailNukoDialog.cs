/*
 * Fills the character detail labels once in Init from the app's nyachiData; nothing updates them
 * while the dialog is open.
 */
using UnityEngine;

public class DetailNukoDialog : DialogBase {
	public UILabel nameLabel;
	public UILabel lvLabel;
	public UILabel spdLabel;
	public UILabel detailLabel;
	public UILabel tpsLabel;


	void Start () {
	
	}

	// 初期化
	public void Init(){
		base.Init();
		SetLabelText( lvLabel , "Lv." + Framework.Core.Instance.App.nyachiData.level );
		SetLabelText( spdLabel , "タップ調理量：" + Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.CpT, true) );
		SetLabelText( detailLabel , Framework.Core.Instance.App.nyachiData.description );
		// The per-tap count is CpT divided by 50; for example, a CpT of 100 shows 2 per tap.
		SetLabelText( tpsLabel , "おにぎり" + Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.CpT / 50.0m, true) + "個を作る/1タップ");
		SetLabelText( nameLabel , Framework.Core.Instance.App.nyachiData.name );
	}

	/// <summary>
	/// This is declared without override, so it hides the base OnClose. The banner is hidden only
	/// when the call goes through a DetailNukoDialog reference.
	/// </summary>
	public void OnClose(){
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose ();
	}

	private void SetLabelText(UILabel label , string text){
		label.text = text;
	}
}
