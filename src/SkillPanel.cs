/*
 * Drives one panel for a passive skill, indexed into skillDataList and LocalData.I.storeOpenList
 * and paid for with nyachiPoint. Init sets the learn or level-up label and the name sprite. Update
 * calls UpdatePanel each frame to refresh the new icon, the button and the icon sprite. LevelUp
 * spends the cost, raises the level and, on the first purchase, marks the skill open. OnPressIcon
 * passes OnPushDismantle to the dialog as a callback that returns the panel to its locked look.
 * Init must run before Update, because every property reads mId.
 */
using System;
using UnityEngine;

public class SkillPanel : BaseActionButton {

    /// <summary>学習ボタンのラベル画像名</summary>
    private const string LearnSprite = "main_btn_0510";
    /// <summary>レベルアップボタンのラベル画像名</summary>
    private const string LvUpSprite = "main_btn_0610";
    /// <summary>
    /// IsLvMax is true once the level reaches 10.
    /// </summary>
    private const int LvMax = 10;

    /// <summary>スキル画像</summary>
    public ButtonLabelCtrl buttonSprite;
    public PassiveSkillDialog passiveSkill;
    public GameObject newIcon;
    /// <summary>
    /// Skill index, set only by Init.
    /// </summary>
    private int mId;

	//===========================================================
	// プロパティ
	//===========================================================
    /// <summary>スキルを開いたか</summary>
	public bool isOpen { get { return LocalData.I.storeOpenList[mId]; } }
    /// <summary>開放可能か</summary>
    public bool canOpen { get { return LocalData.I.nyachiPoint >= Framework.Core.Instance.App.skillDataList[mId].cost; } }
    /// <summary>レベルを上げられるか</summary>
    public bool canLvUp { get { return LocalData.I.nyachiPoint >= Framework.Core.Instance.App.skillDataList[mId].cost && !IsLvMax; } }
    /// <summary>レベルが最大であるか</summary>
    public bool IsLvMax { get { return Framework.Core.Instance.App.skillDataList[mId].level >= LvMax; } }
    /// <summary>学習可能かどうか</summary>
	public bool IsNew { get { return (!isOpen && canOpen); } }
	
    //===========================================================
    // メソッド
    //===========================================================

    /// <summary>初期化</summary>
    private void Start() { }
    /// <summary>毎フレーム更新</summary>
    private void Update() {
        //ボタンの状態検査 ＆ パネルの表示状態の更新
        UpdatePanel();
    }

    /// <summary>初期化</summary>
	/// <param name="id">設定するID</param>
	public void Init(int id) {
        mId = id;
        // An open skill gets "_00" and a locked one "_02", so an open skill's label becomes
        // "main_btn_0610_00".
        string suffix = isOpen ? "_00" : "_02";
        //ボタンのラベルスプライトをセット
        buttonSprite.ChangeLabel(isOpen ? LvUpSprite + suffix : LearnSprite + suffix);
        //スキル名描画
        SetNameSprite(Framework.Core.Instance.App.skillDataList[mId].textRid + suffix);
    }

    /// <summary>データの参照を代入するメソッド</summary>
    public void UpdateLabel() {
        SetLabelText(speedLabel, Framework.Core.Instance.App.skillDataList[mId].passive_01.name);
        SetLabelText(upRateLabel, Framework.Core.Instance.App.skillDataList[mId].passive_02.name);
        SetLabelText(moneyLabel, Framework.Core.Instance.App.skillDataList[mId].cost.ToString());
        SetLabelText(levelLabel, "Lv." + Framework.Core.Instance.App.skillDataList[mId].level);
    }

    /// <summary>パネルの更新処理</summary>
    private void UpdatePanel() {
        if (IsNew != newIcon.activeSelf) { newIcon.SetActive(IsNew); }
        // canLvUp and canOpen test the same cost, so the button is enabled exactly when the points
        // cover the cost and the level is below LvMax.
        ChangeActiveLvUpButton(button, canLvUp || (canOpen && !IsLvMax));
        ChangeButtonSprite(isOpen);
        string suffix = isOpen ? "_00" : "_02";
        // The sprite is reassigned and resized only when its name changes, so MakePixelPerfect
        // does not run every frame.
        if (!String.Equals(Framework.Core.Instance.App.skillDataList[mId].iconRid + suffix, iconSprite.spriteName)) {
            iconSprite.spriteName = Framework.Core.Instance.App.skillDataList[mId].iconRid + suffix;
            iconSprite.MakePixelPerfect();
        }
    }

	/// <summary>レベルアップする</summary>
	/// <param name="lv">上げるレベル</param>
	public override void LevelUp(LEVEL lv) {
		base.LevelUp(lv);
        // If the points cannot be subtracted, the method ends here, leaving the level, flags and
        // labels unchanged.
        if (!Framework.Core.Instance.App.userData.SubNyachiPoint(Framework.Core.Instance.App.skillDataList[mId].cost)) { return; }
        OnLevelUpLabel();
        // The int value of lv is added to the current level through UpdateParam.
        Framework.Core.Instance.App.skillDataList[mId].UpdateParam(Framework.Core.Instance.App.skillDataList[mId].level + (int)lv);
        //開放した時の処理
        if (!isOpen) {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Buy_Se);
			LocalData.I.storeOpenList[mId] = true;
			ChangeButtonSprite(isOpen);
			string suffix = isOpen ? "_00" : "_02";
            buttonSprite.ChangeLabel(isOpen ? LvUpSprite + suffix : LearnSprite + suffix);
            //スキル名描画
            SetNameSprite(Framework.Core.Instance.App.skillDataList[mId].textRid + suffix);
			this.newIcon.SetActive(false);
            // The skill count rises only on an unlock, while learningSkillNum below rises on every
            // successful purchase.
            Framework.Core.Instance.App.statisticsData.AddSkillCount();
		} else {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		}
        UpdateLabel();
        LabelManager.Instance.UpdateLabel();
        Framework.Core.Instance.App.userData.achiveData.learningSkillNum++;
        if (IsLvMax) { ChangeActiveLvUpButton(button, false); }
        // Saves happen only once SaveLoad reports that data is loaded.
        if (SaveLoad.I.isLoaded) {
            SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_STORE);
            SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
        }
	}

    /// <summary>アイコンにタッチした時</summary>
    public override void OnPressIcon() {
        if (isOpen) {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
            base.OnPressIcon();
            // OnPushDismantle is handed to the dialog as its callback.
            passiveSkill.Init(mId, OnPushDismantle);
        }
    }

    /// <summary>
    /// Callback from the detail dialog, after the dismantle has reset the level and paid the NP:
    /// clears the open flag, then redraws the panel in the locked state.
    /// </summary>
    public void OnPushDismantle() {
        // The flag is cleared before Init, so Init picks LearnSprite with "_02" and the refreshes
        // below redraw the locked state.
        LocalData.I.storeOpenList[mId] = false;
        Init(mId);
        UpdateLabel();
        UpdatePanel();
    }
}
