/*
 * Drives one panel for an active skill, chosen by the index passed to Init. Each property reads
 * that skill's entry in activeSkillDataList and openActiveSkillList, along with the money held, so
 * Init must run before Update or any property is read. Every frame, Update runs the base step and
 * then UpdatePanel, which toggles the new icon, enables the buy buttons and picks the "_00" or
 * "_02" sprite variants. LevelUp spends money through CheckCanLvUp and raises the level. On the
 * first purchase it marks the skill open and switches the panel from its unlock look to its
 * level-up look, then saves two data types. Button and icon presses act only once the skill is
 * open.
 */
using UnityEngine;

public class NukoSkillPanel : BaseActionButton {

    /// <summary>詳細のダイアログ</summary>
    public DetailSkillDialog detailSkill;
    /// <summary>ボタンラベルのスプライト</summary>
    public ButtonLabelCtrl buttonLabelSprite;
    /// <summary>ボタンのスプライト</summary>
    public UISprite buttonSprite;
    /// <summary>商品画像</summary>
    public UISprite productSprite;
    /// <summary>効果実効時間ラベル</summary>
    public UILabel effectTime;
    /// <summary>スキルボタン</summary>
    public SkillButton skillButton;
    /// <summary>新規アイコン</summary>
    public GameObject newIcon;
    /// <summary>解放条件ラベル</summary>
    public UILabel openConditionsLabel;
    /// <summary>開放時の透かしアイコン</summary>
	public GameObject openedActive;
	
    private const int MAX_LEVEL = 50;
    /// <summary>
    /// Index into activeSkillDataList and openActiveSkillList, set only by Init; it stays 0 until
    /// Init runs.
    /// </summary>
    private int mId;
    //===========================================================
    // プロパティ
    //===========================================================
    /// <summary>レベルを上げられるか</summary>
    public bool CanLvUp { get { return LocalData.I.moneyCount >= Framework.Core.Instance.App.activeSkillDataList[mId].needMoney && !IsLvMax; } }
    /// <summary>レベルを10上げられるか</summary>
    public bool CanLvUp10 { get { return LocalData.I.moneyCount >= Framework.Core.Instance.App.activeSkillDataList[mId].needMoney10 && !IsLvMax10; } }
    /// <summary>レベルを100上げられるか</summary>
    public bool CanLvUp100 { get { return LocalData.I.moneyCount >= Framework.Core.Instance.App.activeSkillDataList[mId].needMoney100 && !IsLvMax100; } }
    /// <summary>レベルが最大であるか</summary>
    public bool IsLvMax { get { return Framework.Core.Instance.App.activeSkillDataList[mId].level >= Framework.Core.Instance.App.activeSkillDataList[mId].max_level; } }
    /// <summary>レベルが最大であるか(10レベルアップ)</summary>
    public bool IsLvMax10 { get { return Framework.Core.Instance.App.activeSkillDataList[mId].level + 10 > Framework.Core.Instance.App.activeSkillDataList[mId].max_level; } }
    /// <summary>レベルが最大であるか(100レベルアップ)</summary>
    public bool IsLvMax100 { get { return Framework.Core.Instance.App.activeSkillDataList[mId].level + 100 > Framework.Core.Instance.App.activeSkillDataList[mId].max_level; } }
    /// <summary>アクティブスキルを開放したか</summary>
	public bool isOpen { get { return Framework.Core.Instance.App.openActiveSkillList[mId]; } }
    /// <summary>スキルを開放できるか</summary>
    public bool canOpenSkill { get { return Framework.Core.Instance.App.nyachiData.level >= Framework.Core.Instance.App.activeSkillDataList[mId].needNyachiLevel &&
                LocalData.I.moneyCount >= Framework.Core.Instance.App.activeSkillDataList[mId].needMoney; } }
    /// <summary>
    /// A skill counts as new once the nyachi level reaches needNyachiLevel while it is still
    /// closed; unlike canOpenSkill, this ignores money.
    /// </summary>
    public bool isNew { get { return Framework.Core.Instance.App.nyachiData.level >= Framework.Core.Instance.App.activeSkillDataList[mId].needNyachiLevel
                && !isOpen; } }
    
