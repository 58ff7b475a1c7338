/*
 * Controls four tab panels, their buttons and their open and close animations. OnPushTabButton
 * records the chosen tab. If no tab is open, it opens, activates that tab and plays its enter
 * clip. If one is open, it closes it and plays the exit clip of the tab that was shown. After the
 * exit, a different choice opens the new tab, while the same choice resets that button's look. The
 * buttons are disabled while clips play, and mCacheTab keeps the last pressed button so its
 * sprites can be restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 「にゃんこ」「料理」「スキル」「アイテム」のstatic版
/// </summary>
public class TabCtrl : MonoBehaviour
{
	const int NormalState = 0;

	const int PressState = 1;

	/// <summary>
	/// Without an initializer this is 0, which matches TabType.Nuko.
	/// </summary>
	public readonly int Nuko;

	public readonly int Cook = 1;

	public readonly int Skill = 2;

	public readonly int Item = 3;

	public bool IsOpen { get; private set; }

	public UIScrollView scrollView;

	public Animation anim;

	public NukoTabPanelCtrl nukoTab;

	public ToolTabPanelCtrl toolTab;

	public SkillTabPanelCtrl skillTab;

	public GameObject[] tabs;

	/// <summary>
	/// ボタンのSprite
	/// </summary>
	readonly string[] ButtonSpriteNames = new string[]{
		"main_btn_0000_0",
		"main_btn_0010_0",
		"main_btn_0020_0",
		"main_btn_0030_0"
	};

	/// <summary>
	/// ボタン右のアイコンのSpriteName
	/// </summary>
	readonly string[] IconSpriteNames = new string[]{
		"main_btn_0001_0",
		"main_btn_0011_0",
		"main_btn_0021_0",
		"main_btn_0031_0"
	};

	public UIButton[] buttons;

	/// <summary>
	/// The last pressed tab button object, or null once PlayExitAnim has reset it.
	/// </summary>
	GameObject mCacheTab;

	/// <summary>
	/// 現在どのTabを触っているか判別するための変数.
	/// </summary>
	public enum TabType
	{
		None = -1,
		Nuko = 0,
		Cook,
		Skill,
		Item
	}

	/// <summary>
	/// 今回触るTab.
	/// </summary>
	TabType mNowType;

	/// <summary>
	/// 前回触ったTab.
	/// </summary>
	TabType mOldType;

	#region MonoBehaviour
	void Awake()
	{
		mCacheTab = null;
		anim.Stop();
	}

	void Start()
	{
	}

	#endregion

	#region TabEvent

	void OpenTab()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.OpenTab_Se);

		gameObject.SetActive(true);
		IsOpen = true;
		// mOldType therefore names the tab currently shown, which the next close uses.
		mOldType = mNowType;
	}

	void CloseTab()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.CloseTab_Se);

		IsOpen = false;
	}

	void SwitchingTab(TabType type)
	{
		// An index of -1 for None matches no tab, so every tab would be hidden.
		int shownIndex = (int)type;

		for (int i = 0; i < tabs.Length; i++) {
			bool isOn = i == shownIndex;
			tabs[i].SetActive(isOn);
			// Each tab object needs a UIGrid component.
			tabs[i].GetComponent<UIGrid>().Reposition();
		}

		scrollView.ResetPosition();
	}

	/// <summary>
	/// タブの初期化
	/// </summary>
	public void TabReset()
	{
		nukoTab.NukoPanelInit();
		nukoTab.NukoSkillPanelInit();

		toolTab.Init();
	}

	IEnumerator PlayEnterAnim(TabType type)
	{
		//ボタンへの操作を制限
		ChangeEnableButton(false);

		yield return new WaitForSeconds(0.1F);
		scrollView.ResetPosition();
		string animName = PickAnimation(type, false);
		anim.PlayQueued(animName);


		// The loop polls once per frame until the clip finishes, then the buttons are re-enabled.
		while (anim.isPlaying) {
			yield return null;
		}

		//再びボタンを使用可能に
		ChangeEnableButton(true);
	}

	IEnumerator PlayExitAnim(TabType type)
	{
		string animName = PickAnimation(type, true);
		anim.PlayQueued(animName);
		//1 フレーム待ってボタンのイベントを呼ばないようにする
		yield return new WaitForEndOfFrame();

		//ボタンへの操作を制限
		ChangeEnableButton(false);

		while (anim.isPlaying) {
			yield return null;
		}

		// mNowType holds the latest press, and mOldType holds the tab that was open.
		if (mNowType != mOldType) {
			yield return StartCoroutine(PlayChangeTabAnim());   //違う場合
		} else {
			//前のボタンを無効化
			UIButton cache = mCacheTab.GetComponent<UIButton>();
			UISprite cacheIcon = mCacheTab.transform.GetChild(0).GetComponent<UISprite>();
			//アイコンのTweenを止める
			mCacheTab.transform.GetChild(0).GetComponent<TweenScale>().enabled = false;
			// This branch runs when the same tab was pressed, so mNowType equals the old type
			// here.
			cache.normalSprite = ButtonSpriteNames[(int)mNowType] + NormalState;
			cache.hoverSprite = ButtonSpriteNames[(int)mNowType] + NormalState;
			cacheIcon.spriteName = IconSpriteNames[(int)mNowType] + NormalState;
			mCacheTab = null;

			//再びボタンを使用可能に
			ChangeEnableButton(true);
		}
	}

	IEnumerator PlayChangeTabAnim()
	{
		// CloseTab has already cleared IsOpen before the exit clip began.
		while (IsOpen) {
			yield return null;
		}
		OpenTab();
		SwitchingTab(mNowType);
		yield return StartCoroutine(PlayEnterAnim(mNowType));
	}

	/// <summary>
	/// Returns an empty string for None.
	/// </summary>
	string PickAnimation(TabType type, bool isClosing)
	{
		string animName = string.Empty;
		switch (type) {
		case TabType.Nuko:
			animName = (isClosing) ? "NukoTabClose" : "NukoTabOpen";
			break;
		case TabType.Cook:
			animName = (isClosing) ? "ToolTabClose" : "ToolTabOpen";
			break;
		case TabType.Skill:
			animName = (isClosing) ? "SkillTabClose" : "SkillTabOpen";
			break;
		case TabType.Item:
			animName = (isClosing) ? "ItemTabClose" : "ItemTabOpen";
			break;
		}
		return animName;
	}

	void ChangeEnableButton(bool active)
	{
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].enabled = active;
		}
	}

	public void OnPushTabButton(GameObject obj, int type)
	{
		// The type must be 0 to 3 because it indexes the sprite name arrays below.
		mNowType = (TabType)type;

		if (!IsOpen) {
			OpenTab();
			SwitchingTab(mNowType);
			StartCoroutine(PlayEnterAnim(mNowType));
		} else {
			CloseTab();
			// The exit uses mOldType, the tab on screen, while mNowType keeps the new choice for
			// PlayChangeTabAnim.
			StartCoroutine(PlayExitAnim(mOldType));
		}

		//ボタンの色変え
		UIButton button = obj.GetComponent<UIButton>();
		UISprite buttonIcon = obj.transform.GetChild(0).GetComponent<UISprite>();
		//アイコンのTweenを始動
		obj.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
		// The state digit is appended to the base name. For example, for Cook, "main_btn_0010_0" +
		// 1 gives "main_btn_0010_01".
		button.normalSprite = ButtonSpriteNames[(int)mNowType] + PressState;
		button.hoverSprite = ButtonSpriteNames[(int)mNowType] + PressState;
		buttonIcon.spriteName = IconSpriteNames[(int)mNowType] + PressState;
		// If the open tab's button is pressed again, obj is the same object as mCacheTab, so the
		// pressed look set above is undone at once. PlayExitAnim then clears mCacheTab.
		if (mCacheTab != null) {
			//前のボタンを無効化
			UIButton cache = mCacheTab.GetComponent<UIButton>();
			UISprite cacheIcon = mCacheTab.transform.GetChild(0).GetComponent<UISprite>();
			//アイコンのTweenを止める
			mCacheTab.transform.GetChild(0).GetComponent<TweenScale>().enabled = false;
			cache.normalSprite = ButtonSpriteNames[(int)mOldType] + NormalState;
			cache.hoverSprite = ButtonSpriteNames[(int)mOldType] + NormalState;
			cacheIcon.spriteName = IconSpriteNames[(int)mOldType] + NormalState;
		}
		mCacheTab = obj;
	}

	#endregion
}
