/*
 * One cooking-tool row. The index mId, set by Init, selects an entry in
 * Core.Instance.App.cookToolList and the LocalData lists, and every property reads live game state
 * through it. Each frame Update runs the inherited hold timing, then refreshes the icon, button
 * states and labels. LevelUp charges for a 1, 10 or 100 step and raises the level; on the first
 * purchase it also unlocks the tool. It saves only after SaveLoad has loaded.
 */
using UnityEngine;
using Framework;

public class CookPanel : BaseActionButton
{
    #region BBCOAD
    private const string BBCODE_RED     = "[F80000]";
    private const string BBCODE_DEFAULT = "[422410]";
    #endregion

    #region Reference
    public DetailCookToolDialog detailCook;
    public ButtonLabelCtrl buttonLabel;
    public UISprite productSprite; // 取れるお菓子の画像用
    public GameObject newIcon;
    public GameObject openedActive;
    public CookingToolCtrl cookToolCtrl;
    #endregion

    #region variable
    /// <summary>
    /// Index into cookToolList and the per-tool LocalData lists; Init must set it before any
    /// property or Update runs.
    /// </summary>
    private int mId;

    #endregion



    public bool isOpen
    {
        get
        {
            return LocalData.I.cookToolOpenList[mId];
        }
    }

    public bool canOpen
    {
        get
        {
            return LocalData.I.moneyCount >= Core.Instance.App.cookToolList[mId].needMoney;
        }
    }

    /// <summary>
    /// Affordable but not yet unlocked; drives the new-icon badge.
    /// </summary>
    public bool isNew
    {
        get
        {
            return canOpen && !isOpen ;
        }
    }

    /// <summary>
    /// needMoney serves both for unlocking and for a single level; the 10x and 100x checks use
    /// their own prices.
    /// </summary>
    public bool CanLvUp
    {
        get
        {
            return LocalData.I.moneyCount >= Core.Instance.App.cookToolList[mId].needMoney && !IsLvMax;
        }

    }

    public bool CanLvUp10
    {
        get
        {
            return LocalData.I.moneyCount >= Core.Instance.App.cookToolList[mId].needMoney10 && !IsLvMax10;
        }

    }

    public bool CanLvUp100
    {
        get
        {
            return LocalData.I.moneyCount >= Core.Instance.App.cookToolList[mId].needMoney100 && !IsLvMax100;
        }

    }

    public bool IsLvMax
    {
        get
        {
            return Core.Instance.App.cookToolList[mId].level >= CookToolData.MAX_LEVEL;
        }
    }

    public bool IsLvMax10
    {
        get
        {
            // Blocks a 10x step that would pass the cap; at level 990 it lands exactly on it.
            return (Core.Instance.App.cookToolList[mId].level + 10) > CookToolData.MAX_LEVEL;
        }
    }

    /// <summary>
    /// Same rule as IsLvMax10 with a step of 100: allowed only while level + 100 stays at or under
    /// MAX_LEVEL.
    /// </summary>
    public bool IsLvMax100
    {
        get
        {
            return (Core.Instance.App.cookToolList[mId].level + 100) > CookToolData.MAX_LEVEL;
        }
    }

