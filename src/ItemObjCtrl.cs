/*
 * Shows the reward popup for a completed achievement and ends the stage-clear flow. Init turns the
 * reward type into a message and an icon sprite, collapses the icon's scale, marks the achievement
 * through GetReward and plays the item jingle. OnOkButton saves and loads the ending scene if the
 * game is cleared, or starts the white fade-in otherwise. In both cases it sets Time.timeScale
 * back to 1.
 */
using UnityEngine;
using Framework;

public class ItemObjCtrl : MonoBehaviour
{
	[SerializeField]
	UISprite icon;

	[SerializeField]
	UILabel rewardLabel;

	void Start ()
	{
	}
	
	void Update ()
	{

	}

	public void Init(AchievementData achieveData)
	{
		AchievementData.REWARD type = achieveData.reward_type;
		string rewardStr = string.Empty;
		int stampID = -1;
		string spriteName = string.Empty;

		// NYACHI_POINT and DIAMOND share one message and icon. NYAN picks its icon by amount.
		// STAMP looks up inventory_id in stampDataList. Any other type leaves both strings empty,
		// so the icon and the label receive empty text.
		switch (type) {
		//ニャチポ
		case AchievementData.REWARD.NYACHI_POINT:
		case AchievementData.REWARD.DIAMOND:
			rewardStr = "にゃっちポイントを " + Core.Instance.App.UnitChange(achieveData.quantity) + " ポイントを\n獲得しました。";
			spriteName = "main_icon_0400_00";
			break;
			//ニャン
		case AchievementData.REWARD.NYAN:
			rewardStr = Core.Instance.App.UnitChange(achieveData.quantity) + "にゃんを\n獲得しました。";
			spriteName = MoneySpriteName(achieveData.quantity);
			break;
			//スタンプ
		case AchievementData.REWARD.STAMP:
			stampID = achieveData.inventory_id;
			string stampName = Core.Instance.App.stampDataList [stampID].name;
			rewardStr = "スタンプ名「" + stampName + "」\nが開放されました。";
			spriteName = Core.Instance.App.stampDataList [stampID].iconRid + "_01";
			break;
		}
		icon.spriteName = spriteName;
		icon.MakePixelPerfect();
		// The x and y scale are set to zero after MakePixelPerfect has sized the icon, so it stays
		// invisible until its scale is set again.
		icon.transform.localScale = new Vector3(0, 0, 1F);
		SetText(rewardLabel, string.Format("{0}", rewardStr));

		//アチーブ獲得判定を「済み」に
		achieveData.GetReward();

		SoundCtrl.PlayJingle(MST_SOUND_DATA.ROW.ItemGet_Jingle);
	}

	void SetText(UILabel label, string text)
	{
		label.text = text;
	}

	/// <summary>
	/// お金によってアイコンの画像名を返す
	/// </summary>
	string MoneySpriteName(decimal money)
	{
		// Picks the icon by amount. Below 1000 it keeps 0500. From 1000 up to just under 10^12 it
		// uses 0501, from 10^12 up to just under 10^21 it uses 0502, and from 10^21 up it uses
		// 0503. For example, 5,000,000 gives main_icon_0501_00.
		string spriteName = "main_icon_0500_00";
		// The threshold is parsed from a string because 10^21 is beyond the range of a long
		// integer literal.
		if (money >= decimal.Parse("1000000000000000000000")) {
			spriteName = "main_icon_0503_00";
		} else if (money >= decimal.Parse("1000000000000")) {
			spriteName = "main_icon_0502_00";
		} else if (money >= 1000) {
			spriteName = "main_icon_0501_00";
		}
		return spriteName;
	}

	public void OnOkButton()
	{
		//クリア時 ゲームをセーブしてエンディングに遷移
		if (LocalData.I.gameClear) {
			SaveLoad.I.Save();
			Core.Instance.ChangeScene("SceneEnding");
		} else {
			ProductionManager.Instance.StartWhiteFade(true);
		}
		// This runs in both branches, so the time scale is always restored whether the game ends
		// or play continues.
		Time.timeScale = 1F;
	}
}
