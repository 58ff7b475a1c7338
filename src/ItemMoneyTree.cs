/*
 * Shop panel for a timed money-tree effect; buying it sets a duration of base_param hours. While
 * the effect runs, the panel swaps the price and use button for a countdown. It restores them once
 * itemParam reports the effect has ended.
 */
using UnityEngine;
using System;
using Framework;

public class ItemMoneyTree : BaseItemPanel
{
    public UILabel timerLabel;
    public UIButton useButton;

    #region mono
    // Use this for initialization
    void Start ()
    {

    }

    void Update()
    {
        if (Core.Instance.App.itemParam.isMoneyTree)
        {
            SetLabel((int)LocalData.I.itemMoneyTime);
        }
        else if (!costLabel.enabled)
        {
            timerLabel.enabled = false;
            costLabel.enabled = true;
            useButton.isEnabled = true;
        }
    }
    #endregion
    #region Method
    public override void Init()
    {
        base.Init();

        if (Core.Instance.App.itemParam.isMoneyTree)
        {
            SetLabel((int)LocalData.I.itemMoneyTime);
        }
        else
        {
            timerLabel.enabled = false;
            costLabel.enabled = true;
            useButton.isEnabled = true;
        }
    }

    public override void OnSuccess()
    {
        Core.Instance.App.statisticsData.AddUseItemCount();
        // base_param is in hours: 2 gives 7200 seconds, shown as 02 : 00 : 00.
        Core.Instance.App.itemParam.SetMoneyTreeTime(itemData.base_param * 60 * 60);
        SetLabel((int)LocalData.I.itemMoneyTime);
        base.OnSuccess();
    }

    private void SetLabel(int seconds)
    {
        // The caller truncates the remaining time to whole seconds; TimeSpan.Hours runs from 0 to
        // 23, so whole days are not shown.
        TimeSpan time = new TimeSpan(0, 0, seconds);

        timerLabel.enabled = true;
        costLabel.enabled = false;
        useButton.isEnabled = false;
        timerLabel.text = string.Format("{0:00} : {1:00} : {2:00}", time.Hours, time.Minutes, time.Seconds);

    }
    #endregion
}
