/*
 * Announces an achievement reward and grants it on close. Init builds the reward text and icon
 * from the reward type. OnClose calls GetReward, refreshes the calling panel, re-runs the
 * achievement dialog's Init so its list re-sorts, and updates the counters. Init must run first,
 * since OnClose uses the data and panel it stores.
 */
using System;
using UnityEngine;

public class GetStampDialog : DialogBase {
	public UILabel rewardNameLabel;	// 実績名
	public UILabel rewardDetailLabel;	// 報酬
	public UISprite rewardIcon;	// スタンプの場合、取得アイテムイメージ
	private AchievementData achieveData;	// 実績データ受け皿
	public AchievementDialog achieve;   //実績ダイアログ
	private AchievementDialogPanel mPanel;

	void Start () {
	}

	public void Init(AchievementData achiveData, AchievementDialogPanel panel)
	{
		base.Init();
		achieveData = achiveData;
		mPanel = panel;
		AchievementData.REWARD reward = achiveData.reward_type;
		string rewardName = string.Empty;
		decimal rewardNum = -1;
		int rewardInventoryID = -1;
		string icon = string.Empty;
		switch (reward) {
		// DIAMOND falls through to the point case, so both show the same text and icon.
		case AchievementData.REWARD.DIAMOND:
		case AchievementData.REWARD.NYACHI_POINT:
			rewardNum = achiveData.quantity;
			rewardName = "にゃっちポイントを " + Framework.Core.Instance.App.UnitChange( rewardNum, false) + " ポイントを\n獲得しました。";
			icon = "main_icon_0400_00";
			break;
		case AchievementData.REWARD.NYAN:
			// Coin amounts are rounded up for the text and the icon tier; for example, 999.2
			// becomes 1000 and picks main_icon_0501_00.
			rewardNum = Math.Ceiling(achiveData.quantity);
			rewardName = Framework.Core.Instance.App.UnitChange( rewardNum, false) + " ニャンを\n獲得しました。";
			icon = "main_icon_0500_00";
			if(rewardNum >= 1000)
			{
				icon = "main_icon_0501_00";
			}
			if(rewardNum >= 1000000000000m)
			{
				icon = "main_icon_0502_00";
			}
			if(rewardNum >= 1000000000000000000000000m)
			{
				icon = "main_icon_0503_00";
			}
			break;
		case AchievementData.REWARD.STAMP:
			// inventory_id indexes stampDataList directly, and the stamp icon uses its "_01"
			// variant.
			rewardInventoryID = achiveData.inventory_id;
			string itemName = Framework.Core.Instance.App.stampDataList[rewardInventoryID].name;
			rewardName = "「" + itemName + "」が\n解放されました。";
			icon = Framework.Core.Instance.App.stampDataList[rewardInventoryID].iconRid + "_01";
			break;
		}
		rewardIcon.spriteName = icon;
		rewardIcon.MakePixelPerfect();
		SetText ( rewardNameLabel , string.Format("解放条件「{0}」を\n達成しました。", achiveData.description) );
		SetText ( rewardDetailLabel , string.Format("{0}", rewardName ) );
		SoundCtrl.PlayJingle(MST_SOUND_DATA.ROW.ItemGet_Jingle);
	}

	/// <summary>
	/// This is declared without override, so a close through a DialogBase reference skips the
	/// reward step.
	/// </summary>
	public void OnClose()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		// 報酬取得。
		achieveData.GetReward();
		mPanel.ChangeActiveButton (achieveData.isComp);
		mPanel.SetNameLabel (achieveData.name);
		mPanel.SetDetailLabel (achieveData.description);
		mPanel.SetRewardLabel (achieveData);
		// Re-running Init rebuilds and re-sorts the list, so the claimed entry moves according to
		// its new completion state.
		achieve.Init ();
		LabelManager.Instance.UpdateLabel();
		base.OnClose();
	}

	private void SetText(UILabel label, string text)
	{
		label.text = text;
	}
}
