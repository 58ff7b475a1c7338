/*
 * Shows one achievement in a list panel and hands it to the reward dialog when its button is
 * pressed. InitPanel stores the AchievementData, enables the button only when the achievement is
 * complete, fills the name, description and unlock-condition labels, chooses the top-left icon
 * from the reward type and completion state, and shows the new badge for completed entries.
 * GetReward depends on the data stored by InitPanel: it plays a sound, hides the badge, rewrites
 * the same labels and passes the data and this panel to getReward.
 */
using UnityEngine;

public class AchievementDialogPanel : DialogPanelBase {
	private const string STAMP_ICON_NAME = "achievement_pic_0500";
	private const string NP_ICON_NAME = "achievement_pic_0600";
	private readonly string MONEY_ICON_NAME_01 = "achievement_pic_0700";
	private readonly string MONEY_ICON_NAME_02 = "achievement_pic_0800";
	private readonly string MONEY_ICON_NAME_03 = "achievement_pic_0900";
	private readonly string MONEY_ICON_NAME_04 = "achievement_pic_1000";

	public GetStampDialog getReward;
	public ButtonLabelCtrl btnLabel;
	public GameObject newIcon;
	private AchievementData achieveData;
	public bool IsComp{
		get; private set;
	}

	// Use this for initialization
	void Start () {
	
	}

	public void InitPanel(AchievementData achieveData){
		//値を代入し保管しておく
		this.achieveData = achieveData;
		//達成・未達成で分岐
		IsComp = achieveData.isComp;

		// The button is enabled only when the achievement is complete, so GetReward can only be
		// reached from a completed entry.
		ChangeActiveButton(this.achieveData.isComp);

		//解放条件ラベルの表示に使う
		SetRewardLabel(this.achieveData);
		//実績名
		SetNameLabel(this.achieveData.name);
		//説明
		SetDetailLabel(this.achieveData.description);

		//パネルの左上にあるアイコンの表示
		string iconName = string.Empty;
		// NONE and DIAMOND leave iconName empty, so the sprite is set to an empty name. Other
		// types add "_00" when complete and "_02" when not.
		switch (achieveData.reward_type) {
		case AchievementData.REWARD.NONE:
			break;
		case AchievementData.REWARD.DIAMOND:
			break;
		case AchievementData.REWARD.STAMP:
			iconName = IsComp ? STAMP_ICON_NAME + "_00" : STAMP_ICON_NAME + "_02";
			break;
		case AchievementData.REWARD.NYACHI_POINT:
			iconName = IsComp ? NP_ICON_NAME + "_00" : NP_ICON_NAME + "_02";
			break;
		case AchievementData.REWARD.NYAN:
			// For example, a quantity of 5000 selects MONEY_ICON_NAME_02, and a completed entry
			// gets "_00" appended to it.
			iconName = IsComp ? MoneySpriteName(achieveData.quantity) + "_00" : MoneySpriteName(achieveData.quantity) + "_02";
			break;
		}
		ChangeIconSprite(iconName);

		newIcon.SetActive(IsComp);
	}

	//がめんのほうのメソッド
	public void GetReward(){

		SoundCtrl.PlaySe (MST_SOUND_DATA.ROW.Decision_Se);

		newIcon.SetActive(false);
		ChangeActiveButton(achieveData.isComp);
		SetNameLabel(achieveData.name);

		SetDetailLabel(achieveData.description);
		SetRewardLabel(achieveData);

		//報酬ダイヤログに情報を持たせる
		getReward.Init(achieveData, this);
	}

	public void SetRewardLabel(AchievementData achieve){
		// The unlock condition is written to the base class's cookSpd label.
		string text = "解放条件：" + achieve.description;
		//解放条件ラベルの表示
		base.SetCookSpd(text);
	}

	//お金スプライト
	private string MoneySpriteName(decimal money)
	{
		// The thresholds are checked in ascending order and each later match overwrites the
		// earlier one: 999 gives _01, 1000 gives _02, 10^12 gives _03 and 10^24 gives _04. Decimal
		// is used so that 10^24 fits.
		string imgName = MONEY_ICON_NAME_01;
		if ( money >= 1000) {
			imgName = MONEY_ICON_NAME_02;
		}
		if (money >= 1000000000000m) {
			imgName = MONEY_ICON_NAME_03;
		}
		if (money >= 1000000000000000000000000m) {
			imgName = MONEY_ICON_NAME_04;
		}
		return imgName;
	}
}
