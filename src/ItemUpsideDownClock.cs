/*
 * Shop panel whose purchase effect is only the shared completion in BaseItemPanel: sound, purchase
 * confirmation and save.
 */
using UnityEngine;

public class ItemUpsideDownClock : BaseItemPanel
{
    #region Serialized
    [SerializeField]
    private ToolTabPanelCtrl toolTabPanelCtrl;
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
        base.OnSuccess();
    }

    #endregion
}
