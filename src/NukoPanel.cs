/*
 * Level-up row for the single nyachiData entry: the main button buys one level, and the 10x/100x
 * buttons, shown after a hold, buy ten or a hundred. Update runs the inherited hold timing, then
 * sets each button's enabled state every frame from money and the AppConfig.MAX_NYACHI_LV cap.
 * LevelUp charges money and recomputes the parameters at the new level through UpdateParam. It
 * then refreshes the labels here and in LabelManager and saves once SaveLoad has loaded.
 */
using UnityEngine;

public class NukoPanel : BaseActionButton
{
    #region Reference
    public DetailNukoDialog detailNuko;
    public UILabel nameLabel;

    #endregion
    #region Method

    /// <summary>
    /// Affordable at needMoney and not yet at the cap.
    /// </summary>
    public bool CanLvUp
    {
        get
        {
            return LocalData.I.moneyCount >= Framework.Core.Instance.App.nyachiData.needMoney && !IsLvMax;
        }

    }

    public bool CanLvUp10
    {
        get
        {
            return LocalData.I.moneyCount >= Framework.Core.Instance.App.nyachiData.needMoney10 && !IsLvMax10;
        }

    }

    public bool CanLvUp100
    {
        get
        {
            return LocalData.I.moneyCount >= Framework.Core.Instance.App.nyachiData.needMoney100 && !IsLvMax100;
        }

    }

    public bool IsLvMax
    {
        get
        {
            return AppConfig.MAX_NYACHI_LV <= Framework.Core.Instance.App.nyachiData.level;
        }
    }

    /// <summary>
    /// A 10x step is allowed only while level + 10 stays at or under the cap; with cap M, level
    /// M-10 can still step to exactly M.
    /// </summary>
    public bool IsLvMax10
    {
        get
        {
            return AppConfig.MAX_NYACHI_LV < Framework.Core.Instance.App.nyachiData.level + 10;
        }
    }

    /// <summary>
    /// Same rule with 100: level M-100 is the last level that allows it.
    /// </summary>
    public bool IsLvMax100
    {
        get
        {
            return AppConfig.MAX_NYACHI_LV < Framework.Core.Instance.App.nyachiData.level + 100;
        }
    }
    #endregion
    #region Mono



    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        // This Update hides the base one, so the hold timing runs only through this call.
        base.Update();

        // Button states are recomputed every frame, so money gained elsewhere enables them without
        // further calls.
        ChangeActiveLvUpButton(button, CanLvUp);
        ChangeActiveLvUpButton(sumUpButton10, CanLvUp10);
        ChangeActiveLvUpButton(sumUpButton100, CanLvUp100);
    }

    #endregion

    public void Init()
    {
        // The main button stays disabled until the next Update sets it from CanLvUp. UpdateParam
        // at the current level refreshes the derived values before the name is shown.
        ChangeActiveLvUpButton(button, false);
        Framework.Core.Instance.App.nyachiData.UpdateParam(Framework.Core.Instance.App.nyachiData.level);
        SetLabelText(nameLabel, Framework.Core.Instance.App.nyachiData.name);
    }

    public void UpdateLabel()
    {
        // SetLabelText skips unchanged text; UnitChange formats the raw numbers for display.
        SetLabelText(levelLabel, "Lv." + Framework.Core.Instance.App.nyachiData.level.ToString());
        SetLabelText(speedLabel, "タップ調理量：" + Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.CpT, true));
        SetLabelText(moneyLabel, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.needMoney, true));
        SetLabelText(moneyLabel10, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.needMoney10, true));
        SetLabelText(moneyLabel100, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.needMoney100, true));
        SetLabelText(upRateLabel, Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.nyachiData.nextAddCpt, true));


    }

    #region lvupProcess
    public bool CheckCanLvUp(LEVEL lv, decimal needMoney)
    {
        // お金足りなかったらこれより下の処理を行わずreturn
        if (!Framework.Core.Instance.App.userData.CanSubMoney(needMoney))
        {
            return false;
        }
        // お金があるので減らして測度を更新する

        if (Framework.Core.Instance.App.userData.SubMoney(needMoney))
        {
            // Example: level 42 with LEVLE_UP_100 recomputes the parameters for level 142; nothing
            // changes unless SubMoney succeeds.
            Framework.Core.Instance.App.nyachiData.UpdateParam(Framework.Core.Instance.App.nyachiData.level + (int)lv);
            return true;
        }
        return false;

    }

    public override void LevelUp(LEVEL lv)
    {
        // The sound plays before the purchase check, so it also plays when the money check fails.
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        base.LevelUp(lv);
        // A failed purchase returns before the labels update and the data is saved.
        switch (lv)
        {
           case LEVEL.LEVLE_UP_1:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_1, Framework.Core.Instance.App.nyachiData.needMoney))
              {
                 return;
              }
              break;
             case LEVEL.LEVLE_UP_10:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_10, Framework.Core.Instance.App.nyachiData.needMoney10))
              {
                 return;
              }
              break;
            case LEVEL.LEVLE_UP_100:
              if (!CheckCanLvUp(LEVEL.LEVLE_UP_100, Framework.Core.Instance.App.nyachiData.needMoney100))
              {
                 return;
              }
              break;
        }

        UpdateLabel();
        LabelManager.Instance.UpDateMoneyLabel(false);
        LabelManager.Instance.UpDateNukoCpsLabel();
        // The name is read again after the level change.
        SetLabelText(this.nameLabel, Framework.Core.Instance.App.nyachiData.name);
        OnLevelUpLabel();
        // At the cap the main button is disabled at once rather than on the next Update.
        if (IsLvMax)
        {
            ChangeActiveLvUpButton(button, false);
        }

        // Both the nyachi data and the main data are saved, and only after loading has finished.
        if (SaveLoad.I.isLoaded)
         {
         SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_NYACHI);
         SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
         }
    }

    // アイコンを押したとき
    public override void OnPressIcon()
    {
        // Unlike CookPanel, the detail dialog opens with no unlock check.
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        base.OnPressIcon();
        detailNuko.Init();
    }
    #endregion
}
