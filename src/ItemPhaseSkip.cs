/*
 * Shop panel that on purchase asks uiManager to reduce the gauge by the current phase's HP, then
 * runs the shared purchase completion.
 */
using UnityEngine;

public class ItemPhaseSkip : BaseItemPanel
{
    #region Reference
    public UiManager uiManager;
    #endregion
    #region Mono
    // Use this for initialization
    void Start ()
    {

    }

    void Update()
    {

    }
    #endregion
    #region Method
    public override void OnSuccess()
    {
        uiManager.GaugeReduce(LocalData.I.nowPhaseHp);
        base.OnSuccess();
    }

    #endregion
}