    #region Mono
    /// <summary>
    /// Declaring Start here means Unity calls this empty one instead of the base Start, so code
    /// does not hide the 10x/100x buttons at startup.
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
       // This Update hides the base method, so the base hold timing runs only through this
       // explicit call.
       base.Update();
       UpdatePanel();
       UpdateButton();
       UpdateLabel();
    }
    #endregion
    #region Method
    public void Init(int id)
    {
        mId = id;

        // _00 is the active art and _02 the greyed art; a locked tool shows the OPENED label set,
        // an unlocked one the LEVELUP set.
        string suffix = isOpen ? "_00" : "_02";
        buttonLabel.ChangeLabel( isOpen ? LEVELUP_LABEL_NAME + suffix : OPENED_LABEL_NAME + suffix);
        SetNameSprite(Core.Instance.App.cookToolList[mId].textRid + suffix);
        UpdatePanel();
    }

    #region update系
    public void UpdatePanel()
    {
        if (newIcon.activeSelf != isNew)
        {
            newIcon.SetActive(isNew);
        }

        // The icon is full colour once the tool is unlocked or affordable, and greyed only when it
        // is locked and too expensive.
        string suffix = isOpen || canOpen ? "_00" : "_02";

        if (iconSprite.spriteName != Core.Instance.App.cookToolList[mId].iconRid + suffix)
        {
            iconSprite.spriteName =  Core.Instance.App.cookToolList[mId].iconRid + suffix;
        }

        ChangeButtonSprite(isOpen);

        if (openedActive.activeSelf != isOpen)
        {
            openedActive.SetActive(isOpen);
        }

    }

    public void UpdateLabel()
    {
        SetLabelText(this.levelLabel, "Lv. " + LocalData.I.cookToolLevelList[mId]);
        // Every label goes through SetLabelText, so values that have not changed cause no text
        // write each frame.
        SetLabelText(this.upRateLabel, string.Format("{0:#,0}", Core.Instance.App.UnitChange(Core.Instance.App.cookToolList[mId].nextAddCps, true)));
        SetLabelText(this.speedLabel, string.Format("調理速度：{0}",( Core.Instance.App.UnitChange(Core.Instance.App.cookToolList[mId].cps, true))));
        SetLabelText(this.moneyLabel, Core.Instance.App.UnitChange(Core.Instance.App.cookToolList[mId].needMoney, true));
        SetLabelText(this.moneyLabel10, Core.Instance.App.UnitChange(Core.Instance.App.cookToolList[mId].needMoney10, true));
        SetLabelText(this.moneyLabel100, Core.Instance.App.UnitChange(Core.Instance.App.cookToolList[mId].needMoney100, true));
    }

    public void UpdateButton()
    {
        // Before unlocking, the main button buys the tool and is enabled by canOpen; after
        // unlocking it buys one level.
        ChangeActiveLvUpButton(button, isOpen ? CanLvUp : canOpen);
        ChangeActiveLvUpButton(sumUpButton10, CanLvUp10);
        ChangeActiveLvUpButton(sumUpButton100, CanLvUp100);

    }
    #endregion
    #region lvupProcess
    public bool CheckCanLvUp(LEVEL lv, decimal needMoney)
    {
        // お金足りなかったらこれより下の処理を行わずreturn
        if (!Core.Instance.App.userData.CanSubMoney(needMoney))
        {
            return false;
        }
        // お金があるので減らして測度を更新する

        if (Core.Instance.App.userData.SubMoney(needMoney))
        {
            // (int)lv is the step count: level 37 with LEVLE_UP_10 becomes 47. The level rises
            // only when SubMoney reports success, so a failed charge leaves it unchanged.
            Core.Instance.App.cookToolList[mId].SetLevel(Core.Instance.App.cookToolList[mId].level + (int)lv);
            return true;
        }

        return false;

    }

    public override void LevelUp(LEVEL lv)
    {
        // The base call is empty; the purchase happens in the switch below.
        base.LevelUp(lv);

        // A failed purchase returns before the effects and save below.
        switch (lv)
        {
           case LEVEL.LEVLE_UP_1:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_1, Core.Instance.App.cookToolList[mId].needMoney))
              {
                 return;
              }
              break;
            case LEVEL.LEVLE_UP_10:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_10, Core.Instance.App.cookToolList[mId].needMoney10))
              {
                 return;
              }
              break;
            case LEVEL.LEVLE_UP_100:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_100, Core.Instance.App.cookToolList[mId].needMoney100))
              {
                 return;
              }
              break;
       }

        // Runs for both the unlock and a level-up purchase.
        cookToolCtrl.OnLevelUp(mId);

        // LVUP時のお祝いのやつだす
        OnLevelUpLabel();

        if ( newIcon.activeSelf )
        {
            newIcon.SetActive(false);
        }

        // On the first purchase isOpen is still false here, so this branch is the unlock. It sets
        // the open flag before ChangeButtonSprite reads isOpen, which switches to the level-up
        // sprites.
        if (!isOpen)
        {
            //生成したとき
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Buy_Se);
            LocalData.I.cookToolOpenList[mId] = true;
            CookingToolCtrl.Instance.Open(mId);
            ChangeButtonSprite(isOpen);

            buttonLabel.ChangeLabel(LEVELUP_LABEL_NAME + "_00");
            SetNameSprite(Core.Instance.App.cookToolList[mId].textRid + "_00");

            // 取れるお菓子の名前旗のLVごとの画像変更
            ChangeProductSprite(Core.Instance.App.cookToolList[mId].telopRid);

            ProductionManager.Instance.StartAlert(ProductionManager.ALERT.GET_COOKTOOL);
        }
        else
        {
            //プラスが数可能になったとき
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        }

        UpdateLabel();

        // At the cap the main button is disabled at once instead of waiting for the next
        // UpdateButton.
        if (IsLvMax)
        {
            ChangeActiveLvUpButton(button, false);
        }
        LabelManager.Instance.UpdateLabel();

       // Saving is skipped until SaveLoad reports loaded; both the tool data and the main data are
       // written.
       if (SaveLoad.I.isLoaded)
         {
         // 作成品の情報を保存
         SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_COOK_TOOL);
         SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
         }
    }

    // ボタンを押したとき
    public override void OnPressButton()
    {
        // Only unlocked tools start the hold, so the 10x/100x buttons never appear for a locked
        // tool and its main button acts as a plain unlock purchase.
        if (isOpen)
        {
            base.OnPressButton();
        }
    }

    public override void OnPressIcon()
    {
        // The detail dialog opens only for unlocked tools; pressing a locked tool's icon does
        // nothing.
        if (isOpen)
        {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
            base.OnPressIcon();
            detailCook.Init(mId);
        }
    }

    private void ChangeProductSprite(string fileName)
    {
        // MakePixelPerfect resizes the widget to the newly assigned sprite.
        productSprite.spriteName = fileName;
        productSprite.MakePixelPerfect();
    }
    #endregion
    #endregion
}
