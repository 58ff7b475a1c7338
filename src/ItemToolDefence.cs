/*
 * Shop panel for a timed defence effect; the purchase sets a duration of base_param hours. While
 * itemParam reports defence active, the panel shows a countdown in place of the price and disables
 * buying.
 */
using UnityEngine;
using System;
using Framework;

public class ItemToolDefence : BaseItemPanel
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
        if (Core.Instance.App.itemParam.isDefense)
        {
            SetLabel((int)LocalData.I.itemDefenceTime);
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

        if (Core.Instance.App.itemParam.isDefense)
        {
            SetLabel((int)LocalData.I.itemDefenceTime);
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
        // Hours to seconds: base_param 3 gives 10800, displayed as 03 : 00 : 00.
        Core.Instance.App.itemParam.SetDefenceTime(itemData.base_param * 60 * 60);
        SetLabel((int)LocalData.I.itemDefenceTime);
        base.OnSuccess();
    }

    private void SetLabel(int seconds)
    {
        TimeSpan time = new TimeSpan(0, 0, seconds);

        timerLabel.enabled = true;
        costLabel.enabled = false;
        useButton.isEnabled = false;
        timerLabel.text = string.Format("{0:00} : {1:00} : {2:00}", time.Hours, time.Minutes, time.Seconds);
    }
    #endregion
}
