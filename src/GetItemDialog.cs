/*
 * Reports an item from FeverCtrl and grants it. Init shows the name, amount and icon and plays a
 * jingle. OnPushOK adds coins or points to userData, refreshes the counters, triggers the review
 * tutorial and closes. Nothing is granted until OK is pressed.
 */
using UnityEngine;

public class GetItemDialog : DialogBase {

	public UILabel label;
	public UILabel itemNameLabel;
	private FeverCtrl.ItemData mItemData;
	public SkillButtonCtrl skillBtnCtrl;

	public UISprite icon;

	// Use this for initialization
	void Start () {
	}

	public void Init(FeverCtrl.ItemData data)
	{
		base.Init();
		mItemData = data;
		switch (mItemData.type) 
		{
		case FeverCtrl.ItemType.Nyan:
			SetLabelText( Framework.Core.Instance.App.UnitChange(data.num, true) + mItemData.name);
			icon.spriteName = "main_icon_0500_00";
			// Icon tiers start at 1,000, 10^12 and 10^24. The checks run in rising order, so the
			// last one met wins; for example, 5,000,000 gives main_icon_0501_00.
			if(data.num >= 1000)
			{
				icon.spriteName = "main_icon_0501_00";
			}
			if(data.num >= 1000000000000m)
			{
				icon.spriteName = "main_icon_0502_00";
			}
			if(data.num >= 1000000000000000000000000m)
			{
				icon.spriteName = "main_icon_0503_00";
			}
			break;
		case FeverCtrl.ItemType.NyachiP:
			// Points are shown as the raw number, without UnitChange.
			SetLabelText( data.num + mItemData.name);
			break;
		case FeverCtrl.ItemType.ActiveSkill:
			SetLabelText( "スキル「" + mItemData.name + "」" );
			break;
		}
		SoundCtrl.PlayJingle(MST_SOUND_DATA.ROW.ItemGet_Jingle);
	}

	public void OnPushOK()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		switch (mItemData.type) {
		case FeverCtrl.ItemType.Nyan:	// にゃん
			Framework.Core.Instance.App.userData.AddMoney( mItemData.num );
			LabelManager.Instance.UpDateMoneyLabel (true);
			break;
		case FeverCtrl.ItemType.NyachiP:	// にゃっち
			// The decimal is cast to int, dropping any fraction; an amount outside int range
			// throws OverflowException.
			Framework.Core.Instance.App.userData.AddNyachiPoint( (int)mItemData.num );
			LabelManager.Instance.UpDateNyachiPointLabel ();
			break;
		case FeverCtrl.ItemType.ActiveSkill:	// アクティブスキル
			// Active skills are reported as triggered, but this method grants nothing for them.
			break;
		}
		TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_Review);
		OnClose();
	}

	// ラベルのテキスト設定
	private void SetLabelText(string itemName){
		itemNameLabel.text = itemName;
		switch (mItemData.type) {
		case FeverCtrl.ItemType.Nyan:	// にゃん
			label.text = itemName + "を受け取りました。";
			break;
		case FeverCtrl.ItemType.NyachiP:	// にゃっち
			label.text = itemName + "を受け取りました。";
			break;
		case FeverCtrl.ItemType.ActiveSkill:	// アクティブスキル
			label.text = itemName + "を発動しました。";
			break;
		}
	}
}
