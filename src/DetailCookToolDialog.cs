/*
 * Shows details for one cooking tool from the app's cookToolList. Init(id) stores the index and
 * sets the icon, name sprite and rate label once. Update rewrites the level and description labels
 * every frame, so a level change shows while the dialog is open.
 */
using UnityEngine;

public class DetailCookToolDialog : DialogBase {
	private const string BBCODE_RED = "[DA0000]";
	private const string BBCODE_DEFAULT = "[422410]";
	private const string STATE_ICON_REPAIR = "main_pic_1300_00";
	private const string STATE_ICON_BREAK = "main_pic_1400_00";
	private const string LABEL_REPAIR = "main_btn_0711_0";
	private const string LABEL_DIA_REPAIR = "main_btn_0712_0";

	[SerializeField]
	private UISprite nameSprite;
	public UILabel lv;
	public UILabel cookSpd;
	public UILabel detail;
	public UILabel cps;
	public UISprite icon;
	// 表示する器具のインデックス
	private int mId;

	/// <summary>
	/// Runs every frame, even before Init, when mId is still 0.
	/// </summary>
	void Update () {
		UpdateLabel();
	}
	
	
	// 表示切り替え
	public void Init(int id){

		base.Init();

		mId = id;

		icon.spriteName = Framework.Core.Instance.App.cookToolList[mId].iconRid + "_00";
		nameSprite.spriteName = Framework.Core.Instance.App.cookToolList[mId].textRid + "_00";
		nameSprite.MakePixelPerfect();
		// The shown rate is cps divided by 50; for example, a cps of 500 is passed to UnitChange
		// as 10.
		SetLabelText( cps , "おにぎりを" + Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.cookToolList[mId].cps / 50.0m, true) + "個/秒で作る能力を\n持つ" );
	}


	private void UpdateLabel(){
		SetLabelText(lv , "Lv." + LocalData.I.cookToolLevelList[mId]);
		SetLabelText(detail , Framework.Core.Instance.App.cookToolList[mId].description );
	}

	public override void OnClose ()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose ();
	}

	public void SetLabelText(UILabel label , string text){
		label.text = text;
	}
}
