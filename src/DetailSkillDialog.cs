/*
 * Shows one active skill. Init(id) picks the name sprite from NAME_SPRITE and reads the level,
 * description, effect time, recovery delay and icon from activeSkillDataList.
 */
using UnityEngine;

public class DetailSkillDialog : DialogBase {

	public UISprite iconSprite;
	public UISprite nameSprite;
	public UILabel lvLabel;
	public UILabel action;
	public UILabel detail;

	/// <summary>
	/// Indexed with id - 1, so ids 1 to 5 map to these entries; id 1 gives "main_text_0301_00".
	/// </summary>
	private readonly string[] NAME_SPRITE = new string[]{"main_text_0301", "main_text_0302", "main_text_0303", "main_text_0304", "main_text_0305"};
	private int mId;

	void Start () {
	}

	public void Init(int id){
		base.Init();
		mId = id;

		nameSprite.spriteName = NAME_SPRITE[mId-1] + "_00";
		nameSprite.MakePixelPerfect();
		// activeSkillDataList is indexed with the id itself, while the name sprite uses id - 1.
		SetLabelText ( lvLabel , "Lv." + Framework.Core.Instance.App.activeSkillDataList[id].level);
		SetLabelText ( detail , Framework.Core.Instance.App.activeSkillDataList[mId].description );
		// The effect time is labelled in seconds and the recovery delay in minutes.
		SetLabelText ( action , "効果時間：" + Framework.Core.Instance.App.activeSkillDataList[mId].time + "秒　回復時間：" + Framework.Core.Instance.App.activeSkillDataList[mId].delay + "分");
		ChangeIcon(Framework.Core.Instance.App.activeSkillDataList[mId].iconRid + "_00");
	}

	public override void OnClose ()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose ();
	}
	
	private void SetLabelText(UILabel label , string text){
		label.text = text;
	}

	private void ChangeIcon(string fileName)
	{
		iconSprite.spriteName = fileName;
	}
}