    //===========================================================
    // メソッド
    //===========================================================
    /// <summary>初期化</summary>
    private void Start() { }
    /// <summary>毎フレーム更新</summary>
    private void Update() {
        // The base per-frame step runs first, so the button and sprite choices made by UpdatePanel
        // come after it in the same frame.
        base.Update();//ボタンの状態検査
        UpdatePanel();//パネルの表示状態の更新
    }

    /// <summary>初期化</summary>
	/// <param name="id">設定するID</param>
	public void Init(int id) {
        // mId must be set before UpdatePanel, because every property it calls reads the entry at
        // mId.
        mId = id;
        UpdatePanel();
        //開放条件ラベルを表示/非表示にする
        if (isNew || isOpen) {
            if (openConditionsLabel.gameObject.activeSelf) {
                openConditionsLabel.gameObject.SetActive(false);
            }
        } else {
            if (!openConditionsLabel.gameObject.activeSelf) {
                openConditionsLabel.gameObject.SetActive(true);
            }
            if (levelLabel.gameObject.activeSelf) {
                levelLabel.gameObject.SetActive(false);
            }
        }
        // The label variant follows the button's state after UpdatePanel: "_00" when enabled,
        // "_02" otherwise. An open skill gets the level-up label and a closed one gets the
        // OPENED_LABEL_NAME label.
        string suffix = button.isEnabled ? "_00" : "_02";
        //ボタンのラベルスプライトをセット
        buttonLabelSprite.ChangeLabel(isOpen ? LEVELUP_LABEL_NAME + suffix : OPENED_LABEL_NAME + suffix);
        //ラベルに変数を代入する
        UpdateLabel();
    }

    /// <summary>データの参照を代入するメソッド</summary>
    public void UpdateLabel() {
        SetLabelText(levelLabel, "Lv." + Framework.Core.Instance.App.activeSkillDataList[mId].level);
        // addParam is shown as a percentage, so 0.25 becomes "25".
        SetLabelText(upRateLabel,	(	Framework.Core.Instance.App.activeSkillDataList[mId].addParam * 100f).ToString());
        SetLabelText(speedLabel, Framework.Core.Instance.App.activeSkillDataList[mId].description);
        SetLabelText(effectTime, Framework.Core.Instance.App.activeSkillDataList[mId].addTime.ToString());
        // Builds the unlock text from needNyachiLevel, so 5 gives "Lv.5で", a line break, then
        // "解放".
        SetLabelText(openConditionsLabel, "Lv." + Framework.Core.Instance.App.activeSkillDataList[mId].needNyachiLevel + "で\n解放");
		// The three cost labels pass their needMoney values through UnitChange with true.
		SetLabelText(moneyLabel, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.activeSkillDataList[mId].needMoney, true));
		SetLabelText(moneyLabel10, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.activeSkillDataList[mId].needMoney10, true));
		SetLabelText(moneyLabel100, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.activeSkillDataList[mId].needMoney100, true));
	}

    /// <summary>パネルの更新処理</summary>
    public void UpdatePanel() {
        // The condition label is set opposite to the new icon, and only on frames where the icon's
        // state changes, not every frame.
        if (newIcon.activeSelf != isNew) {
            newIcon.SetActive(isNew);
            openConditionsLabel.gameObject.SetActive(!isNew);
        }
        // The main button uses canOpenSkill (nyachi level and needMoney) while the skill is
        // closed, and CanLvUp once it is open. The 10 and 100 buttons always use their own cost
        // and max checks.
        ChangeActiveLvUpButton(button, isOpen ? CanLvUp : canOpenSkill);
        // CanLvUp10 is false when level + 10 exceeds max_level. With max_level 50, level 40 still
        // allows the step (50 > 50 is false), but level 41 does not.
        ChangeActiveLvUpButton(sumUpButton10, CanLvUp10);
        ChangeActiveLvUpButton(sumUpButton100, CanLvUp100);
        ChangeButtonSprite(isOpen);
        // Sprites use "_00" when the skill is open or can be opened, and "_02" otherwise. A closed
        // skill that cannot be afforded therefore shows iconRid + "_02".
        string suffix = canOpenSkill || isOpen ? "_00" : "_02";
        iconSprite.spriteName = Framework.Core.Instance.App.activeSkillDataList[mId].iconRid + suffix;
        SetNameSprite(Framework.Core.Instance.App.activeSkillDataList[mId].textRid + suffix);
        // The opened watermark follows isOpen on every update.
        openedActive.SetActive(isOpen);
    }

    /// <summary>レベルアップさせられるか</summary>
	/// <param name="lv">上げるレベル</param>
    /// <returns>レベル上げる条件が満たされているか</returns>
    public bool CheckCanLvUp(LEVEL lv, decimal needMoney) {
        // If the money cannot be subtracted, this returns false and the level stays unchanged.
        if (!Framework.Core.Instance.App.userData.CanSubMoney(needMoney)) { return false; }
        if (Framework.Core.Instance.App.userData.SubMoney(needMoney)) {
            // The level rises only after SubMoney reports success; the int value of lv is added to
            // the current level through SetLevel.
            Framework.Core.Instance.App.activeSkillDataList[mId].SetLevel(Framework.Core.Instance.App.activeSkillDataList[mId].level + (int)lv);
            return true;
        }
        return false;
    }

	/// <summary>レベルアップする</summary>
	/// <param name="lv">上げるレベル</param>
	public override void LevelUp(LEVEL lv) {
		// The base step runs before any money check, so it runs even when the purchase fails.
		base.LevelUp(lv);
        // Each step passes its own cost field. A value of lv outside these three cases skips the
        // purchase and goes straight to the feedback and saving.
        switch (lv) {
            case LEVEL.LEVLE_UP_1:
                // A failed purchase returns before the feedback and saving below.
                if (!CheckCanLvUp(LEVEL.LEVLE_UP_1, Framework.Core.Instance.App.activeSkillDataList[mId].needMoney)) { return; }
                break;
            case LEVEL.LEVLE_UP_10:
                if (!CheckCanLvUp(LEVEL.LEVLE_UP_10, Framework.Core.Instance.App.activeSkillDataList[mId].needMoney10)) { return; }
                break;
            case LEVEL.LEVLE_UP_100:
                if (!CheckCanLvUp(LEVEL.LEVLE_UP_100, Framework.Core.Instance.App.activeSkillDataList[mId].needMoney100)) { return; }
                break;
        }
        // Feedback, the money label refresh and hiding the new icon run only after a successful
        // purchase.
        OnLevelUpLabel();
		//お金のラベルの更新
		LabelManager.Instance.UpDateMoneyLabel(false);
		if(newIcon.activeSelf){
            newIcon.SetActive(false);
        }
        //開放した時の処理
        if (!isOpen) {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Buy_Se);
			Framework.Core.Instance.App.openActiveSkillList[mId] = true;
            skillButton.ChangeIsActiveObj(true);
            ChangeButtonSprite(isOpen);
			openedActive.SetActive(isOpen);
            // The suffix again follows the button's enabled state, as in Init.
            string suffix = button.isEnabled ? "_00" : "_02";
            buttonLabelSprite.ChangeLabel(isOpen ? LEVELUP_LABEL_NAME + suffix : OPENED_LABEL_NAME + suffix);
            if (!levelLabel.gameObject.activeSelf) {
                levelLabel.gameObject.SetActive(true);
            }
            if (openConditionsLabel.gameObject.activeSelf) {
                openConditionsLabel.gameObject.SetActive(false);
            }
            // Shows the skill's telopRid as the product image, then plays the skill-get alert.
            ChangeProductSprite(Framework.Core.Instance.App.activeSkillDataList[mId].telopRid);
			ProductionManager.Instance.StartAlert(ProductionManager.ALERT.GET_SKILL);
        } else {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		}
        // Labels are refreshed with the new level. At max level the main button is turned off at
        // once, without waiting for the next UpdatePanel.
        UpdateLabel();
        if (IsLvMax) { ChangeActiveLvUpButton(button, false); }
        // Both data types are saved after each successful purchase.
        SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_NYACHI);
        SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
	}

    /// <summary>ボタンにタッチした時の処理</summary>
    public override void OnPressButton() {
        // Presses on a closed skill's button do nothing here.
        if (isOpen) { base.OnPressButton(); }
    }

    /// <summary>アイコンにタッチした時</summary>
    public override void OnPressIcon() {
        if (isOpen) {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
            base.OnPressIcon();
            // The detail dialog is opened for this panel's skill index.
            detailSkill.Init(mId);
        }
    }

    /// <summary>商品アイコンを差し替える</summary>
    public void ChangeProductSprite(string fileName) {
        productSprite.spriteName = fileName;
        // Resizes the sprite to the native size of its new image.
        productSprite.MakePixelPerfect();
    }
}
